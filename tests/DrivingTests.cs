using UnityEngine;
using Xunit;
using static Host;

public class DrivingTests
{
    [Fact]
    public void ParkingFillsTheCircleThenCompletesTheTask()
    {
        Play(1);
        Run("move Vehicle Parking1", "wait 1.5");
        Assert.True(Shown("ParkingUI"));
        // The fill must be part-way (0.1 to 0.9) after 1.5 seconds in the bay and the task
        // finished one second later, so parking takes between 1.5 and 2.5 seconds of standing.
        Assert.InRange(Fill("ParkingCircle"), 0.1f, 0.9f);
        Run("wait 1");
        // Finishing hides the bay's minimap icon, its traffic and the parking UI, allows the
        // pick-up, and counts the objectives down to zero.
        Assert.True(Get("Parking1").GetComponent<bl_MiniMapItem>().iconHidden);
        Assert.True(GameManager.Instance.canPickUp && !Shown("Parking1Traffic") && !Shown("ParkingUI"));
        Assert.Equal(0, GameManager.Instance.objectives);
    }

    [Fact]
    public void ParkingCountsEitherWayRoundAndResetsOnLeaving()
    {
        Play(1);
        Run("move Vehicle Parking1");
        Transform vehicle = Get("Vehicle").transform;
        // Side-on (90 degrees) must not count, while facing the other way (180 degrees) must, so
        // the bay accepts the car from either end.
        vehicle.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        Run("wait 1.5");
        Assert.Equal(0f, Fill("ParkingCircle"));
        vehicle.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        Run("wait 1.5");
        Assert.True(Fill("ParkingCircle") > 0);
        var circle = Get("ParkingCircle").GetComponent<UnityEngine.UI.Image>();
        // Leaving the bay must hide the UI, take back the pick-up and empty the circle, with the
        // objective still open.
        Run("move Vehicle Road", "wait 0.1");
        Assert.False(Shown("ParkingUI") || GameManager.Instance.canPickUp);
        Assert.Equal(0f, circle.fillAmount);
        Assert.Equal(1, GameManager.Instance.objectives);
    }

