/*
 * Moves its object left at speed times Hesonhan units per second while the game runs and heroDie
 * is false, and deactivates it once x drops below leftEdge.
 */
using UnityEngine;

public class ObstaclesMove : MonoBehaviour {

	public float speed;
	public bool heroDie;
	public bool IsHeroPower;
	public float Hesonhan =1;
	public float leftEdge;
	public GameManager gameManager;
	public bool IsGameStart;

	void Update(){
		IsGameStart = gameManager.IsGameStart;
		if (IsGameStart) {
			if (!heroDie){
				transform.position += (Vector3.left * (Time.deltaTime * speed*Hesonhan));
			}	
		}
		if (transform.position.x < leftEdge) {
			gameObject.SetActive (false);
		}
	}

}
