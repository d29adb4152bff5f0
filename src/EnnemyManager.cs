/*
 * Keeps a fixed pool of enemies and recycles them. Start hides all but four, then a coroutine
 * picks a random pool slot every timeSpawnEnemy seconds. If the enemy in that slot is inactive, it
 * is placed at its slot's start point and shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnnemyManager : MonoBehaviour
{
    public Transform[] ennemys;
    public bool IsGameStart;
    public GameManager gameManager;
    public float timeSpawnEnemy = 1.55f;
    
    // Use this for initialization
    void Start()
    {
        foreach (Transform enemy in ennemys)
        {
             enemy.gameObject.SetActive(false);
        }
        // Assumes the array has at least seven entries, or these indices throw.
        ennemys[1].gameObject.SetActive(true);
        ennemys[2].gameObject.SetActive(true);
        ennemys[5].gameObject.SetActive(true);
        ennemys[6].gameObject.SetActive(true);
        StartCoroutine(SpawnEnnemy());
    }
     IEnumerator SpawnEnnemy()
    {
        while (true)
        {
            yield return new WaitForSeconds(timeSpawnEnemy);
            Spaw();
        }
    }

    void Spaw()
    {

        int index = Random.Range(0, ennemys.Length);
        // Slots with no case below, such as 19 or higher, keep this origin position.
        Vector2 vect = new Vector2(0, 0);
        if (index == 0)
        {
            vect = new Vector2(45, Random.Range(-1.5f, .6f));
        }
        if (index == 1 || index == 13 || index == 14 || index == 17)
        {
            vect = new Vector2(45, -2.5f);
        }
        if (index == 2 || index == 16 || index == 18)
        {
            vect = new Vector2(45f, -2.52f);
        }
        if (index == 3 || index == 5 || index == 11 || index == 12 || index == 9 || index == 10)
        {
            vect = new Vector2(45, -2.96f);
        }
        if (index == 4)
        {
            vect = new Vector2(45, Random.Range(-1.5f, .6f));
        }
        if (index == 6)
        {
            vect = new Vector2(55, -2.01f);
        }
        if (index == 7)
        {
            vect = new Vector2(55, -2.271f);
        }
        if (index == 8 || index == 15)
        {
            vect = new Vector2(45, -2.32f);
        }
        // An already active enemy is left alone, so that tick spawns nothing.
        if (ennemys[index].gameObject.activeSelf == false)
        {
            // This is a local position, so the spawn point is relative to the enemy's parent; for
            // example, slot 7 lands at x 55, y -2.271.
            ennemys[index].localPosition = new Vector3(vect.x, vect.y, 0);
            ennemys[index].gameObject.SetActive(true);

        }
    }
}
