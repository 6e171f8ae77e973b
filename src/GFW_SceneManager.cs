/*
 * Keeps one eagerly created shared instance that reloads the active scene by build index, and
 * keeps the async operation started by its private coroutine, which loads a scene named after a
 * GameScenes value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;


public class GFW_SceneManager
{
 	public static GFW_SceneManager Instance = new GFW_SceneManager();
	private AsyncOperation async;

	private GFW_SceneManager()
	{
		async = null;
	}

	public void LoadCurrentScene()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	public void LoadNextScene(GameScenes nextScene)
	{
		async = null;
	}

	public void LoadPreviousScene(GameScenes previousScene)
	{
		async = null;
	}

	private IEnumerator WaitToLoadLevel(GameScenes sceneName)
	{
		// The enum value's name must match a scene name in the build settings, because the string
		// overload of LoadSceneAsync looks scenes up by name.
		async =	SceneManager.LoadSceneAsync(sceneName.ToString());
		yield return async;
	}  
}
