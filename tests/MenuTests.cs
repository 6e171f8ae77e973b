/*
 * Checks the menu scenes: the splash delay, the choice between career and free mode, store and
 * promo buttons, help, reset and shop buttons, quitting, vehicle and level selection, and back
 * navigation. Each test starts fresh and drives clicks, keys and waits through Host.Run. Results
 * are read from the active scene name, GameManager fields, saved PlayerPrefs and console output.
 */
using UnityEngine;
using Xunit;
using static Host;

public class MenuTests
{
    /// <summary>
    /// 3.1 seconds rather than 3 makes sure the splash's switch to MainMenu has happened, which the
    /// next test places between 2.9 and 3.1 seconds.
    /// </summary>
    static void ToMenu()
    {
        Start();
        Run("wait 3.1");
    }

    [Fact]
    public void SplashLoadsMainMenuAfterThreeSeconds()
    {
        Start();
        Run("wait 2.9");
        Assert.Equal("Splash", Scene);
        Run("wait 0.2");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void PlayChoosesCareerOrFreeModeBehindTheLoadingBar()
    {
        ToMenu();
        Run("click Play");
        Assert.True(Shown("GameModeDialog"));
        Run("click CareerMode", "wait 0.2");
        Assert.Equal(MODE.carrierMode, GameManager.Instance.gameMode);
        Assert.Equal("PlayerSelection", Scene);
        // Back returns to the menu. 0.06 seconds after FreeMode the loading bar is part-filled,
        // and GamePlay is active after a further 0.1 seconds.
        Run("click Back", "wait 0.1", "click Play", "click FreeMode", "wait 0.06");
        Assert.Equal(MODE.FreeMode, GameManager.Instance.gameMode);
        Assert.True(GameManager.Instance.sessionStatus);
        Assert.InRange(Fill("LoadingFill"), 0.1f, 0.9f);
        Run("wait 0.1");
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void RateUsAndMoreFunOpenTheirLinks()
    {
        ToMenu();
        // RateUs opens a different store address on Android and on iPhone, and an empty URL on
        // other platforms.
        Application.platform = RuntimePlatform.Android;
        Run("click RateUs");
        Application.platform = RuntimePlatform.IPhonePlayer;
        Run("click RateUs");
        Application.platform = RuntimePlatform.LinuxPlayer;
        Run("click RateUs", "click MoreFun");
        // Clearing moreFun makes the next MoreFun click log a message instead of an OpenURL line.
        Scenes.Set(Get("MainMenu").GetComponent<MainMenuScript>(), ("moreFun", ""));
        Run("click MoreFun");
        // Output ends with a newline, so Split leaves an empty last element. The range ^8..^1
        // therefore takes the seven real lines before it.
        Assert.Equal(new[]
        {
            "OpenURL: https://play.google.com/store/apps/details?id=" + Application.identifier,
            "OpenURL: https://itunes.apple.com/app/id1000000001", "OpenURL: ",
            "OpenURL: https://example.com/more-fun", "MoreFun Button Clicked",
            "please enter the rate us link", "MoreFun Button Clicked",
        }, Output.ToString().Split('\n')[^8..^1]);
    }

    [Fact]
    public void HelpExitResetAndTheShopButtons()
    {
        ToMenu();
        Run("click Help");
        Assert.True(Shown("HelpScreen"));
        Run("click CloseHelp");
        Assert.False(Shown("HelpScreen"));
        // Stars are saved first, so Reset is shown clearing both the in-memory value and the
        // stored key.
        GameSaveData.Instance.Stars = 5;
        GameDataHelper.SaveProgress();
        Run("click Reset", "click RemoveAds", "click Restore");
        Assert.Equal(0, GameSaveData.Instance.Stars);
        Assert.False(PlayerPrefs.HasKey("Stars"));
        Assert.Contains("RemoveAds Button Clicked\nRestore Button Clicked", Output.ToString());
        // Escape opens a quit confirmation, and Yes sets Engine.quit.
        Run("key Escape", "click Yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void VehicleSelectionStepsShowsLocksAndBuys()
    {
        // The first vehicle shows a torque fill of 0.6 and no Left button.
        Open("PlayerSelection");
        Assert.Equal(0.6f, Fill("Torque"), 3);
        Assert.False(Shown("Left"));
        Run("click Right");
        Assert.Equal(0.8f, Fill("Torque"), 3);
        // The second vehicle costs 3 stars. A fresh save has no stars, so the first Buy only shows
        // NotEnoughStars.
        Assert.True(Shown("Lock") && Shown("Buy") && !Shown("Next"));
        Assert.Equal("3", Text("Price"));
        Run("click Buy");
        Assert.True(Shown("NotEnoughStars"));
        GameSaveData.Instance.Stars = 5;
        // With 5 stars the purchase leaves 5 - 3 = 2. It unlocks the vehicle, saves vehicleTwo as
        // 1 and saves Stars as 2.
        Run("click Buy");
        Assert.True(!Shown("Lock") && Shown("Next"));
        Assert.Equal("2", Text("Stars"));
        Assert.Equal(1, PlayerPrefs.GetInt("vehicleTwo"));
        Assert.Equal(2, PlayerPrefs.GetInt("Stars"));
        // The third vehicle is the last one, so Right disappears. currentPlayer follows the
        // carousel index even though that vehicle is locked.
        Run("click Right");
        Assert.False(Shown("Right"));
        Assert.True(Shown("Lock"));
        Assert.Equal(2, GameManager.Instance.currentPlayer);
        // Stepping back to the unlocked vehicle lets Next load LevelSelection behind the loading
        // bar.
        Run("click Left", "click Next", "wait 0.06");
        Assert.True(Shown("LoadingScreen"));
        Assert.InRange(Fill("LoadingFill"), 0.1f, 0.9f);
        Run("wait 0.1");
        Assert.Equal("LevelSelection", Scene);
    }

    [Fact]
    public void LevelSelectionLocksUnsavedLevelsAndStartsTheChosenOne()
    {
        Start();
        // unlockLevel is saved before the menu loads, so levels 1 and 2 are open and level 3 stays
        // locked.
        PlayerPrefs.SetInt("unlockLevel", 2);
        Run("wait 3.1");
        UnityEngine.SceneManagement.SceneManager.LoadScene("LevelSelection");
        Run("wait 0.1");
        Assert.True(Get("Level2").GetComponent<UnityEngine.UI.Button>().interactable && !Shown("Lock2"));
        Assert.False(Get("Level3").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.True(Shown("Lock3"));
        // Clicking a locked level does nothing.
        Run("click Level3");
        Assert.Equal("LevelSelection", Scene);
        // Choosing level 2 sets currentLevel and sessionStatus right away, and the scene changes
        // 0.1 seconds later.
        Run("click Level2");
        Assert.True(Shown("LoadingScreen"));
        Assert.Equal(2, GameManager.Instance.currentLevel);
        Assert.True(GameManager.Instance.sessionStatus);
        Run("wait 0.1");
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void SavedVehicleStaysUnlocked()
    {
        Start();
        // A saved vehicleTwo flag shows the second vehicle as already owned, with no Lock or Buy.
        PlayerPrefs.SetInt("vehicleTwo", 1);
        Run("wait 3.1", "click Play", "click CareerMode", "wait 0.2", "click Right");
        Assert.True(!Shown("Lock") && !Shown("Buy") && Shown("Next"));
    }

    [Fact]
    public void BackAndEscapeOnAPhoneLeaveTheSelections()
    {
        // On the default Linux platform, Escape is ignored in the selection scenes while Back
        // still works.
        Open("LevelSelection");
        Run("key Escape");
        Assert.Equal("LevelSelection", Scene);
        Run("click Back", "wait 0.1");
        Assert.Equal("PlayerSelection", Scene);
        // On Android, Escape steps back one screen: from PlayerSelection to MainMenu, and from
        // LevelSelection to PlayerSelection.
        Application.platform = RuntimePlatform.Android;
        Run("key Escape");
        Assert.Equal("MainMenu", Scene);
        UnityEngine.SceneManagement.SceneManager.LoadScene("LevelSelection");
        Run("wait 0.1", "key Escape");
        Assert.Equal("PlayerSelection", Scene);
    }
}
