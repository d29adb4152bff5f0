/*
 * Keeps the scrolling scenery going by reusing a fixed pool of pieces. Start leaves only the first
 * piece active and gives it focus. Each frame, Update lets the earliest active piece that has
 * focus call ActiveEnviroment once it passes spawn0. ActiveEnviroment moves a random inactive
 * piece to spawnNext and hands focus to it. Pieces that pass spawnEnd are switched off and go back
 * to the pool.
 */
using UnityEngine;

public class EnviromentManager : MonoBehaviour {
	public Transform[] enviromentArray;
	public Transform spawn0;
	public Transform spawnNext;
	public Transform spawnEnd;
	public HeroController hero;
	private int countObjectActive;
	private bool isForcus;

	void Start(){
		for (int i = 1; i < enviromentArray.Length; i++) {
			enviromentArray [i].gameObject.SetActive (false);
		}

		enviromentArray [0].GetComponent <EnviromentMove> ().isForcus = true;
	}

	void Update(){
		countObjectActive = 0;

		for(int i=0; i < enviromentArray.Length; i++){
			Transform current = enviromentArray [i];
			isForcus = current.GetComponent<EnviromentMove> ().isForcus;


			if(current.gameObject.activeSelf){
				countObjectActive ++;

				// Only the first active piece in array order can start a spawn, and only while it
				// holds focus.
				if(countObjectActive < 2 && isForcus){
					if(current.position.x <= spawn0.position.x){
						ActiveEnviroment (current.GetComponent<EnviromentMove> ());
					}
				}
				if(current.position.x <= spawnEnd.position.x){
					current.gameObject.SetActive (false);
				}
			}

		}
	}

	void ActiveEnviroment(EnviromentMove evn){
		bool isRepeat = false;
		int randomFalse = 0;
		while(!isRepeat){
			int r = Random.Range(0,enviromentArray.Length);
			Transform tran = enviromentArray[r];

			if(!tran.gameObject.activeSelf ){
				tran.position = spawnNext.position;
				tran.gameObject.SetActive (true);
				tran.GetComponent<EnviromentMove> ().isForcus = true;
				evn.isForcus = false;
				isRepeat = true;
				break;

			}

			randomFalse ++;
			// Gives up after as many failed draws as there are pieces, leaving focus on the
			// current piece.
			if(randomFalse == enviromentArray.Length){
				isRepeat = true;
				break;
			}
		}
	}

}
