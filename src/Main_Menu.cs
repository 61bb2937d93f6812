/*
 * Runs the main menu: button handlers show and hide the menu, mode-select, rules, settings and
 * quit panels, and Update reacts to the Escape key according to which panels are active. The sound
 * setting is kept in the PlayerPrefs key "SOUND", and Update reapplies it to the sound buttons and
 * AudioListener.pause every frame. A "Back" pref set to 1 makes Start open mode selection straight
 * away. The static iscomputer flag is set before scene 2 is loaded and reset to false in Start.
 */
using UnityEngine;

public class Main_Menu : MonoBehaviour {

    public GameObject quitDialog;
    public GameObject menuButtons;
    public GameObject setButtons;
    public GameObject Rules_Panel;
    public GameObject Share_Button, Rate_Button, Comp_Button, Local_Button, Rules_Button, Sound_Button, Set_Button;
    public GameObject rateus;
    /// <summary>
    /// True while the settings row is open; the first Escape branch checks it before any other.
    /// </summary>
    bool isSettingsOpen;
    [SerializeField]
    GameObject SelectMode;
    [SerializeField]
    GameObject PlayBtn;
    [SerializeField]
    GameObject[] RulesObj;
    /// <summary>
    /// Index of the rules page shown; it starts at 0 and the pager wraps it at both ends.
    /// </summary>
    int count;
    AudioSource audioSource;
    [SerializeField]
    AudioClip click;
    public static bool iscomputer = false;
    public GameObject soundonbtn;
    public GameObject soundoffbtn;

    public GameObject adsManagerScript;

    public GameObject removeadsbtn;

