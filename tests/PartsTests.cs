/*
 * Unit checks of single components placed on bare GameObjects after Fresh. Time is driven by
 * Engine.Step, one frame at a time, and Engine.Run, a number of seconds, rather than through
 * scenes. The exceptions are the tests that register scene builders with Engine.AddScene.
 * Scenes.Set assigns serialized fields before the first Step, so each component's Start already
 * sees them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

public class PartsTests
{
    /// <summary>
    /// Keeper is an empty subclass used to test how SingltonTemp keeps one instance across scene
    /// loads.
    /// </summary>
    public class Keeper : SingltonTemp<Keeper> { }

    /// <summary>
    /// Make creates a GameObject with the given name and adds one component of type T to it.
    /// </summary>
    static T Make<T>(string name = "Item") where T : Component, new() => new GameObject(name).AddComponent<T>();

    [Fact]
    public void CameraShakeShakesWhileItLastsThenPutsItBack()
    {
        Fresh();
        // While the 0.5 seconds last, the offset from (1, 2, 3) stays within 0.7. After 0.6
        // seconds the exact start position is restored and shakeDuration has counted down to 0.
        CameraShake shake = Make<CameraShake>();
        shake.transform.localPosition = new Vector3(1, 2, 3);
        shake.shakeDuration = 0.5f;
        Engine.Step();
        Engine.Step();
        Assert.NotEqual(new Vector3(1, 2, 3), shake.transform.localPosition);
        Assert.InRange((shake.transform.localPosition - new Vector3(1, 2, 3)).magnitude, 0f, 0.7f);
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(1, 2, 3), shake.transform.localPosition);
        Assert.Equal(0f, shake.shakeDuration);
    }

    [Fact]
    public void DoorSlidesOpenAndClosedAlongLocalZ()
    {
        Fresh();
        // The door moves from Z 0 to 3. It is near 1.5 after one second and exactly at 3 after 2.1
        // seconds, so a move takes about two seconds. Closing brings it back to 0 in the same
        // time.
        DoorOpenByLeanTween door = Scenes.Set(Make<DoorOpenByLeanTween>(), ("ZAxisStartVal", 0f), ("ZAxisEndVal", 3f));
        Engine.Step();
        door.DoorOpen();
        Engine.Run(1f);
        Assert.Equal(1.5f, door.transform.localPosition.z, 1);
        Engine.Run(1.1f);
        Assert.Equal(3f, door.transform.localPosition.z);
        door.DoorClose();
        Engine.Run(2.1f);
        Assert.Equal(0f, door.transform.localPosition.z);
    }

    [Fact]
    public void MessagesHideThemselves()
    {
        Fresh();
        // The Note hides itself after its 1-second timeToHide: it is still active at 0.9 seconds
        // and inactive by 1.6.
        HideObject hide = Scenes.Set(Make<HideObject>("Note"), ("timeToHide", 1f));
        LeanTweenMove move = Make<LeanTweenMove>("Alert");
        move.gameObject.AddComponent<Image>();
        // At 1.6 seconds the Alert is part-faded to alpha 0.7 and between y 100 and 300 on its way
        // to 300. By 2.7 seconds it is inactive and reset to (XAxisVal, 0).
        move.YAxisEndVal = 300;
        move.XAxisVal = 5;
        Engine.Run(0.9f);
        Assert.True(hide.gameObject.activeSelf);
        Engine.Run(0.7f);
        Assert.False(hide.gameObject.activeSelf);
        Assert.Equal(0.7f, move.GetComponent<Image>().color.a, 2);
        Assert.InRange(move.GetComponent<RectTransform>().anchoredPosition.y, 100f, 300f);
        Engine.Run(1.1f);
        Assert.False(move.gameObject.activeSelf);
        Assert.Equal(new Vector2(5, 0), move.GetComponent<RectTransform>().anchoredPosition);
    }

    [Fact]
    public void WheelSpinsBySpeedAndPedalDirection()
    {
        Fresh();
        WheelRotation wheel = Make<WheelRotation>();
        wheel.rccCarControllerV3 = Make<RCC_CarControllerV3>("Car");
        wheel.rccCarControllerV3.speed = 9;
        MobileButton pedal = Make<MobileButton>("Gas");
        // At speed 9, a second with the gas pressed leaves the wheel's forward pointing down. A
        // second of braking brings it back to world forward.
        pedal.ClickOnGasButton();
        Engine.Run(1f);
        Assert.Equal(Vector3.down, wheel.transform.forward);
        pedal.ClickOnBrakeButton();
        Engine.Run(1f);
        Assert.Equal(Vector3.forward, wheel.transform.forward);
    }

    [Fact]
    public void PersonWalksToItsTargetFacingIt()
    {
        Fresh();
        Transform target = new GameObject("Target").transform;
        target.position = new Vector3(10, 0, 0);
        // At speed 2 for one second the person covers about 2 units toward the target at x = 10,
        // faces +X and fires the Walk trigger.
        Person person = Scenes.Set(Make<Person>("Person"), ("targetPosition", target), ("speed", 2f));
        person.gameObject.AddComponent<Animator>();
        Engine.Step();
        person.IsWalk = true;
        Engine.Run(1f);
        Assert.Equal(2f, person.transform.position.x, 1);
        Assert.Equal(Vector3.right, person.transform.forward);
        Assert.Equal("Walk", person.GetComponent<Animator>().lastTrigger);
    }

    [Fact]
    public void ColourComesFromTheThreeSliders()
    {
        Fresh();
        ColorPickerBySliders picker = Make<ColorPickerBySliders>();
        (picker.redSlider, picker.greenSlider, picker.blueSlider) = (Make<Slider>(), Make<Slider>(), Make<Slider>());
        (picker.redSlider.value, picker.greenSlider.value, picker.blueSlider.value) = (0.2f, 0.4f, 0.6f);
        Engine.Step();
        // One Step copies the slider values into r, g and b, and alpha is 1.
        Assert.Equal((0.2f, 0.4f, 0.6f, 1f), (picker.color.r, picker.color.g, picker.color.b, picker.color.a));
    }

    [Fact]
    public void KeptObjectsSurviveSceneLoadsOnce()
    {
        Fresh();
        // Both scenes build an Environment and a Keeper. After B loads, only the objects kept from
        // A remain. Fresh clears enviornmentCreated, so the first copy is always the one kept.
        Engine.AddScene("A", () => { Make<DontDestroy>("Environment"); Make<Keeper>("Keeper"); });
        Engine.AddScene("B", () => { Make<DontDestroy>("Environment"); Make<Keeper>("Keeper"); });
        UnityEngine.SceneManagement.SceneManager.LoadScene("A");
        Engine.Step();
        GameObject environment = Get("Environment");
        Keeper keeper = Keeper.Instance;
        UnityEngine.SceneManagement.SceneManager.LoadScene("B");
        Engine.Step();
        Engine.Step();
        Assert.Single(Engine.ActiveObjects, g => g.name == "Environment");
        Assert.Same(environment, Get("Environment"));
        Assert.Single(Engine.ActiveObjects, g => g.name == "Keeper");
        Assert.Same(keeper, Keeper.Instance);
        Assert.Same(GameManager.Instance, Singleton<GameManager>.Instance);
    }

    [Fact]
    public void SplinesOfOtherLevelsAreDestroyed()
    {
        Fresh();
        // With currentLevel set to 2, only Spline2 survives. The other splines are destroyed
        // within 0.6 seconds.
        GameManager.Instance.currentLevel = 2;
        GameObject[] splines = { new GameObject("Spline1"), new GameObject("Spline2"), new GameObject("Spline3") };
        Scenes.Set(Make<SplineLevelManager>(), ("splineArray", splines));
        Engine.Run(0.6f);
        Assert.True(splines[0] == null && splines[1] != null && splines[2] == null);
    }

    [Fact]
    public void SceneReloadsOnRAndThroughTheSceneManager()
    {
        Fresh();
        int loads = 0;
        // The builder counts loads. The R key and GFW_SceneManager.LoadCurrentScene each reload
        // the scene once more.
        Engine.AddScene("Level", () => { loads++; Make<RCC_ResetScene>(); });
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level");
        Engine.Step();
        Run("key R");
        Assert.Equal(2, loads);
        GFW_SceneManager.Instance.LoadCurrentScene();
        Engine.Step();
        Assert.Equal(3, loads);
    }

    [Fact]
    public void SavedFlagsReadBackWithADefault()
    {
        Fresh();
        // GetBool returns the given default while the key is missing, and a stored value overrides
        // it.
        Assert.True(PlayerPrefsBool.GetBool("music", true));
        PlayerPrefsBool.SetBool("music", false);
        Assert.False(PlayerPrefsBool.GetBool("music", true));
        PlayerPrefsBool.SetBool("music", true);
        Assert.True(PlayerPrefsBool.GetBool("music"));
        // A Step of InAppLock does not write the first-time key.
        Make<InAppLock>();
        Engine.Step();
        Assert.False(PlayerPrefs.HasKey(AppConstants.IS_FIRST_TIME));
    }

    [Fact]
    public void GameManagerAnswersStateQueries()
    {
        // CheckNetworkConnection follows Application.internetReachability. GetCurrentScene with no
        // argument returns the scene name, and with an argument compares against it.
        Open("MainMenu");
        GameManager manager = GameManager.Instance;
        Assert.True(manager.CheckNetworkConnection());
        Application.internetReachability = NetworkReachability.NotReachable;
        Assert.False(manager.CheckNetworkConnection());
        Assert.Equal("MainMenu", manager.GetCurrentScene());
        Assert.True(manager.GetCurrentScene("MainMenu"));
        Assert.False(manager.GetCurrentScene("GamePlay"));
        manager.currentLevel = 4;
        Assert.Equal(4, manager.getCurrentLevel());
    }
}
