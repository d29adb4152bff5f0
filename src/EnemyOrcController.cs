/*
 * Enemy that plays one of two attack triggers when its sensor fires and kills the hero on contact
 * unless he is powered.
 */
using UnityEngine;

public class EnemyOrcController : MonoBehaviour {
    public Animator anim;
    public HeroController hero;
    // Use this for initialization
    public void EnemyAtackk()
    {
       // Returns 0 or 1, since the integer maximum is excluded.
       int a= Random.Range(0,2);
        if(a==1)
            anim.SetTrigger("attack");
        else
        {
            anim.SetTrigger("special");
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Hero"))
        {
            if (hero.IsHeroPower == false)
                hero.HeroDie();
        }
    }
}
