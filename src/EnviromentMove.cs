/*
 * Moves this scenery piece left by speed × Hesonhan units per second once the game has started,
 * and stops it once heroDie is set.
 */
using UnityEngine;

public class EnviromentMove : MonoBehaviour {

	public float speed;
	private Rigidbody2D rigi;
	[HideInInspector]
	public bool isForcus;
	public bool heroDie;
	public bool IsHeroPower;
	public GameObject Hero;
	public float Hesonhan =1;
	public GameManager gameManager;
	public bool IsGameStart;

	void Start(){
		rigi = GetComponent<Rigidbody2D> ();
	}

	void Update(){
		IsGameStart = gameManager.IsGameStart;
		if (IsGameStart) {
			if (!heroDie){
				transform.position += (Vector3.left * (Time.deltaTime * speed*Hesonhan));
			}	
		}
	}

}
