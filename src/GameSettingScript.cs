/*
 * Settings panel that picks one of three control schemes (arrows, tilt or steering) and toggles
 * sound. The choices are stored as GameManager flags, and the button sprites are swapped to match.
 * Arrows is the scheme whenever both isTilt and isSteering are false. When the active scene is
 * named "GamePlay", a new scheme is also passed to the scene's Player through Switchcontrols.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Each control sprite array holds the unselected look at index 0 and the selected look at index 1.
/// The sound array uses 0 for on and 1 for off.
/// </summary>
[System.Serializable]
public class gameSettingUI
{
    [Separator("Sound")]
    public Sprite[] soundOnOffSprite;
    public Button soundBtn;

    [Separator("Arrow")]
    public Sprite[] arrowSprite;
    public Button arrowBtn;

    [Separator("Tilt")]
    public Sprite[] tiltSprite;
    public Button tiltBtn;

    [Separator("Steering")]
    public Sprite[] steeringSprite;
    public Button steeringBtn;
}

public class GameSettingScript : MonoBehaviour
{
    [SerializeField]
    gameSettingUI gameSettingUI;

    // Use this for initialization
    void Start ()
    {
        // Start resets the time scale and redraws the buttons from the flags already stored in
        // GameManager.
        Time.timeScale = 1;
        ControlsSprite();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SteeringSelected()
    {
        Singleton<GameManager>.Instance.isSteering = true;
        Singleton<GameManager>.Instance.isTilt = false;
        if(SceneManager.GetActiveScene().name.Equals("GamePlay"))
        {
            print("Enter in game play scene");
            // FindObjectOfType returns the first Player found in the loaded scenes.
            FindObjectOfType<Player>().Switchcontrols();
        }
        SelectedButton(gameSettingUI.steeringBtn, gameSettingUI.steeringSprite[1], gameSettingUI.arrowBtn, gameSettingUI.arrowSprite[0], gameSettingUI.tiltBtn, gameSettingUI.tiltSprite[0]);
    }

    public void ArrowSelected()
    {
        Singleton<GameManager>.Instance.isTilt = false;
        Singleton<GameManager>.Instance.isSteering = false;
        if (SceneManager.GetActiveScene().name.Equals("GamePlay"))
        {
            print("Enter in game play scene");
            FindObjectOfType<Player>().Switchcontrols();
        }
        SelectedButton(gameSettingUI.arrowBtn, gameSettingUI.arrowSprite[1], gameSettingUI.steeringBtn, gameSettingUI.steeringSprite[0], gameSettingUI.tiltBtn, gameSettingUI.tiltSprite[0]);
    }

    public void TiltSelected()
    {
        Singleton<GameManager>.Instance.isTilt = true;
        Singleton<GameManager>.Instance.isSteering = false;
        if (SceneManager.GetActiveScene().name.Equals("GamePlay"))
        {
            print("Enter in game play scene");
            FindObjectOfType<Player>().Switchcontrols();
        }
        SelectedButton(gameSettingUI.tiltBtn, gameSettingUI.tiltSprite[1], gameSettingUI.steeringBtn, gameSettingUI.steeringSprite[0], gameSettingUI.arrowBtn, gameSettingUI.arrowSprite[0]);
    }

    /// <summary>
    /// This flips soundOff, shows the matching sprite, and then applies the new state to global
    /// audio.
    /// </summary>
    public void SoundOnOffMethod()
    {
        if(Singleton<GameManager>.Instance.soundOff)
        {
            Singleton<GameManager>.Instance.soundOff = false;
            ChangeSprite(gameSettingUI.soundBtn, gameSettingUI.soundOnOffSprite[0]);
        }
        else
        {
            ChangeSprite(gameSettingUI.soundBtn, gameSettingUI.soundOnOffSprite[1]);
            Singleton<GameManager>.Instance.soundOff = true;
        }
        GameSoundState();
    }
    
    void ChangeSprite (Button currentButton, Sprite spriteToChange)
    {
        currentButton.GetComponent<Image>().sprite = spriteToChange;
    }

    void SelectedButton(Button selectedButton, Sprite selectedSprite, Button unselectButton1, Sprite unselectedSprite1, Button unselectButton2, Sprite unselectedSprite2)
    {
        ChangeSprite(selectedButton, selectedSprite);
        ChangeSprite(unselectButton1, unselectedSprite1);
        ChangeSprite(unselectButton2, unselectedSprite2);
    }

    /// <summary>
    /// This is public and static. It maps soundOff to AudioListener.pause, which pauses or resumes
    /// all audio. GameController.Start and ResumeGame set that pause to false on their own.
    /// </summary>
    public static void GameSoundState ()
    {
        if (Singleton<GameManager>.Instance.soundOff)
        {
            AudioListener.pause = true;
        } else
        {
            AudioListener.pause = false;
        }
    }

    /// <summary>
    /// All three buttons are reset to unselected first, and then one is marked. Tilt wins over
    /// steering if both flags are set.
    /// </summary>
    void ControlsSprite()
    {
        ChangeSprite(gameSettingUI.arrowBtn, gameSettingUI.arrowSprite[0]);
        ChangeSprite(gameSettingUI.steeringBtn, gameSettingUI.steeringSprite[0]);
        ChangeSprite(gameSettingUI.tiltBtn, gameSettingUI.tiltSprite[0]);

        if (Singleton<GameManager>.Instance.isTilt)
        {
            ChangeSprite(gameSettingUI.tiltBtn, gameSettingUI.tiltSprite[1]);
        }
        else if(Singleton<GameManager>.Instance.isSteering)
        {
            ChangeSprite(gameSettingUI.steeringBtn, gameSettingUI.steeringSprite[1]);
        } else
        {
            ChangeSprite(gameSettingUI.arrowBtn, gameSettingUI.arrowSprite[1]);
        }
    }
}
