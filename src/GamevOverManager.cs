/*
 * Kills the hero when it collides with this object, unless the hero is in power mode.
 */
using UnityEngine;

public class GamevOverManager: MonoBehaviour  {

	private HeroController hero;
	void Start () {
		hero = FindObjectOfType (typeof(HeroController)) as HeroController;
	}
	
	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.collider.CompareTag ("Hero")) {
			Debug.Log ("ssss22");
			if (!hero.IsHeroPower) {
				hero.HeroDie ();
			}
		}
	}

}
