/*
 * xUnit checks of the menu scene. Each test loads scene 1 with chosen stored values through
 * Scene.Load, then feeds button names and Escape as player lines. It asserts which created objects
 * are shown, which stored values and static flags are set, and what was printed: sounds, ads,
 * links and scene changes. Names passed to Scene.Check must belong to objects the player made for
 * the script's fields, because Scene.Shown looks them up in Player.objects.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void OpeningTheMenuRestoresTimeAndLocalModeAndOpensModeSelectionOnceForAStoredBack()
    {
        // Both are set before the load, so the asserts show that loading the menu restores them.
        Time.timeScale = 0;
        Main_Menu.iscomputer = true;
        // The first load stores Back = 1 and expects mode selection open; the second, through
        // Player.Load, resets no stored value, so expecting the buttons back shows that the stored
        // back is acted on only once.
        Scene.Load("1", back: 1);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Main_Menu.iscomputer);
        Scene.Check(true, "SelectMode");
        Scene.Check(false, "menuButtons");
        Player.Load("1");
        Scene.Check(true, "menuButtons");
        Scene.Check(false, "SelectMode");
    }

    [Fact]
    public void PlayShowsModeSelectionAndBackModeUndoesIt()
    {
        Scene.Load("1");
        Scene.Frames("Play");
        Scene.Check(true, "SelectMode");
        Scene.Check(false, "menuButtons");
        Scene.Frames("BackMode");
        Scene.Check(true, "menuButtons");
        Scene.Check(false, "SelectMode");
    }

    [Fact]
    public void EachModeButtonSetsComputerPlayAndLoadsTheGame()
    {
        Scene.Load("1");
        // The game loads within the same frame, since Frame loads the requested level after
        // Update, so Player.script is already a Pause.
        Scene.Frames("Computer_Button");
        Assert.True(Main_Menu.iscomputer);
        Assert.IsType<Pause>(Player.script);
        Scene.Load("1");
        // Forced to true so that the local button visibly clears it.
        Main_Menu.iscomputer = true;
        Scene.Frames("LocalMode_Button");
        Assert.False(Main_Menu.iscomputer);
        Assert.IsType<Pause>(Player.script);
    }

    [Fact]
    public void RulesOpensThePanelAndBackRulesOrBackClosesIt()
    {
        Scene.Load("1");
        Scene.Frames("Rules");
        Scene.Check(true, "Rules_Panel");
        Scene.Check(false, "menuButtons");
        Scene.Frames("BackRules");
        Scene.Check(true, "menuButtons");
        Scene.Check(false, "Rules_Panel");
        Scene.Frames("Rules", "Back");
        Scene.Check(true, "Rules_Button");
        Scene.Check(false, "Rules_Panel");
    }

    [Fact]
    public void RulesPagesWrapAtBothEndsWithExactlyOneShown()
    {
        Scene.Load("1");
        // Previous from page 0 wraps to page 3; the two Next presses then go from 3 to 0 to 1.
        Scene.Frames("Rules", "PreviousRules");
        Scene.Check(true, "RulesObj3");
        Scene.Check(false, "RulesObj0", "RulesObj1", "RulesObj2");
        Scene.Frames("NextRules", "NextRules");
        Scene.Check(true, "RulesObj1");
        Scene.Check(false, "RulesObj0", "RulesObj2", "RulesObj3");
    }

    [Fact]
    public void SettingsButtonOpensAndClosesTheSettingsRow()
    {
        Scene.Load("1", sound: 1);
        Scene.Frames("Setting_Button");
        Scene.Check(true, "soundonbtn", "soundoffbtn");
        Scene.Check(false, "Rules_Button", "PlayBtn", "rateus");
        Scene.Frames("Setting_Button");
        Scene.Check(true, "Rules_Button", "Set_Button", "PlayBtn", "rateus");
        Scene.Check(false, "Sound_Button");
    }

    [Fact]
    public void SoundButtonsStoreTheSettingAndTheOffSettingSilencesClicks()
    {
        Scene.Load("1");
        // "sound111" reaches SoundButtonClick as its string argument; once the listener is paused,
        // PlayOneShot prints nothing, so the Escape click leaves no "sound click" line.
        Scene.Frames("SoundButtonClick sound111", "Escape");
        Assert.Equal(2, PlayerPrefs.GetInt("SOUND"));
        Assert.True(AudioListener.pause);
        Scene.Check(true, "soundoffbtn", "quitDialog");
        Scene.Check(false, "soundonbtn");
        Assert.DoesNotContain("sound click", Scene.output.ToString());
        // The other string stores 3 and unpauses the listener.
        Scene.Frames("SoundButtonClick sound222");
        Assert.Equal(3, PlayerPrefs.GetInt("SOUND"));
        Assert.False(AudioListener.pause);
        Scene.Check(true, "soundonbtn");
        Scene.Check(false, "soundoffbtn");
    }

    [Fact]
    public void EscapeOpensAndClosesTheQuitDialogAndClosesModeSelectionAndRules()
    {
        Scene.Load("1");
        Scene.Frames("Escape");
        Scene.Check(true, "quitDialog");
        Scene.Check(false, "menuButtons");
        // The click prints because Scene.Load sets AudioListener.pause to false.
        Assert.Contains("sound click", Scene.output.ToString());
        Assert.Contains("ad shown: Levelquit", Scene.output.ToString());
        Scene.Frames("Escape");
        // Set directly partway through the test, so the asserts check that Escape out of mode
        // selection clears it to 0.
        PlayerPrefs.SetInt("Back", 1);
        Scene.Frames("Play", "Escape");
        Assert.Equal(0, PlayerPrefs.GetInt("Back"));
        Scene.Frames("Rules", "Escape");
        Scene.Check(true, "menuButtons");
        Scene.Check(false, "quitDialog", "SelectMode", "Rules_Panel");
    }

    [Fact]
    public void EscapeClosesAnOpenSettingsRowBeforeOpeningTheQuitDialog()
    {
        Scene.Load("1");
        // The first Escape only closes the settings row; the quit dialog stays hidden until the
        // second Escape.
        Scene.Frames("Setting_Button", "Escape");
        Scene.Check(true, "Rules_Button", "Set_Button", "PlayBtn", "rateus", "menuButtons");
        Scene.Check(false, "Share_Button", "Rate_Button", "Sound_Button", "quitDialog");
        Scene.Frames("Escape");
        Scene.Check(true, "quitDialog");
    }

    [Fact]
    public void QuitDialogYesQuitsAndNoClosesIt()
    {
        Scene.Load("1");
        Scene.Frames("Escape", "NoButtonClick");
        Scene.Check(true, "menuButtons");
        Scene.Check(false, "quitDialog");
        Scene.Frames("YesButtonClick");
        // Player.running only turns false after a frame that asked to quit or that loaded a scene
        // other than 1 or 2.
        Assert.False(Player.running);
    }

    [Fact]
    public void StoreButtonsOpenTheirLinks()
    {
        Scene.Load("1");
        // Each button takes its own frame, and OpenURL prints "open " before the link, so the
        // asserts match parts of those lines.
        Scene.Frames("rateUsFun", "tankGameLink", "minicargamelink", "MoreButtonClick");
        string output = Scene.output.ToString();
        Assert.Contains("id=com.example.rateapp", output);
        Assert.Contains("id=com.example.tankgame", output);
        Assert.Contains("id=com.example.cargame", output);
        Assert.Contains("open itms://itunes.apple.com/us/developer/example-developer/", output);
    }

    [Fact]
    public void RemoveAdsLoadsThePurchaseSceneAndAStoredPurchaseHidesItsButton()
    {
        // hideAds: 2 is stored under "hideremoveadbtn"; one empty frame runs before the check.
        Scene.Load("1", hideAds: 2);
        Scene.Frames("");
        Scene.Check(false, "removeadsbtn");
        Scene.Frames("RemoveAds");
        // Player.Load prints the scene name and then stops the run, because "InAppScene" is
        // neither 1 nor 2.
        Assert.Contains("scene InAppScene", Scene.output.ToString());
        Assert.False(Player.running);
    }

    [Fact]
    public void OtherSoundStringsAndStoredValuesChangeNothing()
    {
        // An unknown sound string must leave SOUND at 2, and a stored 1 leaves the remove-ads
        // button shown, where 2 hid it.
        Scene.Load("1", sound: 2, hideAds: 1);
        Scene.Frames("SoundButtonClick sound333");
        Assert.Equal(2, PlayerPrefs.GetInt("SOUND"));
        Scene.Check(true, "soundoffbtn", "removeadsbtn");
    }
}
