/*
 * Enemy trigger that kills the hero on contact unless the hero is powered up.
 */
using UnityEngine;

public class ConheoController : MonoBehaviour
{
    public HeroController hero;
    // Use this for initialization
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Hero"))
        {
            if(hero.IsHeroPower == false)
            hero.HeroDie();
        }
    }
}
