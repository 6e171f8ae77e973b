/*
 * End-to-end checks of the GamePlay scene. Each test rebuilds the engine, saved prefs and
 * GameManager through Host, then moves simulated time and input forward with Run commands.
 * Assertions read which named objects exist, their label text and fill amounts, saved PlayerPrefs
 * and captured console output. Shown only means an object with that name can be found, so a hidden
 * panel counts as not shown. Play ends with a three-second wait, so every later wait is counted
 * from there.
 */
using System;
using UnityEngine;
using Xunit;
using static Host;

public class GameplayTests
{
    [Fact]
    public void CareerLevelStartsWithItsVehicleObjectiveAndTimer()
    {
        // The setup callback runs before the scene's Start, so the 7 saved here is the value the
        // HUD reads. Level 1 with vehicle 1 gives the truck, which the wheel name below confirms.
        Play(1, 1, game => PlayerPrefs.SetInt("Stars", 7));
        Run("wait 1");
        Assert.True(Shown("Level1") && !Shown("Level2") && !Shown("Spawn2"));
        Assert.Equal(Get("Spawn1").transform.position, Get("Vehicle").transform.position);
        Assert.Equal("TruckWheelFL", Get("Vehicle").transform.GetChild(0).name);
        Assert.True(Shown("Parking1") && Shown("FuelBar"));
        Assert.Equal("Park in the marked bay", Text("Instruction"));
        // Only the minutes and the first digit of the seconds are fixed, so frame timing cannot
        // break the check.
        Assert.Matches("^1:2[0-9]$", Text("TimerText"));
        Assert.Equal("7", Text("Stars"));
        Assert.Contains("[GameAnalytics] progression Start level 1", Output.ToString());

        // Start resets everything again, and this half reaches free mode through the menus.
        // currentPlayer is set before the clicks so that the bus gets spawned, and "wait 3.1" gets
        // past the splash.
        Start();
        GameManager.Instance.currentPlayer = 2;
        Run("wait 3.1", "click Play", "click FreeMode", "wait 2");
        Assert.Equal("FREE", Text("TimerText"));
        Assert.True(!Shown("Levels") && !Shown("FuelBar"));
        // Assert.Single also fails if a second Vehicle is spawned.
        Assert.Equal("BusWheelFL", Assert.Single(Engine.ActiveObjects, g => g.name == "Vehicle").transform.GetChild(0).name);

        // The scene is opened without Play setting a mode, so it runs in the mode of a fresh
        // GameManager, which the assertion expects to be free play.
        Open("GamePlay");
        Assert.Equal("FREE", Text("TimerText"));
        Assert.True(Shown("Vehicle"));
    }

    [Fact]
    public void CompletingTheLastTaskWinsSavesAndAwardsStars()
    {
        Play(1);
        // Driving onto the bay finishes level 1's last task, so objectives drops to 0.
        Run("move Vehicle Parking1", "wait 3");
        Assert.Equal(0, GameManager.Instance.objectives);
        // The win sound and the saved unlock come at once, but the LevelComplete panel only
        // appears after "wait 2.5".
        Assert.True(Shown("LevelCompleteSound") && !Shown("BackgroundLoop") && !Shown("LevelComplete"));
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Run("wait 2.5");
        Assert.True(Shown("LevelComplete") && Shown("Star3"));
        Assert.Contains("[Chartboost] interstitial", Output.ToString());
        // Winning with the full time left gives 3 stars.
        Assert.Equal(3, PlayerPrefs.GetInt("Stars"));
    }

    [Theory]
    [InlineData(0.45f, 2)]
    [InlineData(0.25f, 1)]
    [InlineData(0.05f, 0)]
    public void StarsFollowTheTimeLeft(float timeLeft, int stars)
    {
        Play(1);
        // currentTime is set as a fraction of 90 seconds. For example 0.45 gives 40.5, which must
        // earn 2 stars, and 0.05 gives 4.5, which earns none.
        Scenes.Set(Get("GameController").GetComponent<GameController>(), ("currentTime", 90 * timeLeft));
        // 5.5 seconds covers both the sound delay and the panel delay.
        Run("move Vehicle Parking1", "wait 5.5");
        Assert.True(Shown("LevelComplete"));
        Assert.Equal(stars, PlayerPrefs.GetInt("Stars"));
    }

    [Fact]
    public void FailShowsTheReasonOnceAndLaterLossesOnlyLog()
    {
        Play(1);
        // Hitting the pedestrian removes it and plays the fail sound first. The panel and its
        // reason text follow about 2.5 seconds later.
        Run("move Vehicle Pedestrian", "wait 1");
        Assert.True(Shown("LevelFailSound") && !Shown("LevelFail") && !Shown("Pedestrian"));
        Run("wait 1.5");
        Assert.True(Shown("LevelFail"));
        Assert.Equal("You Kill the Pedestrian", Text("ReasonText"));
        Assert.Contains("[UnityAds] interstitial", Output.ToString());
        // A second GameLoose in the same session only logs an error line.
        GameManager.Instance.GameLoose();
        Assert.EndsWith("Error: Game loose being called multiple times !\n", Output.ToString());
        // After Retry reloads the level, a loss in water still shows the panel but leaves the
        // reason label's text unset.
        Run("click Retry", "wait 3", "move Vehicle Water", "wait 2.5");
        Assert.True(Shown("LevelFail"));
        Assert.Null(Text("ReasonText"));
    }

