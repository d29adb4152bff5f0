/*
 * Drives the in-game HUD: a power bar that PlusPower fills, a pause overlay tied to
 * Time.timeScale, sound and music buttons, and buttons that leave or restart the scene. The sound
 * choice is stored under the PlayerPrefs key "sound" as 1 for on and 0 for off, and Start reads it
 * back. The menu controller uses the same key, so both screens show the same state. The resume,
 * menu and restart paths all set timeScale back to 1, because a paused time scale carries over
 * into resumed play and into the next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIInsideGame : MonoBehaviour
{
    public Image ImagePower;
    public GameObject ImagePausegame;

    public Button ButtonSound;
    public Button ButtonMusic;

    public Sprite soundPlay;
    public Sprite SoundMute;
    public Sprite MusicPlay;
    public Sprite MusicMute;

    public GameObject UiMenu;
    public GameObject PanelEndGame;
    public bool IsPaugame;
    public bool IsplaySound=true;
    int isplaysoundnho=1;
    bool IsplayMusic=true;

    // Use this for initialization
    void Start () 
    {
        // On first run the key is written as 1, so sound defaults to on and the read below always
        // finds a value.
        if(PlayerPrefs.HasKey("sound")==false)
        {
            PlayerPrefs.SetInt("sound",isplaysoundnho);
            PlayerPrefs.Save();
        }

        if(PlayerPrefs.GetInt("sound")==1)
        {
            IsplaySound=true;
            ButtonSound.image.sprite=soundPlay;
        } 
        else
        {
            ButtonSound.image.sprite=SoundMute;
            IsplaySound=false;
        }
		
	}
	public void PlusPower(float value)
    {
        // Image clamps fillAmount to 0..1, so 0.9 plus 0.2 shows a full bar of 1, and a negative
        // value can drain the bar.
        ImagePower.fillAmount=ImagePower.fillAmount+value;
    } 
    public void PauseGame()
    {
        // Works as a toggle. Time is always frozen first, but if the overlay is already showing,
        // time is set back to 1 and the overlay is hidden.
        Time.timeScale=0;
        IsPaugame=true;
        if(ImagePausegame.activeSelf)
        {
            Time.timeScale=1;
            IsPaugame=false;
            ImagePausegame.SetActive(false);
        }
        else
        {
             ImagePausegame.SetActive(true);
        }
    }
    /// <summary>
    /// Flips the flag, saves 1 or 0 right away, then picks the sprite from the stored value, so the
    /// icon always matches what was saved.
    /// </summary>
    public void SoundCLick()
    {
        if(IsplaySound)
        {
            IsplaySound=!IsplaySound;
            isplaysoundnho=0;
            PlayerPrefs.SetInt("sound",isplaysoundnho);
            PlayerPrefs.Save();
        } 
        else
        {
            IsplaySound=!IsplaySound;
            isplaysoundnho=1;
            PlayerPrefs.SetInt("sound",isplaysoundnho);
            PlayerPrefs.Save();
        }
        if(PlayerPrefs.GetInt("sound")==1)
        {        
            ButtonSound.image.sprite=soundPlay;
        }
        else
        {
            ButtonSound.image.sprite=SoundMute;
        }
    }
    public void MusicClick()
    {
        if(IsplayMusic)
        {
            ButtonMusic.image.sprite=MusicPlay;
            IsplayMusic=!IsplayMusic;

        }
        else
        {
            ButtonMusic.image.sprite=MusicMute;
            IsplayMusic=!IsplayMusic;
        }
    }
    public void ResumeGame()
    {
        ImagePausegame.SetActive(false);
        IsPaugame=false;
        Time.timeScale=1;
    }
    public void ReturnMenu()
    {
        Application.LoadLevelAsync("UI");
        Time.timeScale=1;
    }
    public void BtnPlayAgain()
    {
        // Time is reset before reloading, because a timeScale of 0 left from the pause would start
        // the reloaded scene frozen.
        Time.timeScale=1;
        PanelEndGame.SetActive(false);
        Application.LoadLevel(Application.loadedLevel);
    }
}
