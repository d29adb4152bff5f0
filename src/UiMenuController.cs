/*
 * Runs the main menu: start and quit, a settings panel animated through an Animator bool, sound
 * and music buttons, and rate, about and leaderboard panels. Each panel opens on one click and
 * closes on the next. Every toggle keeps its own bool, flipped in step with its panel, and that
 * bool rather than the panel's active state decides the next action. Sound uses the shared "sound"
 * PlayerPrefs key, 1 for on and 0 for off, which defaults to 1 on first run.
 */
using UnityEngine;
using UnityEngine.UI;
public class UiMenuController : MonoBehaviour
{
    public Transform PanelUIMenu;
    public Animator anim;
    
    bool IsplayMusic;
    public Sprite soundPlay;
    public Sprite SoundMute;
    public Sprite MusicPlay;
    public Sprite MusicMute;

    public Button BTnSound;
    public Button BTnMusic;

    public GameObject leaderboardPanel;
    public GameObject LoadingGame;
    public GameObject ImageRate; 
    public GameObject ImageABout;

    public GameObject uiCamera;
    public GameObject cavanLoading;
    /// <summary>
    /// Starts true, so the first settings click sends IsOpen=false to the Animator.
    /// </summary>
    bool isOpen=true;
    bool IsplaySound=true;
    int isplaysoundnho=1;
    /// <summary>
    /// These three start true, so the first click on each button shows its panel and the second
    /// hides it.
    /// </summary>
    bool IsRate=true;
    bool isAbout=true;
    bool IsActivePanelleaderboard=true;
    void Start () 
    {
        if(PlayerPrefs.HasKey("sound")==false)
        {
            PlayerPrefs.SetInt("sound",isplaysoundnho);
            PlayerPrefs.Save();
        }
        if(PlayerPrefs.GetInt("sound")==1)
        {
            IsplaySound=true;
            BTnSound.image.sprite=soundPlay;
        } 
        else
        {
            BTnSound.image.sprite=SoundMute;
            IsplaySound=false;
        } 
    }   
    public void StartCLick()
    {
        // The UI camera and loading canvas survive the next scene load. DontDestroyOnLoad only
        // keeps root objects, so both must sit at the scene root.
        DontDestroyOnLoad(uiCamera);
        DontDestroyOnLoad(cavanLoading);

        cavanLoading.SetActive(true);
        // Hiding this object also hides every button this script serves, so the menu cannot be
        // clicked again while loading.
        this.gameObject.SetActive(false);
        Application.LoadLevelAsync("Game");
    }
    public void OptionsCLick()
    {
        Debug.Log("option Click");
    }
    public void QuitCLick()
    {
        Debug.Log("Quit Click");
        // Application.Quit does nothing in the editor and only closes the built player.
        Application.Quit();
    }

    public void ButtonSettingUIPanelCLick()
    {
        if(isOpen)
        {
            // The Animator controller needs a bool parameter named "IsOpen". Each click sends the
            // opposite of the current isOpen value, then flips the flag.
            anim.SetBool("IsOpen",false);
            isOpen=!isOpen;
        }
        else
        {
            anim.SetBool("IsOpen",true);
            isOpen=!isOpen;
        }
         
    }
    /// <summary>
    /// Saves the new choice as 1 or 0 right away and sets the sprite from the stored value, the
    /// same as the in-game sound button.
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
            BTnSound.image.sprite=soundPlay;
        }
        else
        {
            BTnSound.image.sprite=SoundMute;
        }
    }
    /// <summary>
    /// First click shows ImageRate and sets IsRate to false. The next click hides it and sets
    /// IsRate back to true.
    /// </summary>
    public void RateClick()
    {
        if(IsRate)
        {
            ImageRate.SetActive(true);
            IsRate=false;
        }
        else
        {
            ImageRate.SetActive(false);
            IsRate=true;
        }
    }
    public void AboutClick()
    {
        if(isAbout)
        {
            ImageABout.SetActive(true);
            isAbout=false;
        }
        else
        {
            ImageABout.SetActive(false);
            isAbout=true;
        }
    }
    /// <summary>
    /// Only swaps the button sprite. IsplayMusic starts false here, so the first click shows
    /// MusicMute and sets the flag to true.
    /// </summary>
    public void MusicClick()
    {
        if(IsplayMusic)
        {
            BTnMusic.image.sprite=MusicPlay;
            IsplayMusic=!IsplayMusic;
        }
        else
        {
            BTnMusic.image.sprite=MusicMute;
            IsplayMusic=!IsplayMusic;
        }
    }
    /// <summary>
    /// Same show/hide toggle for the leaderboard panel, tracked by IsActivePanelleaderboard.
    /// </summary>
    public void LeaderboardClick()
    {
        if(IsActivePanelleaderboard)
        {
            leaderboardPanel.SetActive(true);
            IsActivePanelleaderboard=!IsActivePanelleaderboard;
        }
        else
        {
            leaderboardPanel.SetActive(false);
            IsActivePanelleaderboard=!IsActivePanelleaderboard;
        }
    }
}
