/*
 * Drives the player character: ground detection, jumping, sliding, fixed-speed falling, power mode
 * and death. GameManager supplies IsGameStart and the fall speed HesoRoi. Outside callers use
 * HeroJump, HeroSlide and HeroReturnRun. Power mode and death reach the scenery and obstacle
 * scripts through flags set on them. Deaths are counted in PlayerPrefs, and an ad is shown on
 * every third one.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class HeroController : MonoBehaviour {

	public float movementspeed;
	public float jumpHeight;
	public bool isCheckGround;
	public Animator anim;
	public Animator animImageHero;
	private Rigidbody2D rigi;
	/// <summary>
	/// Fixed downward speed used while falling; GameManager makes it more negative at higher score
	/// tiers.
	/// </summary>
	public float HesoRoi = -3;
	public Transform blockY;
	public BoxCollider2D boxCol;
	public bool IsHeroDie;
	public GameObject[] Enviroment;
	public GameObject[] Obstacles;
	public bool IsHeroPower;
	public bool IsHeroJump;
	public bool IsHeroSlide;
	private bool IsRUN=true;
	public UIInsideGame uiInsideGame;
	public BoxCollider2D boxColHero;
	public GameObject DamBui;
	public AudioClip SoundHeroJump;
	public AudioClip SoundHeroDie;
	public AudioClip SoundHeroCollect;
	public AudioClip soundRunPower;
	public AudioClip soundSlide;
	public AudioClip SoundRun;
	AudioSource audio;
	public AudioSource sounRunManager;
	public bool IsGameStart;
	public GameManager gameManager;
	public AdmobManager ads;
	int countHeroDie = 0;

	void Start () {
		rigi = GetComponent<Rigidbody2D> ();
		audio = GetComponent <AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		IsGameStart = gameManager.IsGameStart;

		if (isCheckGround == true) {
			IsHeroJump = false;
		}

		if (IsGameStart) {
			if (IsHeroDie == false && IsHeroPower == false && IsHeroJump == false && IsHeroSlide == false && uiInsideGame.IsplaySound ==true && uiInsideGame.IsPaugame ==false) {
				if(sounRunManager.isPlaying == false)
					sounRunManager.Play ();
			} else {
				sounRunManager.Stop ();
			}

			anim.SetBool ("Idle", false);

			anim.SetFloat ("HeroJump", rigi.velocity.y);
			// Any downward motion is replaced by HesoRoi, so the hero falls at a constant speed
			// instead of accelerating. With -3, a fall always moves 3 units per second.
			if (rigi.velocity.y < 0) {
				rigi.velocity = new Vector2 (rigi.velocity.x, HesoRoi);
			}


			// The ground check casts a 0.15-unit ray down from the pivot against the Ground layer.
			isCheckGround = Physics2D.Raycast (new Vector2 (transform.position.x, transform.position.y), Vector2.down, 0.15f, LayerMask.GetMask ("Ground"));
			anim.SetBool ("HeroRun", isCheckGround);
			anim.SetBool ("IsOnGround", isCheckGround);
			if (isCheckGround) {
				rigi.mass = 1f;
			}
			if (isCheckGround == true && Input.GetButtonDown ("Jump") && IsHeroDie == false) {
				rigi.AddForce (Vector2.up * jumpHeight);
			}

			// Scenery stops at once, and obstacles stop 0.2 s later through DelayObstacles.
			if (IsHeroDie) {
				for (int i = 0; i < Enviroment.Length; i++) {
					Enviroment [i].GetComponent <EnviromentMove> ().heroDie = true;
				}
				StartCoroutine (DelayObstacles ());
			} 
			if (IsHeroPower) {
				
				if (isCheckGround) {
					DamBui.SetActive (true);
					if (uiInsideGame.IsplaySound == true) {
						if (audio.isPlaying == false) {
							audio.Play ();
						}
					}
				} else {
					DamBui.SetActive (false);
					audio.Stop ();
				}
				anim.SetFloat ("RunSpeed", 4);
				// With a trigger collider the hero passes through solid colliders, so
				// OnCollisionEnter2D handlers such as GamevOverManager's don't fire while powered.
				boxColHero.isTrigger = true;
				for (int i = 0; i < Enviroment.Length; i++) {
					Enviroment [i].GetComponent <EnviromentMove> ().IsHeroPower = true;
				}
				for (int i = 0; i < Obstacles.Length; i++) {
					Obstacles [i].GetComponent <ObstaclesMove> ().IsHeroPower = true;
				}
				// After 5 seconds HeroReturnNormalState clears the power flags, makes the collider
				// solid again and hides the dust.
				StartCoroutine (HeroReturnNormalState ());
			}

			if (uiInsideGame.ImagePower.fillAmount >= 1) {
				animImageHero.SetBool ("Rung", true);
			}
		} else {
			sounRunManager.Stop ();
			anim.SetBool ("Idle", true);
		}
	}

	IEnumerator HeroReturnNormalState(){
		yield return new WaitForSeconds (5);
		for (int i = 0; i < Enviroment.Length; i++) {
			Enviroment [i].GetComponent <EnviromentMove> ().IsHeroPower = false;
		}
		for (int i = 0; i < Obstacles.Length; i++) {
			Obstacles [i].GetComponent <ObstaclesMove> ().IsHeroPower = false;
		}
		IsHeroPower = false;
		anim.SetFloat ("RunSpeed", 1);
		animImageHero.SetBool ("Rung", false);
		boxColHero.isTrigger = false;
		DamBui.SetActive (false);
	}

	IEnumerator DelayObstacles(){
		yield return new WaitForSeconds (0.2f);
		for (int i = 0; i < Obstacles.Length; i++) {
			Obstacles [i].GetComponent <ObstaclesMove> ().heroDie = true;
		}
	}

	public void HeroJump(){
		IsHeroJump = true;
		sounRunManager.Stop ();
		anim.SetFloat ("HeroJump", rigi.velocity.y);
		if (isCheckGround == true && !IsHeroDie) {
			rigi.AddForce (Vector2.up * jumpHeight);
		}

		// Caps the jump height: at or above blockY the hero is stopped and snapped to that height.
		if (rigi.position.y >= blockY.position.y) {
			rigi.velocity = Vector2.zero;
			rigi.position = new Vector3 (rigi.position.x, blockY.position.y);
		}
		if(uiInsideGame.IsplaySound ==true)
			audio.PlayOneShot (SoundHeroJump);
	}

	public void HeroSlide(){
		IsHeroSlide = true;
		sounRunManager.Stop ();
		anim.SetBool ("HeroSlide", true);
		// The collider height shrinks from 3.27 to 1.59 and its centre drops; HeroReturnRun
		// restores the standing size.
		boxCol.size = new Vector2 (0.6525146f, 1.591956f);
		boxCol.offset = new Vector2 (-0.8762541f, 1.371853f);
		if(uiInsideGame.IsplaySound ==true)
			audio.PlayOneShot (soundSlide, 1f);
	}

	public void HeroReturnRun(){
		IsHeroSlide = false;
		anim.SetBool ("HeroSlide", false);
		boxCol.size = new Vector2 (0.6525147f, 3.267591f);
		boxCol.offset = new Vector2 (-0.8762541f, 2.209673f);
	}

	public void HeroDie(){
		if (!IsHeroPower) {
			anim.SetTrigger ("die");
			IsHeroDie = true;
			if (uiInsideGame.IsplaySound == true)
				audio.PlayOneShot (SoundHeroDie, 1f);
			// The counter is created on the first death so the GetInt below reads a stored value.
			if (!PlayerPrefs.HasKey ("CountDie")) {
				PlayerPrefs.SetInt ("CountDie", countHeroDie);
				PlayerPrefs.Save ();
			}

			countHeroDie = PlayerPrefs.GetInt ("CountDie") + 1;
			PlayerPrefs.SetInt ("CountDie", countHeroDie);
			PlayerPrefs.Save ();

			// Every third death shows an ad and resets the stored counter to zero.
			if (PlayerPrefs.GetInt ("CountDie") == 3) {

				PlayerPrefs.SetInt ("CountDie", 0);
				PlayerPrefs.Save ();
				ads.ShowAd ();
				countHeroDie = 0;

			}

			Debug.Log (countHeroDie);
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.CompareTag ("Power")) {
			// The pickup is hidden so it can't trigger again, and 0.02 is passed to PlusPower.
			col.gameObject.SetActive (false);
			uiInsideGame.PlusPower (0.02f);
			if (uiInsideGame.IsplaySound == true) {
				audio.PlayOneShot (SoundHeroCollect, 0.5f);
			}
		}
	}

}