    [Fact]
    public void TimeUpOpensTheWatchVideoDialogAndCancelFails()
    {
        // Level 1's time limit is cut to 2 seconds before Start reads it.
        Play(1, setup: game => game.levelDetail[0].levelTimeSettings = new LevelTime { seconds = 2 });
        Run("wait 2");
        // When time runs out, the timer pauses and the game offers a video instead of failing at
        // once.
        Assert.True(Shown("WatchVideoDialog") && !Shown("LevelFail") && GameController.isTimerPaused);
        Assert.Equal("0:00", Text("TimerText"));
        // Cancel turns the offer into a normal failure with the time-up reason.
        Run("click Cancel", "wait 2.5");
        Assert.True(Shown("LevelFail") && Shown("LevelFailSound"));
        Assert.Equal("your time is up", Text("ReasonText"));
    }

    [Fact]
    public void PauseResumeRetryNextAndMainMenu()
    {
        Play(1);
        // Pausing drops timeScale to near zero and pauses audio and the timer. The last logged
        // line is an interstitial request.
        Run("click Pause");
        string time = Text("TimerText");
        float fuel = Fill("FuelFill");
        Assert.True(Shown("PauseDialog") && AudioListener.pause && GameController.isTimerPaused && Time.timeScale < 0.01f);
        Assert.EndsWith("[AdMob] interstitial\n", Output.ToString());
        // While paused, three seconds pass without the timer label or the fuel fill changing.
        Run("wait 3");
        Assert.Equal(time, Text("TimerText"));
        Assert.Equal(fuel, Fill("FuelFill"));
        Run("click Resume", "wait 3");
        Assert.True(!Shown("PauseDialog") && !AudioListener.pause);
        Assert.NotEqual(time, Text("TimerText"));
        // Retry from the pause dialog shows the loading screen at once.
        Run("click Pause", "click Retry");
        Assert.True(Shown("LoadingScreen"));
        // After reloading, winning and clicking Next advances currentLevel to 2 and shows the
        // Level2 object.
        Run("wait 3", "move Vehicle Parking1", "wait 5.5", "click Next", "wait 3");
        Assert.Equal(2, GameManager.Instance.currentLevel);
        Assert.True(Shown("Level2"));
        Run("click Pause", "click MainMenu", "wait 0.1");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void MoreTimeForAVideo()
    {
        Play(1, setup: game => game.levelDetail[0].levelTimeSettings = new LevelTime { seconds = 2 });
        // With no video ready, the NoVideoDialog stacks on top of the still-open WatchVideoDialog.
        // With no network, the NetworkErrorDialog appears instead.
        AdNetworks.hasVideo = false;
        Run("wait 2", "click WatchVideo");
        Assert.True(Shown("NoVideoDialog") && Shown("WatchVideoDialog"));
        Application.internetReachability = NetworkReachability.NotReachable;
        Run("click WatchVideo");
        Assert.True(Shown("NetworkErrorDialog"));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        AdNetworks.hasVideo = true;
        // Once a video plays, all three dialogs close and the timer resumes from the extra time
        // granted. The 5.4-second wait is already included in the expected 0:55.
        Run("click WatchVideo", "wait 5.4");
        Assert.False(Shown("WatchVideoDialog") || Shown("NoVideoDialog") || Shown("NetworkErrorDialog"));
        Assert.Equal("0:55", Text("TimerText"));
        Assert.False(GameController.isTimerPaused);
    }

    [Fact]
    public void TimerComponentCountsDownAndFailsAtZero()
    {
        Play(1);
        // A standalone Timer is bound to its own new Text. It formats minutes with two digits and
        // counts from its own default, so it reads 01:38 after 3.1 seconds.
        var text = new GameObject("Countdown").AddComponent<UnityEngine.UI.Text>();
        Timer timer = Scenes.Set(text.gameObject.AddComponent<Timer>(), ("timerText", text));
        Run("wait 3.1");
        Assert.Equal("01:38", text.text);
        // Setting LevelTimer to 2 restarts the countdown. When it reaches 00:00 it triggers the
        // same time-up failure as the level timer.
        timer.LevelTimer = 2;
        Run("wait 2");
        Assert.Equal("00:00", text.text);
        Run("wait 3");
        Assert.True(Shown("LevelFail"));
        Assert.Equal("your time is up", Text("ReasonText"));
    }
}
