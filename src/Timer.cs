/*
 * Standalone countdown that starts at 100 seconds and ticks once per second after a 2 s delay. It
 * ticks only while unpaused, while the game state is gameplay and while GameManager.Objective is
 * above zero. At zero it sets a time-up fail reason and calls GameLoose.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

    [Header("Timer Text")]
    [SerializeField]
    private Text timerText;

    GAMESTATE gameSate;

    [HideInInspector]
    public bool isTimerPause;
    int minutes;
    int seconds;
    float levelTimer = 100f;

    void Awake()
    {
        isTimerPause = false;
        Time.timeScale = 1f;
    }

    void OnEnable()
    {
    }
    void OnDisable()
    {
    }

    // Use this for initialization
    void Start () {

        InvokeRepeating("TimeCounter", 2f, 1f);
    }
      
    // Update is called once per frame
    void Update () {
       
    }

    void TimeCounter()
    {
        gameSate = Singleton<GameManager>.Instance.gamestate;
        if (!isTimerPause)
        {
            if (levelTimer > 0 && gameSate == GAMESTATE.GAMEPLAYSTART_STATE && Singleton<GameManager>.Instance.Objective > 0)
            {
                levelTimer--;
                // For example, levelTimer 75 gives minutes 1 and seconds 15, shown as "01:15".
                minutes = (int)levelTimer / 60;
                seconds = (int)levelTimer % 60;
                timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else if (levelTimer == 0 && gameSate == GAMESTATE.GAMEPLAYSTART_STATE && Singleton<GameManager>.Instance.Objective > 0)
            {
                Singleton<GameManager>.Instance.gameFailReason = "your time is up";
                Singleton<GameManager>.Instance.gameStatus = "asdas";
                Singleton<GameManager>.Instance.GameLoose(0);
            }
        }
    }

    public float LevelTimer
    {
        get
        {
            return levelTimer;
        }
        set
        {
            levelTimer = value;
        }
    }
}
