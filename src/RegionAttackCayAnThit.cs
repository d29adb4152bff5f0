/*
 * Sensor trigger that starts the linked enemy's attack when the hero enters; leaving does not stop
 * it.
 */
using UnityEngine;

public class RegionAttackCayAnThit : MonoBehaviour {
    public CayAnThitController enemy;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Hero"))
        {
            enemy.EnemyAtackk();
        }
    }
}
