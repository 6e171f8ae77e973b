/*
 * Keeps session-wide game state, such as mode, current player, level, objective count and status
 * flags, in one object shared through Singleton<GameManager>. It sends task completions and losses
 * to the GameController on the object tagged GameController. TaskComplete lowers the objective
 * count, but not below zero, and then asks for a level check with reason 0. GameLoose passes its
 * reason on only for the first loss, because it sets gameStatus to "Loose" before calling.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : Singleton<GameManager>
{
	public GAMESTATE gamestate;
	public MODE gameMode;
	public GameObject animationCamera;
	public GameObject mainCamera;
	public int currentPlayer;
	public int currentLevel = 1;
	public bool initialized;
	public bool sessionStatus = false;
	public bool canPickUp = false;
	public int Objective = 1; 
	public bool isTilt = false;
	public bool isSteering = true;

	public bool soundOff;
	public bool gameWin;
	public string gameFailReason;
	public string gameStatus;	
	public int  objectives;
	public int driftValueGM;
	public bool fuelOutIndication;

	public GameManager()
	{
		// The Instance getter builds this object through this constructor, so it registers itself
		// while no shared instance exists yet.
		this.CreateSignleton();
	}

	public void TaskComplete()
	{
		if(objectives > 0)
		{
			objectives--;
		}
		GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().LevelCheck(0);
	}
	public void GameLoose(int reasonIndex = 0)
	{
		if(gameStatus != "Loose")
		{
			gameStatus = "Loose";
			GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().LevelCheck(reasonIndex);
		}
		else
		{
			// gameStatus is not reset in this class, so any later call only logs until other code
			// changes gameStatus.
			Debug.LogError("Game loose being called multiple times !");
		}
	}

	public bool CheckNetworkConnection()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	public string GetCurrentScene()
	{
		return SceneManager.GetActiveScene().name.ToString();
	}
	public bool GetCurrentScene(string sceneName)
	{
		// GetSceneByName gives an invalid scene for a name that is not loaded, so an unknown name
		// compares unequal and returns false.
		if(SceneManager.GetActiveScene().Equals(SceneManager.GetSceneByName(sceneName)))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	public int getCurrentLevel()
	{
		return currentLevel;
	}
}
