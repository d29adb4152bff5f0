/*
 * Drives the tutorial hint animations from a countdown that starts at 30 seconds and keeps running
 * below zero.
 */
using UnityEngine;

public class ControlHelp : MonoBehaviour {
    public Animator animHelp;
    private float timer = 30;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
        timer -= Time.deltaTime;
        // All checks run every frame in order, so the last one passed wins: at timer 20, this sets
        // Vuotlen true and the next check sets it back to false.
        if(timer <22.50)
        {
            animHelp.SetBool("Vuotlen", true);
        }
        if (timer < 21.25)
        {
            animHelp.SetBool("Vuotlen", false);
        }
        if (timer < 19)
        {
            animHelp.SetBool("Vuotlen", true);
        }
        if (timer < 17.5)
        {
            animHelp.SetBool("Vuotlen", false);
        }
        if (timer <13.5)
        {
            animHelp.SetBool("Vuotlen", false);
            animHelp.SetBool("vuotxuong", true);
        }
        if (timer < 12.5)
        {
            animHelp.SetBool("vuotxuong", false);
        }
        if (timer < 8.5)
        {
            animHelp.SetBool("Vuotlen", true);
        }
        if (timer < 7)
        {
            animHelp.SetBool("Vuotlen", false);
        }
        // Once the timer drops below 1, every hint bool ends false and stays false.
        if (timer < 4)
        {
            animHelp.SetBool("doubleTap", true);
        }
        if (timer < 1)
        {
            animHelp.SetBool("doubleTap", false);
        }

    }
}
