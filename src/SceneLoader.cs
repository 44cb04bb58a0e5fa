/*
 * Waits the given delay, then loads the named scene asynchronously, yielding each frame until it
 * is done; a null or empty name only waits.
 */
using System;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;

public class SceneLoader
{
	public static IEnumerator LoadSceneAsync(string sceneName, float delay)
	{
		yield return new WaitForSeconds(delay);

		if(String.IsNullOrEmpty(sceneName) == false)
		{
			AsyncOperation async = SceneManager.LoadSceneAsync(sceneName);
			while(async.isDone == false)
			{
				yield return 0;
			}
		}
	}
}
