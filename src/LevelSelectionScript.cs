/*
 * Level-select screen. It sets the game state and enables or locks the level buttons from the
 * saved unlockLevel. It also loads saved progress once per run. A level click stores the 1-based
 * level in GameManager, marks a session and loads the gameplay scene asynchronously. Meanwhile
 * Update fills a loading bar from the load's progress.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour
{

    /// <summary>
    /// Both values are converted with ToString for SceneManager.LoadScene, so the enum member names
    /// must match scene names in the build.
    /// </summary>
    [Separator("Scene Panel")]
    [SerializeField]
    GameScenes nextScene;
    [SerializeField]
    GameScenes previousScene;

    [Separator("Buttons Panel")]
    [SerializeField]
    Button[] levelButton;
    [SerializeField]
    Button backButton;

    [Separator("Button BG")]
    [SerializeField]
    GameObject levelButtonBG;

    [Separator("Loading BG")]
    [SerializeField]
    Image loadingBG;
    [SerializeField]
    Image loadingSlider;
    /// <summary>
    /// This stays null until a level is chosen. Once it is set, Update mirrors its progress on the
    /// loading bar.
    /// </summary>
    AsyncOperation async;

    [Separator("Lock / Unlock Game Level")]
    [SerializeField]
    bool islocked;

    void Awake()
    {
        Singleton<GameManager>.Instance.gamestate = GAMESTATE.LEVELSELECTION_STATE;
    }

    void Start()
    {
        Init();
        MethodListenerInit();
        LevelInit();

        // GameManager.initialized is shared with GameController, so progress is loaded only by
        // whichever scene runs first.
        if (!Singleton<GameManager>.Instance.initialized)                               //if game controller havent been initialized
        {
            InitializeGame();
        }
        AdsManager.ShowAdmobInterstitialMethod();
    }

    void InitializeGame()
    {
        GameDataHelper.LoadProgress();                                                  // loading saved data if player saved it before playing or not exists

        Singleton<GameManager>.Instance.initialized = true;                             // initialization
    }

    void Update()
    {
        // On Android and iOS the Escape key is the device back button, which returns to
        // previousScene.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            if (Input.GetKey(KeyCode.Escape))
            {
                SceneManager.LoadScene(previousScene.ToString());                                       // back button
            }
        if (async != null)
        {
            loadingSlider.fillAmount = async.progress;
            // An async scene load reports progress up to 0.9 until it activates, so the bar is
            // filled to 1 at that point.
            if (async.progress >= .9f)
            {
                loadingSlider.fillAmount = 1;
            }
        }
    }

    void Init()
    {                                                                                   // to enable all buttons which are disabled
        Time.timeScale = 1;
        AudioListener.pause = false;
        GameObjectState(loadingBG,false);
    }

    void MethodListenerInit()
    {                                                                                   // to initialize all buttons method listners
        backButton.onClick.AddListener(() => BackButtonOnClick());            
    }

    // getting only number buttons which are childs of levelButtons
    void GetAllButtonsMethod()
    {
        // The lookup is by tag, and the array follows child order. The sibling order in the
        // hierarchy therefore decides which button is level 1.
        levelButtonBG = GameObject.FindGameObjectWithTag("LevelButtonBG");          // getting level button panel game object
        levelButton = new Button[levelButtonBG.transform.childCount];                  // initializing the button array
        for (int i = 0; i < levelButtonBG.transform.childCount; i++)
        {
            levelButton[i] = levelButtonBG.transform.GetChild(i).gameObject.GetComponent<Button>();
        }
    }

    void LevelInit()
    {                                                                                   // locking or unlocking levels
        // Button index i stands for level i + 1, and child 0 of each button is treated as the lock
        // overlay. For example, with unlockLevel 3, buttons 0 to 2 are enabled with their overlay
        // hidden, and every later button is disabled with its overlay shown.
        for (int i = 0; i < levelButton.Length; i++)
        {
            if (islocked)
            {
                if (i < GameSaveData.Instance.unlockLevel)
                {
                    levelButton[i].transform.GetChild(0).gameObject.SetActive(false);
                    levelButton[i].interactable = true;
                }
                else
                {
                    levelButton[i].transform.GetChild(0).gameObject.SetActive(true);
                    levelButton[i].interactable = false;

                }
            }
            else
            {
                levelButton[i].interactable = true;
            }
        }
    }

    void GameObjectState(Button currentButton, bool state)
    {                                                                                   // function to change the state of the button
        currentButton.gameObject.SetActive(state);
    }
    void GameObjectState(Image currentGameObject, bool state)
    {                                                                                   // function to change the state of the gameobject
        currentGameObject.gameObject.SetActive(state);
    }

    /// <summary>
    /// The level number is 1-based, because GameController reads levelDetail[currentLevel - 1].
    /// Setting sessionStatus also stops GameController's editor-only carrier override.
    /// </summary>
    public void SelectLevelOnClick(int currentLevel)
    {                                                                                   // calling on level button click
        Singleton<GameManager>.Instance.currentLevel = currentLevel;                    // setting the current level
        Singleton<GameManager>.Instance.sessionStatus = true;
        GameObjectState(loadingBG, true);
        StartCoroutine(LoadGameIenumrator());      
    }

    IEnumerator LoadGameIenumrator()
    {
        async = SceneManager.LoadSceneAsync(nextScene.ToString());
        yield return async;
    }

    public void BackButtonOnClick()
    {                                                                                   // back button click
        SceneManager.LoadScene(previousScene.ToString());
    }
}
