/*
 * Enemy whose attack animation bool is switched on and off by its sensor region, and whose own
 * trigger kills the hero on contact unless the hero is powered.
 */
using UnityEngine;

public class ChimQuaController : MonoBehaviour
{
    public Animator anim;
    public HeroController hero;
    // Use this for initialization
    public void EnemyAtackk()
    {
        anim.SetBool("ChimQuaAttack", true);
        
    }

    public void StopEnemyAtackk()
    {
        anim.SetBool("ChimQuaAttack", false);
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
