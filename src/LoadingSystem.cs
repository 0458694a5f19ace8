/*
 * Loads the scene named LevelName asynchronously behind a loading screen, updating a slider and a
 * percentage label every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class LoadingSystem : MonoBehaviour
{
	public GameObject LoadingScene;
	public Slider LoadingBar;
	public string LevelName;
	public GameObject text;

	public void LoadLevel()
	{
		Time.timeScale = 1f;
		StartCoroutine(LevelCoroutine(LevelName));

	}
	IEnumerator LevelCoroutine(string levelName)
	{
		LoadingScene.SetActive(true);

		AsyncOperation async = SceneManager.LoadSceneAsync(levelName);
		async.allowSceneActivation = true;

		while (!async.isDone)
        {
            // Unity reports progress up to 0.9 before activation, so dividing fills the bar: at
            // 0.45 the bar is 0.5, while the label shows %45.
            LoadingBar.value = async.progress / 0.9f;
            text.GetComponent<TextMeshProUGUI>().text = "%" + (async.progress * 100f).ToString("F0");
            yield return null;

        }

		LoadingScene.SetActive(false); 
	}
}
