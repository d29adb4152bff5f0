/*
 * Trigger region that starts the linked enemy's attack when the hero enters and stops it when the
 * hero exits.
 */
using UnityEngine;

public class ReGionAttackConbo : MonoBehaviour
{
    public ConBoController enemy;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Hero"))
        {
            enemy.EnemyAtackk();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Hero"))
        {
            enemy.StopEnemyAtackk();
        }
    }
}
