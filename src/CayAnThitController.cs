/*
 * Enemy that starts its attack animation when told by a sensor and kills the hero on contact
 * unless the hero is powered.
 */
using UnityEngine;

public class CayAnThitController : MonoBehaviour {
    public Animator anim;
    public HeroController hero;
    // Use this for initialization
    public void EnemyAtackk()
    {
        anim.SetBool("CayAnthitAttack", true);
    }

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
