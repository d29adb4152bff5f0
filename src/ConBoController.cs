/*
 * Enemy whose attack animation bool is set by its sensor on hero entry and cleared on exit;
 * touching the enemy itself kills the hero unless he is powered.
 */
using UnityEngine;

public class ConBoController : MonoBehaviour
{
    public Animator anim;
    public HeroController hero;
    // Use this for initialization

    public void EnemyAtackk()
    {
        anim.SetBool("ConBoAttack", true);

    }

    public void StopEnemyAtackk()
    {
        anim.SetBool("ConBoAttack", false);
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