    [Fact]
    public void PassengersBoardAndDrivingComesBack()
    {
        Play(2);
        Run("move Vehicle Parking2", "wait 4");
        // After 4 seconds in the second level's bay, the scene is handed to the cut-scene camera,
        // with controls and driving off and the fader fully dark (alpha to 3 places).
        Assert.True(!Shown("Controls") && Shown("AnimationCamera") && !Shown("RCCCamera"));
        Assert.Equal(1f, Get("Fader").GetComponent<UnityEngine.UI.Image>().color.a, 3);
        Assert.False(Get("Vehicle").GetComponent<RCC_CarControllerV3>().canControl);
        Run("wait 5");
        Assert.Equal(0f, Get("Fader").GetComponent<UnityEngine.UI.Image>().color.a, 3);
        Assert.Equal(Get("Parking2Target").transform.position, Get("Vehicle").transform.position);
        Assert.True(Shown("Passenger1") && Shown("Passenger2"));
        Assert.Equal("Walk", Get("Passenger1").GetComponent<Animator>().lastTrigger);
        // Five more seconds walk the first passenger onto its target, finish the objective and
        // give driving back with physics on.
        Run("wait 5");
        Assert.Equal(Get("PassengerTarget").transform.position, Get("Passenger1").transform.position);
        Assert.Equal(1, GameManager.Instance.objectives);
        Assert.True(!Shown("Parking2") && Shown("CheckPoint2"));
        Assert.True(Shown("Controls") && !Shown("AnimationCamera") && Shown("RCCCamera"));
        Assert.True(Get("Vehicle").GetComponent<RCC_CarControllerV3>().canControl);
        Assert.False(Get("Vehicle").GetComponent<Rigidbody>().isKinematic);
        // With passengers aboard, driving into the pick-up only hides it, whereas before parking
        // it fails the level (see PickUpBeforeParkingOrWaterFails).
        Run("move Vehicle PickUp", "wait 0.1");
        Assert.False(Shown("PickUp"));
        Run("move Vehicle CheckPoint2", "wait 2.5");
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void CheckPointOnTheLastLevelCompletesTheGame()
    {
        Play(5);
        Run("move Vehicle CheckPoint5", "wait 2.5");
        Assert.Equal(0, GameManager.Instance.objectives);
        // On level 5 the checkpoint must show the game-complete screen in place of level complete,
        // with the fourth star shown.
        Assert.True(Shown("GameComplete") && !Shown("LevelComplete") && Shown("Star4"));
    }

    [Fact]
    public void FuelDrainsAlertsAndRefillsAtTheStation()
    {
        Play(1);
        // Driving 58 seconds and then retrying checks that a retry fills the tank again and turns
        // the station off.
        Run("wait 58", "click Pause", "click Retry", "wait 3");
        Assert.Equal(1f, Fill("FuelFill"));
        Assert.False(Get("FuelStation").GetComponent<BoxCollider>().enabled);
        Run("wait 54");
        // From full, 54 seconds must bring the bar to about a half (0.48 to 0.52), which is when
        // the station's collider is expected to be on.
        Assert.InRange(Fill("FuelFill"), 0.48f, 0.52f);
        Assert.True(Get("FuelStation").GetComponent<BoxCollider>().enabled);
        Run("wait 4");
        // Four seconds later the fuel alert must have slid to y 400 and be warning of low fuel.
        Assert.Equal(400f, Get("FuelAlert").GetComponent<RectTransform>().anchoredPosition.y);
        Assert.StartsWith("you are running out of fuel", Text("FuelAlertText"));
        // Leaving after 1.5 seconds must not refill: the bar keeps draining below a half and the
        // station stays on.
        Run("move Vehicle FuelStation", "wait 1.5", "move Vehicle Road", "wait 2.5");
        Assert.True(Fill("FuelFill") < 0.5f && Get("FuelStation").GetComponent<BoxCollider>().enabled);
        Run("move Vehicle FuelStation", "wait 1");
        // While the car stands at the station, the timer text and the fuel must both stand still
        // from 1 to 6 seconds in. By 9 seconds the tank is full, the notice is shown, fuel and
        // timer run again and the station is off.
        string time = Text("TimerText");
        float fuel = Fill("FuelFill");
        Run("wait 5");
        Assert.Equal(time, Text("TimerText"));
        Assert.Equal(fuel, Fill("FuelFill"));
        Run("wait 3");
        Assert.Equal(1f, Fill("FuelFill"));
        Assert.True(Shown("FuelRefilled") && FuelBar.isFuelRunning && !GameController.isTimerPaused);
        Assert.False(Get("FuelStation").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void EmptyFuelFailsTheLevel()
    {
        Play(1);
        // Standing still for 106 seconds from the start must empty the tank and fail the level
        // with the fuel reason.
        Run("wait 106");
        Assert.True(Shown("LevelFail"));
        Assert.Equal("Ran Out of Fuel", Text("ReasonText"));
    }

    [Fact]
    public void TrolleyConnectsByTheButton()
    {
        Play(3);
        Assert.False(Shown("TractorTrolley") || Shown("Connect"));
        Run("move Vehicle Connector3", "wait 0.1", "click Connect", "wait 1");
        Assert.False(Shown("Connect"));
        Assert.Equal(1f, Get("Fader").GetComponent<UnityEngine.UI.Image>().color.a, 3);
        Run("wait 1.1");
        Assert.True(Shown("TractorTrolley") && !Shown("TrolleyDummy3"));
        Assert.Equal(0, GameManager.Instance.objectives);
        Assert.True(Get("Vehicle").GetComponent<RCC_CarControllerV3>().canControl);
    }

    [Fact]
    public void TrolleyConnectsByParking()
    {
        Play(4);
        Run("move Vehicle TrolleyParking4", "wait 1.5", "move Vehicle Road", "wait 3");
        Assert.False(Shown("TractorTrolley"));
        Run("move Vehicle TrolleyParking4", "wait 3");
        Assert.True(Shown("TractorTrolley") && !Shown("TrolleyDummy4"));
        Assert.Equal(0, GameManager.Instance.objectives);
        Run("wait 2.5");
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void HurdleHitsWearTheLifeBarOncePerThreeSecondsUntilDamageFails()
    {
        Play(1);
        Run("move Vehicle Hurdle", "wait 1.6");
        // One hurdle hit takes a quarter of the life bar (1 to 0.75) and brings the health alert
        // in to x 1.
        Assert.Equal(0.75f, Fill("LifeBar"));
        Assert.Equal(1f, Get("HealthAlert").GetComponent<RectTransform>().anchoredPosition.x);
        Run("move Vehicle Wall", "wait 2.3");
        // The wall is reached 1.6 seconds after the first hit, inside the 3-second guard, so the
        // bar stays at 0.75. By 3.9 seconds the alert has moved back out to x 700.
        Assert.Equal(0.75f, Fill("LifeBar"));
        Assert.Equal(700f, Get("HealthAlert").GetComponent<RectTransform>().anchoredPosition.x);
        // Three more hits 3.1 seconds apart each take a quarter (0.75, 0.5, 0.25, 0). At zero the
        // camera shake replaces the follow camera and the level fails with the damage reason.
        foreach (string hazard in new[] { "Hurdle", "Wall", "Hurdle" })
            Run("move Vehicle " + hazard, "wait 3.1");
        Assert.Equal(0f, Fill("LifeBar"));
        Assert.True(Get("RCCCamera").GetComponent<CameraShake>().enabled);
        Assert.False(Get("RCCCamera").GetComponent<RCC_Camera>().enabled);
        Assert.True(Shown("LevelFail"));
        Assert.Equal("damage", Text("ReasonText"));
    }

    [Theory]
    [InlineData("PickUp", "You Kill the Passenger")]
    [InlineData("Water", null)]
    public void PickUpBeforeParkingOrWaterFails(string hazard, string reason)
    {
        Play(1);
        Run("move Vehicle " + hazard, "wait 2.5");
        Assert.True(Shown("LevelFail"));
        // A pick-up before parking fails with the passenger reason, while water fails with the
        // reason text expected to be null.
        Assert.Equal(reason, Text("ReasonText"));
    }

    [Fact]
    public void TrolleyShowsAtStartOnlyOnLevelsFiveAndEight()
    {
        Play(5);
        Assert.True(Shown("TractorTrolley"));
        // A second Play in the same test must bring up level 1 without the trolley that level 5
        // showed.
        Play(1);
        Assert.False(Shown("TractorTrolley"));
    }

    [Fact]
    public void ControlsAndSoundSettings()
    {
        Play(1);
        var asset = new RCC_Settings();
        // A fresh settings asset is put into the player's member named rccSetting, so the clicks
        // below can be checked on it as well as on RCC_Settings.Instance.
        Scenes.Set(Get("Vehicle").GetComponent<Player>(), ("rccSetting", asset));
        Run("click Pause", "wait 0.1");
        string Sprite(string button) => Get(button).GetComponent<UnityEngine.UI.Image>().sprite.name;
        // Steering is the selected control when the level opens. Each click then gives its own
        // button the sprite ending in 1 and the others the sprite ending in 0.
        Assert.Equal("Steering1", Sprite("Steering"));
        Run("click Arrows");
        Assert.False(GameManager.Instance.isSteering || GameManager.Instance.isTilt);
        Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering || RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.Equal(("Arrows1", "Steering0", "Tilt0"), (Sprite("Arrows"), Sprite("Steering"), Sprite("Tilt")));
        Run("click Tilt");
        Assert.True(GameManager.Instance.isTilt && RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.Equal(("Arrows0", "Tilt1"), (Sprite("Arrows"), Sprite("Tilt")));
        Run("click Steering");
        Assert.True(GameManager.Instance.isSteering && RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.True(asset.useSteeringWheelForSteering && !asset.useAccelerometerForSteering);
        Run("click Tilt");
        // Tilt after Steering must turn the wheel setting off in the asset, so the two steering
        // options never stay on together.
        Assert.True(asset.useAccelerometerForSteering && !asset.useSteeringWheelForSteering);
        // The pause flag is cleared first so that the toggle starts from a known state, whatever
        // an earlier test left in it.
        AudioListener.pause = false;
        Run("click Sound");
        Assert.True(GameManager.Instance.soundOff && AudioListener.pause);
        Assert.Equal("Sound1", Sprite("Sound"));
        Run("click Sound");
        Assert.False(AudioListener.pause);
        Assert.Equal("Sound0", Sprite("Sound"));
    }

    [Fact]
    public void MoreGamesOpenTheirStorePages()
    {
        Start();
        Run("wait 3.1", "click Game2");
        // The platform chooses the store: the first click runs on the default platform and the
        // second as an iPhone. The platform is then set back to Linux before the last click.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Run("click Game1");
        Application.platform = RuntimePlatform.LinuxPlayer;
        // With the panel's selectAndroid off and selectIphone on, the last click is expected to
        // give the iPhone store even on a Linux player, so the output holds three OpenURL lines in
        // click order.
        Scenes.Set(Get("MoreGames").GetComponent<MoreGames>(), ("selectAndroid", false), ("selectIphone", true));
        Run("click Game2");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.game2\n"
            + "OpenURL: https://itunes.apple.com/app/id1000000011\nOpenURL: https://itunes.apple.com/app/id1000000012\n", Output.ToString());
    }
}
