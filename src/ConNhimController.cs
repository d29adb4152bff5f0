/*
 * Enemy with no attack animation; its trigger kills the hero on contact whenever the hero is not
 * powered.
 */
using UnityEngine;

public class ConNhimController : MonoBehaviour
{
    public HeroController hero;
    // Use this for initialization
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Hero"))
        {
            if (hero.IsHeroPower == false)
            {
                Debug.Log("Da chet");
                hero.HeroDie();
            }
        }
    }
}
