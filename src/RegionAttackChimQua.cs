/*
 * Sensor region that turns the linked enemy's attack animation on while the hero is inside and off
 * when the hero leaves.
 */
using UnityEngine;

public class RegionAttackChimQua : MonoBehaviour
{
    public ChimQuaController enemy;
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
