/*
 * Runs one gameplay round on top of the shared GameManager singleton. Awake marks the game state
 * and clears the last round's result fields. Start then loads saved progress once per run, keeps
 * only the current level's objects, places the chosen player and reveals the first objective.
 * Objectives are revealed one by one through finishCount, and the public LevelCheck method
 * re-reads GameManager's objective count and status. When objectives hit zero or the status is
 * "Loose", LevelCheck stops audio and timers and ShowDialog opens the win or fail dialog. In
 * carrier mode a once-per-second countdown from the level's time settings runs, and the time left
 * sets the reward stars.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{                                                                                       // class for game controller which handle everything in the game

    /// <summary>
    /// Both scene fields are turned into scene names with ToString for SceneManager.LoadScene, so
    /// each enum member name must match a scene name in the build.
    /// </summary>
    [Separator("Scene")]
    public GameScenes nextScene;
    public GameScenes previousScene;

    /// <summary>
    /// Start turns both objects on only in carrier mode, and the fuel bar only when isFuelEnable is
    /// set. In any other mode both are hidden.
    /// </summary>
    [SerializeField]
    private GameObject gameLevels;
    [SerializeField]
    private GameObject fuelBarObject;

    /// <summary>
    /// SpawnPlayers uses GameManager.currentPlayer as the index here. Only that entry's
    /// playerObject is moved and activated.
    /// </summary>
    [Separator("Player's List")]
    public PlayerList[] players;                                                        // arraylist for all players

    [Separator("Dialogs")]
    public Dialogs dialogs;                                                             // class for all dialogs

    [Separator("Sounds")]
    public Sounds sounds;                                                               // class for all sounds

    /// <summary>
    /// playableLevels is compared with currentLevel to choose between the game-complete and
    /// level-complete screens, and to decide whether NextLevel loads anything. levelDetail is
    /// indexed with currentLevel - 1, so level numbers are 1-based and must lie between 1 and
    /// levelDetail.Length.
    /// </summary>
    [Separator("Level's Detail")]
    [Tooltip("How many \"Levels\" you want to be playable")]
    public int playableLevels;                                                          // total level count in game
    public LevelDetail[] levelDetail;                                                   // each level detail

    [Separator("Dialog Time Delay")]
    [Tooltip ("After how much time dialog box should appear?")]
    public float levelWinTime;                                                          // defined level complete time delay
    [Tooltip("After how much time dialog box should appear?")]
    public float levelFailTime;                                                         // defined level fail time delay

    /// <summary>
    /// Stays null until SpawnPlayers succeeds. DisableBackgroundLoops and the free-mode branch of
    /// Start both call into it.
    /// </summary>
    GameObject mainPlayer;                                                              // gameobject which is return by playerList's playerobject which is activated 
 
    int minutes;
    int seconds;
    int currentLevel;                                                                   // current level in which player is playing
    /// <summary>
    /// Index of the next objective to reveal. ShowObjectiveInstruction raises it after a reveal, so
    /// finishCount - 1 is the objective now shown.
    /// </summary>
    int finishCount;                                                                    // count active finishpoint which set's the active finishpoint

    string levelInstuction = string.Empty;                                              // string for level Instructions

    [Separator("Only For Debugging")]
    public GameDebugging gameDebugging;

    string timer;                                                                       // time string to display in timer ui  
    /// <summary>
    /// Both values are in seconds. currentTime counts down in Timer, and TimePercentage divides it
    /// by totalTime to grade the win.
    /// </summary>
    float totalTime;
    float currentTime;
    
    [Separator("Level CompletionStars")]
    [SerializeField]
    GameObject[] levelCompletionStars;
    int starsCount;
    int starIndex;
    WaitForSeconds starsWait = new WaitForSeconds(0.1f);
    WaitForSeconds startWait = new WaitForSeconds(1f);
    float timePercent;
    /// <summary>
    /// This is static, so its value is shared and survives scene loads. Start sets it again on
    /// every load.
    /// </summary>
    public static bool isTimerPaused;

    [Separator("bool variables")]
    [SerializeField]
    bool showGameOverReson;
    [SerializeField]
    bool isCarrier;
    [SerializeField]
    bool isUseReward;
    [SerializeField]
    bool isFuelEnable;

    /// <summary>
    /// The order here matters. The round's values are read from GameManager first, and then its
    /// status, fail reason and fuel flag are cleared. This stops the previous round's "Loose"
    /// status from reaching this round's LevelCheck.
    /// </summary>
    private void Awake()
    {                                                                                   // awake is called when any gameobject is initializes

        Singleton<GameManager> .Instance .gamestate = GAMESTATE.GAMEPLAYSTART_STATE;    // setting the current game state 

        InitializeVariables();                                                          // initializing all variables

        ResetVariables();                                                               // resetting  

        // sessionStatus is set to true only by LevelSelectionScript.SelectLevelOnClick. So this
        // override applies when the scene runs in the editor without going through level
        // selection.
        if(!Singleton<GameManager>.Instance.sessionStatus && Application.isEditor && isCarrier)
        {
            Singleton<GameManager>.Instance.gameMode = MODE.carrierMode;
        }

    }
 
    // Use this for initialization
    void Start()
    {
        // A scene reload can start from a paused state, because PauseGame and starOnLevelComplete
        // leave timeScale near zero. Both the time scale and the audio pause are reset here.
        Time.timeScale = 1;
        AudioListener.pause = false;
        LevelAndPlayerDecision();                                                       // determines which level and which player to be used

        // GameManager.initialized is shared with LevelSelectionScript, so
        // GameDataHelper.LoadProgress runs once even though both scenes check it.
        if (!Singleton<GameManager>.Instance.initialized)
        {                                                                               // if game controller havent been initialized
            InitGame();
        }
        
        // InitLevel must come before the mode branch, because the free-mode branch activates
        // mainPlayer, which SpawnPlayers assigns.
        InitLevel();                                                                    // level initialization

        if(Singleton<GameManager>.Instance.gameMode == MODE.carrierMode)
        {
            gameLevels.SetActive(true);
            if (isFuelEnable)
            {
                fuelBarObject.SetActive(true);
            } else
            {
                fuelBarObject.SetActive(false);
            }
            isTimerPaused = false;
            dialogs.coinsText.text = GameSaveData.Instance.Stars.ToString();
            // InvokeTime schedules the first Timer tick 0.5 s later, so totalTime and currentTime
            // are set before it runs. For example, 2 minutes and 30 seconds gives 150.
            InvokeTime();
            totalTime = (levelDetail[currentLevel - 1].levelTimeSettings.minutes * 60) + levelDetail[currentLevel - 1].levelTimeSettings.seconds;
            currentTime = totalTime;
        } else
        {
            // Free mode starts no Timer invoke and shows "FREE", so the level has no time limit.
            isTimerPaused = true;
            fuelBarObject.SetActive(false);
            gameLevels.SetActive(false);
            dialogs.timerText.text = "FREE";
            mainPlayer.SetActive(true);
        }

        AdsManager.LogLevelStart(Singleton<GameManager>.Instance.currentLevel);

    }

    private void Update()
    {
       
    }

    void InvokeTime()
    {                                                                                    // start game timer

        // The method is found by its string name here and in the CancelInvoke calls, so renaming
        // Timer would silently stop the countdown.
        InvokeRepeating("Timer", 0.5f, 1f);                                              // gameplay timer start
    }

    /// <summary>
    /// Each tick subtracts before displaying. Starting at 150, the first text is 2:29. The tick
    /// that takes currentTime from 1 to 0 shows 0:00, and the next tick stops the invoke and offers
    /// the video dialog.
    /// </summary>
    void Timer()
    {                                                                                    // gameplay time 
        if (!levelDetail[currentLevel - 1].levelTimeSettings.timePaused && !isTimerPaused)
        {
            if (currentTime > 0)
            {
                currentTime-= 1;
                // These locals hide the fields of the same name. For example, currentTime 75 gives
                // minutes 1 and seconds 15, shown as "1:15".
                int minutes = Mathf.FloorToInt(currentTime / 60F);
                int seconds = Mathf.FloorToInt(currentTime - minutes * 60);
                string textTime = string.Format("{0:0}:{1:00}", minutes, seconds);
                dialogs.timerText.text = textTime;
            } else
            {
                CancelInvoke("Timer");
                isTimerPaused = true;
                // Any status other than "Loose" sends LevelCheck down its non-loss branch.
                Singleton<GameManager>.Instance.gameStatus = "asda";
                dialogs.watchVideoDialog.SetActive(true);
            }
        }
        else
        {
        }
    }

    void InitializeVariables()
    {                                                                                   // initializing all variables
        mainPlayer = null;                                                              
        // This is a chained assignment that sets minutes, seconds and finishCount to 0.
        minutes = seconds = 
        finishCount = 0;
        currentLevel = Singleton<GameManager>.Instance.currentLevel;                    // GameManager starts at level 1 when no session chose one
        timer = string.Empty;
        starsCount = 0;
    }

    void ResetVariables()
    {                                                                                   // reset variables
        Singleton<GameManager>.Instance.gameStatus = null;                              // default value   
        Singleton<GameManager>.Instance.gameFailReason = null;
        Singleton<GameManager>.Instance.fuelOutIndication = false;
    }

    void PlayerDecision()
    {
    }

    /// <summary>
    /// This reads the same GameManager field as InitializeVariables. currentLevel only changes here
    /// if GameManager.currentLevel changed between Awake and Start.
    /// </summary>
    void LevelAndPlayerDecision()
    {
        if (Singleton<GameManager>.Instance.sessionStatus)
        {
            currentLevel = Singleton<GameManager>.Instance.currentLevel;
        }

    }
        
    void InitGame()
    {
        GameDataHelper.LoadProgress();                                                  // loading saved data if player saved it before playing or not exists

        Singleton<GameManager>.Instance.initialized = true;                             // initialization
    }

    /// <summary>
    /// The order is fixed. Finish points are hidden first, then the player is placed at the current
    /// level's spawn point. Next the other levels are destroyed, and last the objective at
    /// finishCount 0 is revealed.
    /// </summary>
    void InitLevel()
    {
        SoundsCheck();                                                                  // checking whether sound gameobjects are assigned or not in inspector
        InitLevelObjectives();                                                          // setting up level objective and setting all finishpoints off
        SpawnPlayers();                                                                 // spawning player
        ActivateLevel();                                                                // activating level
        ActivateFinishPoint();                                                          // activating finishpoint
    }

    void InitLevelObjectives()
    {                                                                                   // disbling all the finishpoints at once
        
            // With zero objectives, ActivateLevel sets GameManager.objectives to 0 and
            // ActivateFinishPoint reveals nothing. The first LevelCheck call therefore counts as a
            // win.
            if (levelDetail[currentLevel - 1].levelObjectives.Length > 0)
            {                                                                           // if some points are assigned in the inspector
                for (int t = 0; t < levelDetail[currentLevel - 1].levelObjectives.Length; t++)
                {                                                                       // taking all the stars out of the level
                    if (levelDetail[currentLevel - 1].levelObjectives[t].finishPoint != null)
                    {                                                                   // chechking if finishpoints are not null

                        levelDetail[currentLevel - 1].levelObjectives[t].finishPoint.SetActive(false);
                                                                                        // deactive all finish points initially
                    }
                }
            }
            else
            {                                                                           // if there were no finishpoints assigned
                Debug.LogError("No Level Objectives have been defined in the inspector !");
            }
    }

    void SpawnPlayers()
    {
        int playerindex = Singleton<GameManager>.Instance.currentPlayer;
        // An index equal to or above players.Length only logs an error, leaving mainPlayer null.
        if (players.Length > 0 && playerindex < players.Length)
        {
            SetPlayerPosition(players[playerindex].playerObject, levelDetail[currentLevel - 1].primaryPlayer.spawnPoint);
                                                                                        // set player position
            mainPlayer = players[playerindex].playerObject;
            mainPlayer.SetActive(true);
        } else
        {
            Debug.LogError("Player->" + playerindex + " has not been assigned in the inspector !");
        }
    }

    void SetPlayerPosition(GameObject playerObject, Transform spawnPoint)
    {                                                                                   // set player object position
        playerObject.transform.position = spawnPoint.position;
        playerObject.transform.rotation = spawnPoint.rotation;
    }

    void ActivatePlayer(GameObject playerObject)
    {
    }

    void DeActivatePlayer(GameObject playerObject)
    {
    }

    /// <summary>
    /// Only the current level survives. For example, with 3 levels and currentLevel 2, index 1 is
    /// activated while levels 0 and 2 and their spawn points' parent objects are destroyed. The
    /// objective count stored in GameManager is the value LevelCheck waits to see reach zero.
    /// </summary>
    void ActivateLevel()
    {                                                                                   // activating current level and destroying the other ones
        for (int i = 0; i < levelDetail.Length; i++)
        {
            if (i == (currentLevel - 1))
            {
                levelDetail[i].levelObject.SetActive(true);                             // activate current level
            }
            else
            {
                Destroy(levelDetail[i].primaryPlayer.spawnPoint.transform.parent.gameObject);
                Destroy(levelDetail[i].levelObject);                                    // destroy other levels
            }
        }

        Singleton<GameManager>.Instance.objectives = levelDetail[currentLevel - 1].levelObjectives.Length;
        gameDebugging.objectivesLeft = Singleton<GameManager>.Instance.objectives;

        // This is a debug-only copy of the level time in seconds, computed the same way as
        // totalTime in Start.
        gameDebugging.levelTime = (levelDetail[currentLevel - 1].levelTimeSettings.minutes * 60) + levelDetail[currentLevel - 1].levelTimeSettings.seconds;

    }

    void SoundsCheck()
    {                                                                                   // checking whether all sound gameobjects are assigned or not in the inspector
        // The log appears only when all three sounds are unassigned, not when just one is.
        if (sounds.countDown == null && sounds.levelComplete == null && sounds.levelFail == null)
        {
            Debug.Log("Sounds are not assigned in inspector");
        }

    }

    /// <summary>
    /// The previous objective is hidden first, if it is flagged with hidePreviousObjective, and
    /// then the objective at finishCount is shown. For example, with 3 objectives: InitLevel shows
    /// 0 (finishCount becomes 1), the first LevelCheck shows 1 (2) and the second shows 2 (3).
    /// Later calls reveal nothing because finishCount equals the length.
    /// </summary>
    void ActivateFinishPoint()
    {                                                                                   // activating finishpoint

        if (finishCount > 0 && levelDetail[currentLevel - 1].levelObjectives[finishCount - 1].hidePreviousObjective)
        {                                                                               // check whether previous objective is hidden or not            
            DeActivateFinishPoint();                                                    // making previous objective deactive
        }

        if (finishCount < levelDetail[currentLevel - 1].levelObjectives.Length)
        {                                                                               // if finishPoint array is greater than finishcount
            if (levelDetail[currentLevel - 1].levelObjectives[finishCount].finishPoint != null)
            {                                                                           // if finishpoint is not null
                levelDetail[currentLevel - 1].levelObjectives[finishCount].finishPoint.SetActive(true);
                                                                                        // set active finishpoint on
            }

            ShowObjectiveInstruction();                                                 // show each objective instruction in the level
        }

    }

    void DeActivateFinishPoint()
    {                                                                                   // deactivating finishpoint
        if (finishCount <= levelDetail[currentLevel - 1].levelObjectives.Length && levelDetail[currentLevel - 1].levelObjectives[finishCount - 1].finishPoint != null)
        {
            levelDetail[currentLevel - 1].levelObjectives[finishCount - 1].finishPoint.SetActive(false);
        }
    }

    /// <summary>
    /// The panel slides to y 0 and the text is typed out by ObjectiveInstructionAnim. finishCount
    /// rises only when the instruction is not empty. An objective with an empty instruction keeps
    /// its index, so the next call reveals it again.
    /// </summary>
    void ShowObjectiveInstruction()
    {                                                                                   // showing instruction before each level objective
        
        if(dialogs.instructionOnLevelStart)
        {
            // This moves the instruction panel's parent RectTransform to y 0 over 1 s after a 0.6
            // s delay. ObjectiveInstructionAnim later moves it back to y -250.
            LeanTween.moveY(dialogs.instructionText.transform.parent.gameObject.GetComponent<RectTransform>(), 0f, 1).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f);
            levelInstuction = string.Empty;
            levelInstuction = levelDetail[currentLevel - 1].levelObjectives[finishCount].objectiveInstruction;
            StartCoroutine(ObjectiveInstructionAnim(levelInstuction, dialogs.instructionText));        
        }
      
        if (levelDetail[currentLevel - 1].levelObjectives[finishCount].objectiveInstruction.Length < 1)
        {                                                                               // if instruction text is empty
            Debug.LogError("No Instruction Text have been assigned in the inspector !");// print error
        }
        else
        {
            finishCount++;                                                              // increment final finish point
        }

    }

    /// <summary>
    /// Every call that is not a loss advances the objective sequence by one through
    /// ActivateFinishPoint, even the call that finds objectives at zero. The loss branch runs only
    /// when gameStatus equals "Loose".
    /// </summary>
    public void LevelCheck(int reasonIndex = 0)
    {
        gameDebugging.objectivesLeft = Singleton<GameManager>.Instance.objectives;

        if (Singleton<GameManager>.Instance.gameStatus != "Loose")
        {
            ActivateFinishPoint();                                                      // activate instruction and obectives

            if (Singleton<GameManager>.Instance.objectives == 0)
            {
                Singleton<GameManager>.Instance.gameWin = true;
                DisableBackgroundLoops();
                sounds.levelComplete.SetActive(true);
                StartCoroutine(ShowDialog());                                           // showing dialog box

            }
        }
        else
        {
            DisableBackgroundLoops();
            print ("Enter in Game Over");
            sounds.levelFail.SetActive(true);
            StartCoroutine(ShowDialog());                                               // showing dialog box
        }
    }

    void DisableBackgroundLoops()
    {
        // The player's sound is muted through its Player component before the background loop
        // objects are turned off.
        mainPlayer.GetComponent<Player>().MuteSound();

        for (int i = 0; i < sounds.backgroundLoops.Length; i++)
        {                                                                               // deactivate sound background loops
            sounds.backgroundLoops[i].SetActive(false);
        }
    }

    IEnumerator ShowDialog()
    {                                                                                   // dialog box instantiater
        // With no argument, CancelInvoke stops every invoke on this component, the Timer countdown
        // included.
        CancelInvoke();                                                                 // time stop
        levelDetail[currentLevel - 1].levelTimeSettings.timePaused = true;              // pause level time

        if (sounds.countDown.activeInHierarchy)
        {
            Debug.LogError("count down timer still running");
        }
        isTimerPaused = true;
        // The shared fuel flag is cleared so fuel stops running while a dialog is up.
        FuelBar.isFuelRunning = false;
        if (Singleton<GameManager>.Instance.gameStatus == "Loose")
        {                                                                               // loose condition
            yield return new WaitForSeconds(levelFailTime);
            if (showGameOverReson)
            {
                dialogs.reasonObject.SetActive(true);
                dialogs.levelFailReasonText.text = Singleton<GameManager>.Instance.gameFailReason;
            }
            dialogs.levelFail.SetActive(true);
            AdsManager.UnityAds();
        }
        else
        {                                                                               // win condition
            // The unlock is saved before the win delay, so leaving the scene during the wait still
            // keeps the progress.
            SaveLevel();
            yield return new WaitForSeconds(levelWinTime);
            // A starIndex of 3 selects the game-complete star block and 0 the level-complete
            // block.
            if (currentLevel == playableLevels)
            {                                                                           // if all levels are completed
                starIndex = 3;
                dialogs.gameComplete.SetActive(true);                                   // show game complete screen
            }
            else
            {
                starIndex = 0;
                dialogs.levelComplete.SetActive(true);                                  // show level complete screen
            }
            AdsManager.ChartBoostAds();
            if (isUseReward)
            {
                StartCoroutine(starOnLevelComplete());
            }
        }
        yield return new WaitForSeconds(2f);
    }

    /// <summary>
    /// The coroutine waits 0.8 s, then adds one character every 0.1 s, waits another 0.8 s and
    /// slides the panel out. For example, a 10-character instruction gives 2.6 s before the
    /// slide-out, which then waits 0.6 s and lasts 2 s. It runs on scaled time, so a pause slows it
    /// too.
    /// </summary>
    IEnumerator ObjectiveInstructionAnim( string text,  Text textUI)
    {
        yield return new WaitForSeconds(0.8f);
            textUI.text = string.Empty;
            char[] charArray = text.ToCharArray();

            foreach (char currentChar in charArray)
            {
                yield return new WaitForSeconds(0.1f);
                textUI.text += currentChar.ToString();                                  // slowly adding each character in text
            }

        yield return new WaitForSeconds(0.8f);
        LeanTween.moveY(dialogs.instructionText.transform.parent.gameObject.GetComponent<RectTransform>(), -250, 2).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f);
    }

    /// <summary>
    /// Stars are graded on the percentage of time left: 50 or more gives three, 30 or more gives
    /// two, 10 or more gives one, and below 10 gives none. For example, 60 of 150 seconds left is
    /// 40 %, which gives two stars. The stars are added to GameSaveData and saved, and then the
    /// time scale drops to 0.001 to freeze play behind the dialog.
    /// </summary>
    IEnumerator starOnLevelComplete()
    {
        if (TimePercentage() >= 50)
        {
            starsCount = 3;
            levelCompletionStars[starIndex].SetActive(true);
            yield return starsWait;
            starIndex += 1;
            levelCompletionStars[starIndex].SetActive(true);
            yield return starsWait;
            starIndex += 1;
            levelCompletionStars[starIndex].SetActive(true);
            yield return starsWait;
        }
        else if (TimePercentage() >= 30)
        {
            starsCount = 2;
            levelCompletionStars[starIndex].SetActive(true);
            yield return starsWait;
            starIndex += 1;
            levelCompletionStars[starIndex].SetActive(true);
            yield return starsWait;
        }
        else if (TimePercentage() >= 10)
        {
            starsCount = 1;
            levelCompletionStars[starIndex].SetActive(true);
            yield return starsWait;
        }

        GameSaveData.Instance.Stars += starsCount;
        GameDataHelper.SaveProgress();
        yield return starsWait;
        Time.timeScale = 0.001f;
    }

    /// <summary>
    /// The result is rounded to one decimal place. For example, 50 of 150 gives 33.333, which
    /// becomes 33.3.
    /// </summary>
    private float TimePercentage()
    {
        timePercent = (currentTime / totalTime) * 100;
        timePercent = (float)Math.Round(timePercent, 1);
        return timePercent;
    }

    /// <summary>
    /// This adds 60 seconds and resets totalTime to the new currentTime, so later grading uses the
    /// extended time. For example, extending from 0 and winning at once gives 60/60, which is 100
    /// %. The Timer invoke is started again because it cancelled itself at zero.
    /// </summary>
    public void AddTime()
    {
        currentTime += 60;
        totalTime = currentTime;
        isTimerPaused = false;
        dialogs.watchVideoDialog.SetActive(false);
        InvokeTime();
    }

    public void NoVideoIsAvailable()
    {
        dialogs.noVideoIsAvailableDialog.SetActive(true);
    }

    void SaveLevel()
    {
        // unlockLevel grows only when the highest unlocked level is beaten. With unlockLevel 3,
        // winning level 3 makes it 4, while winning level 2 leaves it at 3.
        if (currentLevel == GameSaveData.Instance.unlockLevel)
        {
            GameSaveData.Instance.unlockLevel++;
            GameDataHelper.SaveProgress();
        }
    }

    public void PauseGame()
    {                                                                                   // pause function
        dialogs.gamePause.SetActive(true);
        AudioListener.pause = true;
        isTimerPaused = true;
        AdsManager.ShowAdmobInterstitialMethod();
        // Time runs at a tiny scale rather than zero. ResumeGame restores it to 1 and unpauses
        // audio.
        Time.timeScale = .0001f;
    }

    public void ResumeGame()
    {                                                                                   // unpause function
        dialogs.gamePause.SetActive(false);
        Time.timeScale = 1;
        isTimerPaused = false;
        AudioListener.pause = false;
    }

    public void RetryLevel()
    {                                                                                   // retry level
        AudioListener.pause = false;
        dialogs.loadingScreen.SetActive(true);
        // This reloads the active scene by build index. currentLevel is not changed here, so the
        // same level is set up again.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Nothing happens on the last playable level. Otherwise GameManager.currentLevel is raised
    /// before the load, so the next scene's Awake reads the new level.
    /// </summary>
    public void NextLevel()
    {                                                                                   // next level selection
        if (currentLevel != playableLevels)
        {
            Singleton<GameManager>.Instance.currentLevel++;
            AudioListener.pause = false;
            dialogs.loadingScreen.SetActive(true);
            SceneManager.LoadScene(nextScene.ToString());                               // loading next level, or consider completing the game
        }
    }

    public void MainMenu()
    {                                                                                   // back to main menu
        dialogs.loadingScreen.SetActive(true);
        SceneManager.LoadScene(previousScene.ToString());
    }

    public void WatchVideoOnClick()
    {
        // The ad is requested only with a connection. Without one, the error dialog is shown
        // instead.
        if(Singleton<GameManager>.Instance.CheckNetworkConnection())
        {
            dialogs.networkConnectionErrorDialog.SetActive(false);
            dialogs.noVideoIsAvailableDialog.SetActive(false);
            AdsManager.WatchAdmobRewardedVideo();
        } else
        {
            dialogs.networkConnectionErrorDialog.SetActive(true);
        }    
    }

    /// <summary>
    /// This sets a time-up reason and a status other than "Loose" before asking GameManager to run
    /// its loss handling.
    /// </summary>
    public void CancelTheWatchVideo()
    {
        Singleton<GameManager>.Instance.gameFailReason = "your time is up";
        Singleton<GameManager>.Instance.gameStatus = "asdas";
        Singleton<GameManager>.Instance.GameLoose(0);
    }

    public void GameOverDialog()
    {
        Singleton<GameManager>.Instance.GameLoose(0);
    }
}
