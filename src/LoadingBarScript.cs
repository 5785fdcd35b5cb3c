using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Starts the async load of LoadingSceneName once and animates three dots while the load runs.
/// </summary>
public class LoadingBarScript : MonoBehaviour {

	// This string holds the name of the scene to load
	// Make sure you add the scene you want to load to build settings
	public static string LoadingSceneName;
	public Text loading_dot1,loading_dot2,loading_dot3;
	void Start () {
	}

	private bool loadScene = false;
	void Update(){

	// If the scene has already been loaded, return out
	// because you don't want to load the scene multiple times
	if (loadScene == true)
	{
	return;
	}
	else
	{
	// Set the loadScene boolean to true to prevent loading the sam scene multiple times
	loadScene = true;
	// Start the coroutine to load the scene while the loading animation plays
	StartCoroutine (LoadNewScene (LoadingSceneName));
	}
	}

	// The coroutine runs on its own at the same time as Update()
	IEnumerator LoadNewScene (string sceneName) 
	{

	// Begin to load the Scene you specify
	AsyncOperation async = SceneManager.LoadSceneAsync (sceneName);

	// The dot coroutine restarts itself, so it is started once for the whole load
	StartCoroutine ("dot");
	// While the loading animation is playing, loop over this
		while (!async.isDone) {
			yield return null;

		}
	}
	IEnumerator dot()
	{
		loading_dot1.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		loading_dot2.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		loading_dot3.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		loading_dot1.gameObject.SetActive (false);
		loading_dot2.gameObject.SetActive (false);
		loading_dot3.gameObject.SetActive (false);
		// Restarts itself, so the dot cycle repeats with a period of 0.6 seconds until the object
		// is destroyed.
		StartCoroutine ("dot");
	}
}
