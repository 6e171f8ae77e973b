/*
 * Waits three seconds after start, then loads the scene named after the inspector-chosen
 * GameScenes value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScript : MonoBehaviour 
{
	[SerializeField] private GameScenes nextScene;
	private void Start () 
	{
		// Invoke finds the method by its name string, so renaming MoveToNextScene needs this
		// string changed too.
		Invoke("MoveToNextScene",3f);
	}	
	private void Update () 
	{
		
	}
	private void MoveToNextScene()
	{
		SceneManager.LoadScene(nextScene.ToString());
		}
}