    public void BackRules()
    {
        Rules_Panel.SetActive(false);
        menuButtons.SetActive(true);
    }
    public void PreviousRules()
    {
        // With three pages, going back from 0 gives -1, which wraps to 2.
        count--;
        if (count < 0)
        {
            count = RulesObj.Length - 1;
        }

        // Every page is hidden before the chosen one is shown, so only one page is active at a
        // time.
        for (int i = 0; i <= RulesObj.Length - 1; i++)
        {
            RulesObj[i].SetActive(false);
        }
        RulesObj[count].SetActive(true);

    }
    public void rateUsFun()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rateapp");
    }
    public void NextRules()
    {
        count++;
        // With three pages, going forward from 2 gives 3, which wraps to 0.
        if (count > RulesObj.Length - 1)
        {
            count = 0;
        }
        for (int i = 0; i <= RulesObj.Length - 1; i++)
        {
            RulesObj[i].SetActive(false);
        }
        RulesObj[count].SetActive(true);
    }

    public void BackMode()
    {
        menuButtons.SetActive(true);
        SelectMode.SetActive(false);
    }
    public void Play()
    {
        menuButtons.SetActive(false);
        SelectMode.SetActive(true);
    }
    void Start()
    {
        Time.timeScale = 1;
        audioSource = GetComponent<AudioSource>();

        // Reads with a default of 0, so a missing key shows the normal menu; the key is cleared so
        // the shortcut works only once.
        if (PlayerPrefs.GetInt("Back", 0) == 1)
        {
            SelectMode.SetActive(true);

            menuButtons.SetActive(false);
            PlayerPrefs.SetInt("Back", 0);
        }

        // Clears the mode flag on each visit to this scene, so only Computer_Button can leave it
        // true.
        iscomputer = false;
    }
    public void tankGameLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tankgame");
    }
    public void minicargamelink()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargame");

    }
    void Update()
    {
        // A missing key reads as 0, so sound is on by default; 0 and 3 both mean on and 2 means
        // off, while any other value leaves the buttons and listener as they are.
        if(PlayerPrefs.GetInt("SOUND") == 0)
        {
            print("playerprefs for sound 0 : "+ PlayerPrefs.GetInt("SOUND"));

            soundonbtn.SetActive(true);
            soundoffbtn.SetActive(false);


            AudioListener.pause = false;
        }
        else if (PlayerPrefs.GetInt("SOUND") == 3)
        {

            print("playerprefs for sound 3 : " + PlayerPrefs.GetInt("SOUND"));
            AudioListener.pause = false;

            soundonbtn.SetActive(true);
            soundoffbtn.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("SOUND") == 2)
        {
            print("playerprefs for sound 2 : " + PlayerPrefs.GetInt("SOUND"));
            soundoffbtn.SetActive(true);
            soundonbtn.SetActive(false);
            AudioListener.pause = true;
        }

       
        // Checked every frame, so the remove-ads button stays hidden once the pref is 2.
        if(PlayerPrefs.GetInt("hideremoveadbtn") == 2)
        {
            removeadsbtn.SetActive(false);
        }
       

        // Escape is handled by at most one branch per frame because of the else-if chain; the
        // later branches also require that the two sound buttons are not both active, so they do
        // not fire while the settings row shows both.
        if (Input.GetKeyDown(KeyCode.Escape) && isSettingsOpen)
        {
            print("is first print");
            audioSource.PlayOneShot(click);
            Rules_Button.SetActive(true);
            Set_Button.SetActive(true);
            PlayBtn.SetActive(true);
            Share_Button.SetActive(false);
            Rate_Button.SetActive(false);
            Sound_Button.SetActive(false);

            rateus.SetActive(true);
            isSettingsOpen = false;
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && menuButtons.activeSelf == true && quitDialog.activeSelf == false && Rules_Panel.activeSelf == false
            && (soundonbtn.activeSelf == false || soundoffbtn.activeSelf == false))
        {
            print("test");
            audioSource.PlayOneShot(click);
            quitDialog.SetActive(true);
            menuButtons.SetActive(false);
            ADSmana.Instance.Levelquit();
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && quitDialog.activeSelf == true
            && (soundonbtn.activeSelf == false || soundoffbtn.activeSelf == false))
        {
            audioSource.PlayOneShot(click);
            quitDialog.SetActive(false);
            menuButtons.SetActive(true);
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && SelectMode.activeSelf == true && menuButtons.activeSelf == false && Rules_Panel.activeSelf == false
            && (soundonbtn.activeSelf == false || soundoffbtn.activeSelf == false))
        {
            print("selection print");
            audioSource.PlayOneShot(click);
            // Clears the shortcut flag so the next Start shows the normal menu.
            PlayerPrefs.SetInt("Back", 0);
            SelectMode.SetActive(false);
            menuButtons.SetActive(true);
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && SelectMode.activeSelf == false && menuButtons.activeSelf == false && Rules_Panel.activeSelf == true
            && (soundonbtn.activeSelf == false || soundoffbtn.activeSelf == false))
        {
            print("rules print");
            audioSource.PlayOneShot(click);
            menuButtons.SetActive(true);
            Rules_Panel.SetActive(false);
        }

    }

    public void Computer_Button()
    {
        // Set before the load so the loaded scene can read the chosen mode; LocalMode_Button loads
        // the same scene with the flag false.
        iscomputer = true;
        Application.LoadLevel(2);
    }
    public void RemoveAds()
    {
        Application.LoadLevel("InAppScene");

    }
    public void LocalMode_Button()
    {
        iscomputer = false;
        Application.LoadLevel(2);
    }

    public void YesButtonClick()
    {
        Application.Quit();
    }

    public void NoButtonClick()
    {
        quitDialog.SetActive(false);
        menuButtons.SetActive(true);
    }
    public void SoundButtonClick(string btn)
    {
        // Only "sound222" (on, stored as 3) and "sound111" (off, stored as 2) do anything; other
        // strings change nothing.
        if (btn == "sound222")
        {
            soundonbtn.SetActive(true);
            soundoffbtn.SetActive(false);
            AudioListener.pause = false;
            PlayerPrefs.SetInt("SOUND", 3);
            print("playerprefs for sound 3 on btn click: " + PlayerPrefs.GetInt("SOUND"));
        }
        if (btn == "sound111")
        {
            soundoffbtn.SetActive(true);
            soundonbtn.SetActive(false);
            AudioListener.pause = true;
            PlayerPrefs.SetInt("SOUND", 2);
            print("playerprefs for sound 2 on btn click: " + PlayerPrefs.GetInt("SOUND"));
        }
    }
    public void MoreButtonClick()
    {
        Application.OpenURL("itms://itunes.apple.com/us/developer/example-developer/id000000000");

    }

    public void Setting_Button()
    {
        // Toggles the settings row. isSettingsOpen is true while both sound buttons are shown.
        if (isSettingsOpen == false)
        {
            soundonbtn.SetActive(true);
            soundoffbtn.SetActive(true);
            Rules_Button.SetActive(false);
            PlayBtn.SetActive(false);
            rateus.SetActive(false);
            isSettingsOpen = true;
        }

        else
        {
            // Closes the settings row; the Escape path does the same and also hides the Share and
            // Rate buttons.
            Rules_Button.SetActive(true);
            Set_Button.SetActive(true);
            PlayBtn.SetActive(true);
            Sound_Button.SetActive(false);

            rateus.SetActive(true);
            isSettingsOpen = false;
        }
    }
    public void Rules()
    {
        menuButtons.SetActive(false);
        Rules_Panel.SetActive(true);
    }
    public void Back()
    {
        // Unlike BackRules, this does not show menuButtons again.
        Rules_Panel.SetActive(false);
        Rules_Button.SetActive(true);
    }
    public void Coming()
    {

    }
}
