/*
 * Drains a fuel gauge image once per second, warns the player when fuel drops below half, and
 * fails the game when it reaches zero. Below half it enables the fuel station colliders, slides an
 * alert dialog in and types out a message one character at a time. FuelParking calls RefillTheFuel
 * after a successful park, which fills the gauge back up and re-enables draining. The static
 * isFuelRunning flag is shared by every instance and by FuelParking, which clears it on trigger
 * enter and sets it again on exit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class FuelBar : MonoBehaviour {

	 [SerializeField]
	private Image fuelImageFill;

	 [SerializeField]
	private Text fuelAlertText;

	 [SerializeField]
	private GameObject fuelRefilledDialog;

	 [SerializeField]
	private GameObject fuelAlertDialog;

	 [SerializeField]
	private GameObject[] fuelStationList;

	 [SerializeField]
	private bool isUserFuelBar;

	/// <summary>
	/// Each drain tick removes 0.01 of the fill, so a full gauge lasts about 100 one-second ticks
	/// after the 5-second start delay.
	/// </summary>
	private const float fuelReduceRate = .01f;

	 private const string fuelOutText = "you are running out of fuel go to fill station to refill, fuel icon indicating in map.";

	public static bool isFuelRunning;

	WaitForSeconds fuelStartWait = new WaitForSeconds(0.5f);
	WaitForSeconds fuelEndWait = new WaitForSeconds(0.01f);
	
	void Start () {
		fuelRefilledDialog.SetActive(false);
		fuelImageFill.fillAmount = 1f;
		// Only the player's bar starts draining, but every instance writes the shared static flag,
		// so the last Start to run decides its initial value.
		if (isUserFuelBar) {
			isFuelRunning = true;
			InvokeRepeating("fuelDecreasing",5.0f,1.0f);
		} else {
			isFuelRunning = false;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void fuelDecreasing() {
		if (isFuelRunning) {
			if (fuelImageFill.fillAmount > 0) {
				// The GameManager flag makes the half-tank warning fire once; the alert slides to
				// y=400 after 0.6s and then starts the typing coroutine.
				if (fuelImageFill.fillAmount <.5f && !Singleton<GameManager>.Instance.fuelOutIndication) {
					Singleton<GameManager>.Instance.fuelOutIndication = true;
					fuelStationParkingMethod(true);
					LeanTween.moveY(fuelAlertDialog.GetComponent<RectTransform>(), 400, 2f).setEase(LeanTweenType.easeOutQuad).setDelay(.6f).setOnComplete(ShowTheTextStartCoRoutine);
				}
				fuelImageFill.fillAmount -= fuelReduceRate;
			} else {
				// Reached once fill is at or below zero while draining is still on.
				Singleton<GameManager>.Instance.gameFailReason = "Ran Out of Fuel";
				Singleton<GameManager>.Instance.gameStatus = "asd";
				Singleton<GameManager>.Instance.GameLoose(0); 
			}
			
		}
	}

	void ShowTheTextStartCoRoutine() {
		StartCoroutine(FuelInstruction());
	}

	 /// <summary>
	 /// Waits 0.5s, clears the text, appends one character every 0.01s, then slides the dialog away
	 /// to y=950.
	 /// </summary>
	 IEnumerator FuelInstruction() 
    {
        yield return fuelStartWait;
        fuelAlertText.text = string.Empty;
        char[] chars = fuelOutText.ToCharArray();
        foreach (char c in chars)
        {
			
             yield return fuelEndWait;
            fuelAlertText.text += c;
        }
		 LeanTween.moveY(fuelAlertDialog.GetComponent<RectTransform>(), 950, 2f).setEase(LeanTweenType.easeOutQuad).setDelay(.6f).setOnComplete(ShowTheTextStoptCoRoutine);
    }

	void ShowTheTextStoptCoRoutine() {
		StopCoroutine(FuelInstruction());
	}

	public void RefillTheFuel() {
		isFuelRunning = false;
		// Refill starts after 2s and adds 0.01 per call, roughly 100 calls to go from empty to
		// full.
		InvokeRepeating("FuelRefilling",2f,fuelReduceRate);
	}

	void FuelRefilling() {
		if (fuelImageFill.fillAmount < 1) {
			fuelImageFill.fillAmount += fuelReduceRate;
		} else {
			// Once full, stations are disabled again, the repeat is cancelled, the refilled dialog
			// shows, and the timer and draining resume.
			fuelStationParkingMethod(false);
			CancelInvoke("FuelRefilling");
			fuelRefilledDialog.SetActive(true);
			GameController.isTimerPaused = false;
			isFuelRunning = true;
		}
	}

	public void fuelStationParkingMethod(bool activeState) {
		foreach(GameObject currentfuelStation in fuelStationList)
		{
			currentfuelStation.GetComponent<BoxCollider>().enabled = activeState;
		} 
	}

	
}
