/*
 * Runs the level select screen. Start enables the level buttons from 0 up to the stored
 * UnlockedLevel and hides the first child Image of each one. PlayLvl stores the chosen index under
 * the Activity key, which the gameplay scene reads, then loads GamePlay asynchronously while
 * filling sliderBar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class LevelSelection : MonoBehaviour
{
    public Transform levels;
    public GameObject loading;
    public Slider sliderBar;

    public Button playBtn;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Activity" + PlayerPrefs.GetInt("Activity"));
        Debug.Log("UnlockedLevel" + PlayerPrefs.GetInt("UnlockedLevel"));
        // The upper bound is inclusive, so UnlockedLevel 2 enables children 0, 1 and 2. levels
        // therefore needs at least UnlockedLevel + 1 children.
        for (int i = 0; i <= PlayerPrefs.GetInt("UnlockedLevel"); i++)
        {
            levels.GetChild(i).GetComponent<Button>().interactable = true;
            levels.GetChild(i).GetChild(0).GetComponent<Image>().enabled = false;
        }
        try
        {
            GoogleAnalytics.instance.LogScreen("level Selection");

        }
        catch
        {

        }
    }

    public void Back()
    {
        loading.SetActive(true);
        StartCoroutine(loadScene("MainMenu"));

    }

    public void PlayLvl(int lvl)
    {
        loading.SetActive(true);
        PlayerPrefs.SetInt("Activity", lvl);
        StartCoroutine(loadScene("GamePlay"));
        // The scene load has already started, so ad or analytics failures are swallowed without
        // affecting it.
        try
        {
            AddsCalling.Show_Ads();
            // Logs the level as a 1-based number.
            GoogleAnalytics.instance.LogScreen((lvl + 1).ToString());

        }
        catch
        {

        }

    }

    IEnumerator loadScene(string sceneName)
    {
        AsyncOperation sync = SceneManager.LoadSceneAsync(sceneName);
        while (!sync.isDone)
        {
            float progress = Mathf.Clamp01(sync.progress / .99f);
            sliderBar.value = progress;
            yield return null;
        }
    }

}
