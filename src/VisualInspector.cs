/*
 * Declares serializable groups that the inspector shows for a gameplay scene: dialog and text
 * references, spawn points, player objects with their control groups, objectives, sounds, timer
 * settings and debug values. LevelDetail brings together one level's root object, primary spawn,
 * ordered objectives and time settings.
 */
using UnityEngine;
using UnityEngine.UI;

#region ForGamePlayScene

[System.Serializable]
public class Dialogs
{
	public GameObject levelComplete;
	public GameObject levelFail;
	public GameObject gameComplete;

	public GameObject watchVideoDialog;
	public GameObject networkConnectionErrorDialog;
	public GameObject noVideoIsAvailableDialog;
	public GameObject reasonObject;
	public GameObject gamePause;
	public GameObject helpScreen;
	public GameObject loadingScreen;
	public GameObject timer;

	public Text levelFailReasonText;
	public Text timerText;
	public Text instructionText;
	public Text coinsText;
	public bool instructionOnLevelStart;
}

[System.Serializable]
public class PlayerSpawn
{
	public Transform spawnPoint;
}
[System.Serializable]
public class PlayerList
{
	public GameObject playerObject;
	public CanvasGroup playerControls;	
}

[System.Serializable]
public class Objectives
{
	[Tooltip("Optional")]
	public GameObject finishPoint;  
	[Multiline]
	public string objectiveInstruction;
	public bool hidePreviousObjective;
}

[System.Serializable]
public class Sounds
{
	public GameObject levelComplete;
	public GameObject levelFail;
	public GameObject countDown;
	public GameObject[] backgroundLoops;
}

[System.Serializable]
public class LevelTime
{
 	[Tooltip("Timer will not be used if unchecked")]
	public bool timeBased;
	[Tooltip("Timer will be paused if checked")]
	public bool timePaused;
	/// <summary>
	/// The ranges make the inspector show sliders from 0 to 60 for these integer fields.
	/// </summary>
	[Range(0.0f,60.0f)]public int minutes;
	[Range(0.0f,60.0f)]public int seconds;	
}

[System.Serializable]
public class LevelDetail
{
	public GameObject levelObject;
	[SeparatorAttribute("Player Spwan Setting")]
	public PlayerSpawn primaryPlayer;
	public bool enableAtSpawn;
	
	[SeparatorAttribute("Level Objective")]
	public Objectives[] levelObjectives;

	[SeparatorAttribute("Level Time Settings")]
	public LevelTime levelTimeSettings;
}

[System.Serializable]
public class GameDebugging
{
	[Header("Load Level")]
	public int levelNumber;
	[Header("Level Objectives")]
	public int objectivesLeft;
	[Header("player index")]
	public int playerNum;
	/// <summary>
	/// It is hidden in the inspector but still serialized, because the field is public.
	/// </summary>
	[HideInInspector]public float levelTime;
}
#endregion
