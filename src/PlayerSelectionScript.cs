/*
 * Runs the vehicle selection screen. navCount indexes playerAttributeObj and is copied into
 * GameManager.currentPlayer on each move. The arrows step through the vehicles, show the new
 * vehicle's stat fills, and refresh the lock, price and buy controls from the saved vehicle
 * values. Buying spends saved Stars and saves progress. Next starts an async load behind a loading
 * screen, and Update keeps the slider in step with it. Back, or Escape on mobile, reloads the
 * previous scene at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class PlayerSelectionScript : MonoBehaviour 
{
	public GameScenes nextScene;
	public GameScenes  previousScene;


	[SeparatorAttribute("Player Attributes")]
	public PlayerAttributes[] playerAttributeObj;

	[SerializeField] private Image torque;
	[SerializeField] private Image acceleration;
	[SerializeField] private Image handling;
	[SerializeField] private Image speed;

	[SeparatorAttribute("Button Panel")]
	[SerializeField] private Button leftNavBtn;
	[SerializeField] private Button rightNavBtn;
	[SerializeField] private Button nextBtn;
	[SerializeField] private Button buyBtn;
	[SerializeField] private Text savedCurrencyText;	

	[SeparatorAttribute("Dialog")]
	[SerializeField] private GameObject notEnoughCurrencyDialog;
	[SerializeField] private GameObject networkStateDialog;
	[SerializeField] private GameObject loadingScreen;
	public Image loadingSlider;

	[SerializeField] private Image lockSprite;
	[SerializeField] private Image priceBG;
	[SerializeField] private Text priceText;

	private AsyncOperation async;

	private int navCount;
	/// <summary>
	/// When set, the vehicle just left is deactivated, so only the current one shows. Otherwise,
	/// vehicles already visited stay active.
	/// </summary>
	[SerializeField] private bool hidePreviousPlayer;

	private void Awake() 
	{
		Singleton<GameManager>.Instance.gamestate = GAMESTATE.PLAYERSELECTION_STATE;
	}
	private void Start () 
	{
		INIT();
		if(!Singleton<GameManager>.Instance.initialized)
		{
			InitializeGame();
		}
		// Only the stats are drawn for vehicle 0. SwitchCaseMethod is not called here, so the
		// lock, price and buy controls keep the state INIT gave them.
		Attribute(playerAttributeObj[navCount].torqueValue,playerAttributeObj[navCount].accelerationValue,playerAttributeObj[navCount].handlingValue,playerAttributeObj[navCount].speedValue);
		AdsManager.ShowAdmobInterstitialMethod();
	}

	private void InitializeGame()
	{
		GameDataHelper.LoadProgress();
		Singleton<GameManager>.Instance.initialized = true;
	}

	private void Update()
	{		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// GetKey is true in every frame the key is held, not only in the frame it is pressed.
			if(Input.GetKey(KeyCode.Escape))
			{
				SceneManager.LoadScene(previousScene.ToString());
			}
		}		
		if(async != null)
		{
			loadingSlider.fillAmount = async.progress;
			if(async.progress >= 0.9f)
			{
				loadingSlider.fillAmount = 1.0f;
			}
		}
	}

	private void OnDestory()
	{

	}

	private void INIT()
	{
		// navCount must be reset before it is used as an index. The left arrow starts hidden
		// because the first vehicle is showing.
		navCount = 0;
		Time.timeScale = 1;
		priceBG.gameObject.SetActive(false);
		lockSprite.gameObject.SetActive(false);
		Singleton<GameManager>.Instance.currentPlayer = 0;
		buyBtn.gameObject.SetActive(false);
		leftNavBtn.gameObject.SetActive(false);
		playerAttributeObj[navCount].player.SetActive(true);
		savedCurrencyText.text = GameSaveData.Instance.Stars.ToString();
	}

	private void LeftNav()
	{
		if(navCount > 0)
		{
			navCount--;
			HideNavButtons(navCount);	
			Singleton<GameManager>.Instance.currentPlayer = navCount;		
			Attribute(playerAttributeObj[navCount].torqueValue,playerAttributeObj[navCount].accelerationValue,playerAttributeObj[navCount].handlingValue,playerAttributeObj[navCount].speedValue);
			if(hidePreviousPlayer)
			{
				// navCount was just lowered, so navCount+1 is the vehicle being left.
				playerAttributeObj[navCount+1].player.SetActive(false);
			}
			playerAttributeObj[navCount].player.SetActive(true);
			SwitchCaseMethod(navCount);
		}
	}
	private void RightNav()
	{
		if(navCount < playerAttributeObj.Length - 1)
		{
			navCount++;
			HideNavButtons(navCount);		
			Singleton<GameManager>.Instance.currentPlayer = navCount;
			Attribute(playerAttributeObj[navCount].torqueValue,playerAttributeObj[navCount].accelerationValue,playerAttributeObj[navCount].handlingValue,playerAttributeObj[navCount].speedValue);
			if(hidePreviousPlayer)
			{
				playerAttributeObj[navCount-1].player.SetActive(false);
			}
			playerAttributeObj[navCount].player.SetActive(true);
			SwitchCaseMethod(navCount);
		}
	}

	/// <summary>
	/// Reads the already updated navCount rather than its parameter. With 3 vehicles, index 0 shows
	/// only the right arrow, 2 shows only the left, and 1 shows both. With one vehicle, the first
	/// branch wins and the right arrow stays visible.
	/// </summary>
	private void HideNavButtons(int currentIndex)
	{
		if(navCount == 0)
		{
			leftNavBtn.gameObject.SetActive(false);
			rightNavBtn.gameObject.SetActive(true);
		}
		else if (navCount == (playerAttributeObj.Length-1))
		{
			rightNavBtn.gameObject.SetActive(false);
			leftNavBtn.gameObject.SetActive(true);
		}
		else
		{
			rightNavBtn.gameObject.SetActive(true);
			leftNavBtn.gameObject.SetActive(true);
		}
	}

	private void Attribute(float torqueV, float accelerationV,float handlingV, float speedV)
	{
		// Stats are drawn on a 0–10 scale, so a torque of 7 fills 0.7 of the bar. Image.fillAmount
		// is clamped to 0–1, so values above 10 show as full.
		torque.fillAmount = (torqueV) / 10.0f;
		acceleration.fillAmount = (accelerationV) / 10.0f;
		handling.fillAmount = (handlingV) / 10.0f;
		speed.fillAmount = (speedV) / 10.0f;
	}

	private void SwitchCaseMethod(int current)
	{		
		// Only indices 0 to 2 have save fields. For any other index, the lock controls keep their
		// previous state.
		switch(current)
		{
			case 0:
				VehicleCurrentState(current,GameSaveData.Instance.vehicleOne);
				break;

			case 1:
				VehicleCurrentState(current,GameSaveData.Instance.vehicleTwo);
				break;

			case 2:
				VehicleCurrentState(current,GameSaveData.Instance.vehicleThree);
				break;
		}
	}

	private void VehicleCurrentState(int index, int truckSaveData)
	{
		// A vehicle shows as locked only while its flag is set and the saved value is below the
		// threshold. For example, a threshold of 1 with a saved 0 shows the price and Buy, and a
		// saved 1 unlocks it. Clearing the flag keeps the vehicle unlocked for the rest of this
		// scene.
		if(playerAttributeObj[index].vehicleUnlockedValue > truckSaveData && playerAttributeObj[index].locked)
		{
			lockSprite.gameObject.SetActive(true);
			nextBtn.gameObject.SetActive(false);
			buyBtn.gameObject.SetActive(true);
			playerAttributeObj[index].locked = true;
			priceBG.gameObject.SetActive(true);
			priceText.text = playerAttributeObj[index].requiredCurrency.ToString();		
		}
		else
		{
			lockSprite.gameObject.SetActive(false);
			priceBG.gameObject.SetActive(false);
			nextBtn.gameObject.SetActive(true);
			buyBtn.gameObject.SetActive(false);
			playerAttributeObj[index].locked = false;
		}
	}

	private void BuyVehicle()
	{
		// For example, 500 Stars and a price of 300 leave 200. Only indices 1 and 2 write a save
		// field, and progress is then written out.
		if(GameSaveData.Instance.Stars >= playerAttributeObj[navCount].requiredCurrency)
		{
			GameSaveData.Instance.Stars -= playerAttributeObj[navCount].requiredCurrency;
			buyBtn.gameObject.SetActive(false);
			lockSprite.gameObject.SetActive(false);
			priceBG.gameObject.SetActive(false);
			nextBtn.interactable = true;
			nextBtn.gameObject.SetActive(true);
			savedCurrencyText.text = GameSaveData.Instance.Stars.ToString();
			
			if(navCount == 1)
			{
				GameSaveData.Instance.vehicleTwo = 1;
			}
			else if(navCount == 2)
			{
				GameSaveData.Instance.vehicleThree = 1;
			}
			GameDataHelper.SaveProgress();
		}
		else
		{
			// Nothing is spent. Only the dialog opens, and Next is made interactable.
			notEnoughCurrencyDialog.SetActive(true);
			nextBtn.interactable = true;
		}
	}
	//listener methods
	public void BackOnClick()
	{
		SceneManager.LoadScene(previousScene.ToString());
	}
	public void LeftNavOnClick()
	{
		LeftNav();
	}
	public void RightNavOnClick()
	{	
		RightNav();
	}
	public void NextOnClick()
	{
		LoadLevel();
	}
	public void BuyOnClick()
	{		
		BuyVehicle();
	}
	//load and Main Method
	private IEnumerator StartLoading()
	{
		async = SceneManager.LoadSceneAsync(nextScene.ToString());
		yield return async;
	}

	private void LoadLevel()
	{
		// Update reads async once the coroutine sets it, and fills loadingSlider until the next
		// scene takes over.
		loadingScreen.SetActive(true);
		StartCoroutine(StartLoading());
	}
}
