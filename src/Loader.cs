/*
 * Loads the scene named by AppInfo.GetSceneNameToLoad asynchronously, holding back its activation.
 * Meanwhile it eases a fill bar toward the load progress while a label cycles trailing dots. Once
 * the bar reaches 0.95, it waits a second and lets the scene activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loader : MonoBehaviour {

    public UILabel loadingLabel;

	public UITexture fill;

	void Start()
	{
		LoadScene(AppInfo.GetSceneNameToLoad());
	}

    public void LoadScene(string sceneName)
    {
        StartCoroutine(IELoadScene(sceneName));
    }

    IEnumerator IELoadScene(string sceneName)
    {
        StartCoroutine(IELoadingText());

        fill.fillAmount = 0f;

        yield return new WaitForSeconds(0.2f);

        AsyncOperation async = SceneManager.LoadSceneAsync(sceneName);

        async.allowSceneActivation = false;

        while (!async.isDone)
        {
            float progress = async.progress;

            // Progress stops at 0.9 while activation is disallowed, so it is mapped to 0.99 to let
            // the bar pass 0.95.
            if (progress >= 0.9f)
                progress = 0.99f;

            fill.fillAmount = Mathf.Lerp(fill.fillAmount, progress, 3 * Time.deltaTime);
			
			if(fill.fillAmount >= 0.95f) 
			{
				Debug.Log("Level " + sceneName + " loaded");

				yield return new WaitForSeconds(1);
				async.allowSceneActivation = true;
				break;
			}

            yield return null;
        }
    }

    IEnumerator IELoadingText()
    {
        string dot = ".";
        int loadState = 0;
        while (true)
        {
            loadState++;
            // loadState cycles through 1, 2, 3 and 0, showing one to three dots and then none.
            if (loadState > 3)
                loadState = 0;

            string tail = string.Empty;
            for (int i = 0; i < loadState; i++)
            {
                tail += dot;
            }
            
			loadingLabel.text = Words.loading + tail;
			
            yield return new WaitForSeconds(0.5f);
        }
    }
}
