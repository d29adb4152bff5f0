/*
 * Trigger region that makes the linked enemy attack when the hero enters.
 */
using UnityEngine;

public class RegionSenssorAtack : MonoBehaviour {
    public EnemyOrcController enemy;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Hero"))
        {
            enemy.EnemyAtackk();
        }
    }
}
