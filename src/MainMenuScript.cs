/*
 * Drives the main menu. Awake marks the shared state as main menu, and Start wires the buttons,
 * resets the panels and loads saved progress once per session. Choosing a mode records it in
 * GameManager and starts an async scene load behind a loading screen. Update copies the load
 * progress into the fill bar each frame and opens the exit dialog on Escape. The remaining buttons
 * open store or external links, show and hide help, or only log.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour 
{	
	[SeparatorAttribute("Scene Panel")]
	[SerializeField] private GameScenes nextScene;

	[SeparatorAttribute("Button Panel")]
	[SerializeField] private Button playButton;
	[SerializeField] private Button rateUsButton;
	[SerializeField] private Button morefunButton;
	[SerializeField] private Button helpButton;
	[SerializeField] private Button removeAdsButton;
	[SerializeField] private Button restoreButton;
	[SerializeField] private Button crossHelpButton;
	[SerializeField] private Button freeModeButton;
	[SerializeField] private Button carrierModeButton;

	[SeparatorAttribute("Dialog Panel")]
	[SerializeField] private Image mainMenuBG;
	[SerializeField] private Image helpScreenBG;
	[SerializeField] private Image exitDialog;
	[SerializeField] private Image gameModeDialog;
	[SerializeField] private Image loadingSreen;
	[SerializeField] private Image fillBar;

	[SeparatorAttribute("URL Panel")]
	[SerializeField] private string iosAppId;
	[SerializeField] private string moreFun;
	
	private GAMESTATE gameState;
	private const string rateUsUrlAndroid = "https://play.google.com/store/apps/details?id=";
	private const string rateUsUrlIOS = "https://itunes.apple.com/app/id";
	private AsyncOperation async;

	private void Awake() 
	{
		// Awake runs before any Start, so the state is set before other scripts start.
		Singleton<GameManager>.Instance.gamestate = GAMESTATE.MAINMENU_STATE;	
	}
	private void Start () 
	{
		MethodListenerInit(); 
		Init();
		// The initialized flag lives on the shared GameManager, so progress loads only on the
		// first of this menu or the player selection screen to start in a session.
		if(!Singleton<GameManager>.Instance.initialized)
		{
			InitializeGame();
		}
	}
	private void InitializeGame()
	{
		GameDataHelper.LoadProgress();
		Singleton<GameManager>.Instance.initialized = true;
	}
	private void Update()
	{
		if(async != null)
		{
			fillBar.fillAmount = async.progress;
			// Async load progress stays at about 0.9 until scene activation, so the bar is set to
			// full at that point rather than left short.
			if(async.progress >= 0.9f)
			{
				fillBar.fillAmount = 1.0f;
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			GameObjectState(exitDialog,true);
		}	
	}	
	private void Init()
	{
		// Restores normal time and unpauses audio, so the menu runs even if the game was left
		// paused on entering it.
		Time.timeScale = 1;
		AudioListener.pause = false;
		GameObjectState(mainMenuBG, true);
		GameObjectState(helpScreenBG, false);
		GameObjectState(loadingSreen, false);
		GameObjectState(gameModeDialog, false);
	}
	/// <summary>
	/// YesExitOnClick and ResetTheGameData are public and are not registered here.
	/// </summary>
	private void MethodListenerInit()
	{
		playButton.onClick.AddListener(PlayButtonMethod);
		rateUsButton.onClick.AddListener(RateUsOnClick);
		morefunButton.onClick.AddListener(MorefunOnClick);
		helpButton.onClick.AddListener(HelpOnClick);
		restoreButton.onClick.AddListener(RestoreOnClick);
		removeAdsButton.onClick.AddListener(RemoveAdsOnClick);
		crossHelpButton.onClick.AddListener(CrossHelpOnClick);
		freeModeButton.onClick.AddListener(FreeModeOnClick);
		carrierModeButton.onClick.AddListener(CarrierModeOnClick);
	}
	private void GameObjectState(Button currentButton, bool state)
	{
		currentButton.gameObject.SetActive(state);
	}	
	private void GameObjectState(Image currentGameObject, bool state)
	{
		currentGameObject.gameObject.SetActive(state);
	}

	private void PlayButtonMethod()
	{
		GameObjectState(gameModeDialog,true);
	}
	private IEnumerator LevelStart(GameScenes gameScene)
	{
		async =	SceneManager.LoadSceneAsync(gameScene.ToString());
		yield return async;
	}
	/// <summary>
	/// The loading screen is shown first. The coroutine then stores the operation in async, and
	/// Update fills the bar from it until the new scene replaces this one.
	/// </summary>
	private void NextLevel(GameScenes gameScene)
	{
		GameObjectState(loadingSreen, true);
		StartCoroutine(LevelStart(gameScene));
	}

	private void RateUsOnClick ()
	{
		string url = string.Empty;	
		
		// Android builds the store link from the running app's identifier. iOS uses the
		// inspector-set iosAppId.
		if (Application.platform == RuntimePlatform.Android)
		{
			url = rateUsUrlAndroid + Application.identifier;
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			url = rateUsUrlIOS + iosAppId;
		}
		url = url.Trim();
		Application.OpenURL(url);
	}	
	private void MorefunOnClick ()
	{
		if(moreFun == string.Empty)
		{
			print("please enter the rate us link");
		}
		else
		{
			// The trimmed value is written back into the field, so later clicks reuse it.
			moreFun = moreFun.Trim();
			Application.OpenURL(moreFun);
		}
		print("MoreFun Button Clicked");
	}
	private void HelpOnClick ()
	{
		print("Help Button Clicked");
		GameObjectState(helpScreenBG, true);
	}	
	private void RemoveAdsOnClick ()
	{
		print("RemoveAds Button Clicked");
	}
	private void RestoreOnClick ()
	{	
		print("Restore Button Clicked");
	}
	private void CrossHelpOnClick ()
	{			
		GameObjectState(helpScreenBG,false);
	}
	private void FreeModeOnClick ()
	{
		// Free mode also sets sessionStatus and always loads GamePlay. Carrier mode leaves
		// sessionStatus alone and loads the scene chosen in the inspector.
		Singleton<GameManager>.Instance.gameMode = MODE.FreeMode;
 		Singleton<GameManager>.Instance.sessionStatus = true;
		NextLevel(GameScenes.GamePlay);
	}
	private void CarrierModeOnClick ()
	{
		Singleton<GameManager>.Instance.gameMode = MODE.carrierMode;
		NextLevel(nextScene);
	}

	// Exit Dialog
	public void YesExitOnClick()
	{		
		Application.Quit();
	}

	public void ResetTheGameData()
	{
		GameDataHelper.DeleteGameProgress();
	}
}
