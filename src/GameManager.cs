/*
 * Runs the match. A three-second countdown comes first, and IsGameStart then tells the other
 * scripts to start moving. After that, each frame updates the score, handles the double-tap power
 * move, applies difficulty tiers and records the best score. It reads the hero's power and death
 * flags and pushes speed multipliers into every obstacle, scenery piece and power pickup, so
 * speeding up the world speeds up the run. The best score is stored in PlayerPrefs under BestPoint
 * and shown on the end panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class GameManager : MonoBehaviour {

	public HeroController hero;
	public Animator anim;
	public DragController Drag;
	public EnnemyManager enemy;
	public Text txtPoint;
	public bool IsHeroPower;
	public bool IsHeroDie;
	public Text txtDistance;
	public Text txtBest;
	public GameObject panelEndGame;
	/// <summary>
	/// Base speed multiplier for movers outside power mode; the score tiers raise it.
	/// </summary>
	private float HesonhanSpeedTam =1;
	private float hesoAnimSpeed =1;
	public float HesoThoiGian;
	private float Point;
	public Transform[] obstacles;
	public Transform[] Enviroment;
	public GameObject[] PowerArray;
	public GameObject[] Ground;
	public float catchTime = 0.25f;
	private float lastClickTime;
	public bool IsGameStart;
	private float TimerStart = 3;
	public Image Imgnumber;
	public GameObject ImageStart;
	public GameObject Imagenuber;
	public Sprite ba;
	public Sprite hai;
	public Sprite mot;
	public UIInsideGame uisideGame;


	IEnumerator DelayStart(){
		yield return new WaitForSeconds (0.5f);
		ImageStart.SetActive (false);
	}

	void Update(){
		if (!IsGameStart) {
			TimerStart -= Time.deltaTime;
			Imagenuber.SetActive (true);
			// These checks run in order, so the last true one wins: at 2.5 all three pass and ba
			// shows, at 1.5 hai shows, at 0.5 mot shows.
			if(TimerStart >0 ){
				Imgnumber.sprite = mot;
			}
			if(TimerStart >1 ){
				Imgnumber.sprite = hai;
			}
			if(TimerStart >2 ){
				Imgnumber.sprite = ba;
			}
			if (TimerStart <= 0) {
				Imagenuber.SetActive (false);
				ImageStart.SetActive (true);
				StartCoroutine (DelayStart ());
				IsGameStart = true;

			}
		}


		if (IsGameStart) {
			if (IsHeroDie) {
				// The record is seeded with the current score the first time, so the comparison
				// below always has a stored value. IsHeroDie is copied from the hero further down,
				// so this block acts on the value read in the previous frame.
				if (!PlayerPrefs.HasKey ("BestPoint")) {
					PlayerPrefs.SetFloat ("BestPoint", Point);
					PlayerPrefs.Save ();
				}
				if (Point > PlayerPrefs.GetFloat ("BestPoint")) {
					PlayerPrefs.SetFloat ("BestPoint", Point);
					PlayerPrefs.Save ();
				}
				StartCoroutine (ShowWhenEndGame ());
			}

			//BamTap
			if(Input.GetButtonDown("Fire1")){
				// Two presses within catchTime (0.25 s by default) count as a double tap. Power
				// starts only if the bar is full, and the bar is then emptied. lastClickTime is
				// updated on every press, so a third quick press pairs with the second.
				if (Time.time - lastClickTime < catchTime) {
					if(uisideGame.ImagePower.fillAmount>=1){
						hero.IsHeroPower = true;
						uisideGame.ImagePower.fillAmount = 0;
					}
				}
				lastClickTime = Time.time;
			}


			IsHeroPower = hero.IsHeroPower;
			IsHeroDie = hero.IsHeroDie;
			// Power mode sets every mover to five times speed. Otherwise the movers get the
			// current base multiplier, which a tier block below may raise again in the same frame.
			if(IsHeroPower){
				anim.SetFloat ("RunSpeed",4f);
				for (int i = 0; i < obstacles.Length; i++) {
					obstacles [i].GetComponent <ObstaclesMove> ().Hesonhan = 5;
				}
				for (int i = 0; i < Enviroment.Length; i++) {
					Enviroment [i].GetComponent <EnviromentMove> ().Hesonhan = 5;
				}
				for (int i = 0; i < PowerArray.Length; i++) {
					PowerArray [i].GetComponent <ObstaclesMove> ().Hesonhan = 5;
				}
			}else{
				anim.SetFloat ("RunSpeed",hesoAnimSpeed);
				for(int i=0; i < obstacles.Length;i++){
					obstacles [i].GetComponent <ObstaclesMove> ().Hesonhan = HesonhanSpeedTam;
				}
				for (int i = 0; i < Enviroment.Length; i++) {
					Enviroment [i].GetComponent <EnviromentMove> ().Hesonhan = HesonhanSpeedTam;
				}
				for (int i = 0; i < PowerArray.Length; i++) {
					PowerArray [i].GetComponent <ObstaclesMove> ().Hesonhan = HesonhanSpeedTam;
				}
			}



			// The score grows by HesoThoiGian per second, five times faster during power. For
			// example, HesoThoiGian 3.75 at 60 fps adds 0.0625 per frame.
			if(IsHeroDie == false){
				if(IsHeroPower){
					Point +=Time.deltaTime * HesoThoiGian * 5;
					txtPoint.text = Mathf.Round (Point).ToString () + " m";
				}else{
					Point +=Time.deltaTime * HesoThoiGian;
					txtPoint.text = Mathf.Round (Point).ToString () + " m";
				}
			}
			// The tier checks are separate ifs in rising order, so every tier below the score runs
			// and the highest one wins. At Point 250 the 80 and 200 blocks both run, which leaves
			// HesonhanSpeedTam at 1.5, movers at 1.65, fall speed at -3.85 and enemy spawn time at
			// 1.05. Tiers are skipped during power so they don't overwrite the fivefold speed.
			if (Point >80 && IsHeroPower == false) {
				hero.HesoRoi = -3.4f;
				HesoThoiGian = 3.5f+0.25f;
				HesonhanSpeedTam = 1.25f;
				hesoAnimSpeed = 1.2f;
				anim.SetFloat ("RunSpeed", hesoAnimSpeed);
				Drag.SoGiayTruot = 0.7f;
				enemy.timeSpawnEnemy = 1.3f;

				for (int i = 0; i < obstacles.Length; i++) {
					obstacles [i].GetComponent <ObstaclesMove> ().Hesonhan = HesonhanSpeedTam+0.1f;
				}
				for (int i = 0; i < Enviroment.Length; i++) {
					Enviroment [i].GetComponent <EnviromentMove> ().Hesonhan = HesonhanSpeedTam+0.1f;
				}
				for (int i = 0; i < PowerArray.Length; i++) {
					PowerArray [i].GetComponent <ObstaclesMove> ().Hesonhan = HesonhanSpeedTam+0.1f;
				}
			}
			if (Point >200 && IsHeroPower == false) {
				hero.HesoRoi = -3.85f;
				HesoThoiGian = 4+0.5f;
				HesonhanSpeedTam = 1.5f;
				hesoAnimSpeed = 1.5f;
				anim.SetFloat ("RunSpeed", hesoAnimSpeed);
				Drag.SoGiayTruot = 0.6f;
				enemy.timeSpawnEnemy = 1.05f;

				for(int i=0; i < obstacles.Length; i++){
					obstacles [i].GetComponent <ObstaclesMove> ().Hesonhan = HesonhanSpeedTam+0.15f;
				}
				for (int i = 0; i < Enviroment.Length; i++) {
					Enviroment [i].GetComponent <EnviromentMove> ().Hesonhan = HesonhanSpeedTam+0.15f;
				}
				for (int i = 0; i < PowerArray.Length; i++) {
					PowerArray [i].GetComponent <ObstaclesMove> ().Hesonhan = HesonhanSpeedTam+0.15f;
				}
			}
			if (Point >400 && IsHeroPower == false) {
				hero.HesoRoi = -4.55f;
				HesoThoiGian = 4.5f+0.75f;
				HesonhanSpeedTam = 1.75f;
				hesoAnimSpeed = 1.7f;
				anim.SetFloat ("RunSpeed", hesoAnimSpeed);
				Drag.SoGiayTruot = 0.5f;
				enemy.timeSpawnEnemy = 0.95f;

				for(int i=0; i < obstacles.Length; i++){
					obstacles [i].GetComponent <ObstaclesMove> ().Hesonhan = HesonhanSpeedTam+0.1f;
				}
				for (int i = 0; i < Enviroment.Length; i++) {
					Enviroment [i].GetComponent <EnviromentMove> ().Hesonhan = HesonhanSpeedTam+0.1f;
				}
				for (int i = 0; i < PowerArray.Length; i++) {
					PowerArray [i].GetComponent <ObstaclesMove> ().Hesonhan = HesonhanSpeedTam+0.1f;
				}
			}
			if (Point >1000 && IsHeroPower == false) {
				hero.HesoRoi = -4.85f;
				HesoThoiGian = 5+1;
				HesonhanSpeedTam = 2;
				hesoAnimSpeed = 2;
				anim.SetFloat ("RunSpeed", hesoAnimSpeed);
				Drag.SoGiayTruot = 0.4f;
				enemy.timeSpawnEnemy = 0.85f;

				for(int i=0; i < obstacles.Length; i++){
					obstacles [i].GetComponent <ObstaclesMove> ().Hesonhan = HesonhanSpeedTam+0.2f;
				}
				for (int i = 0; i < Enviroment.Length; i++) {
					Enviroment [i].GetComponent <EnviromentMove> ().Hesonhan = HesonhanSpeedTam+0.2f;
				}
				for (int i = 0; i < PowerArray.Length; i++) {
					PowerArray [i].GetComponent <ObstaclesMove> ().Hesonhan = HesonhanSpeedTam+0.2f;
				}
			}
		}




	}

	/// <summary>
	/// Restores normal time scale and reloads the current scene for a new run.
	/// </summary>
	public void GameOverClick(){
		
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevelName);
	}

	/// <summary>
	/// The end panel shows whole metres by truncation, while the live label uses rounding.
	/// </summary>
	IEnumerator ShowWhenEndGame(){
		yield return new WaitForSeconds (1.5f);
		txtDistance.text = ((int)Point).ToString () + " m";
		txtBest.text = ((int)PlayerPrefs.GetFloat ("BestPoint")).ToString ()+" m";
		panelEndGame.SetActive (true);
	}



}
