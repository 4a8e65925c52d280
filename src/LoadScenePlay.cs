/*
 * Runs the main menu. Start plays the menu music, resets the time scale and shows the stored cash.
 * Its buttons load character selection with a progress bar, grant rewarded cash, open store and
 * policy pages, request a rating, or confirm quitting through exitpanel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;
using TMPro;

public class LoadScenePlay : MonoBehaviour
{
    public GameObject loading;
    public Slider LoadingSlider;
    public GameObject exitpanel;
    public TextMeshProUGUI Cash;

    void Start()
    {
        FindObjectOfType<SoundManager>().MainMenuSound();
        // Gameplay can return here with timeScale at 0 (pause) or 0.0001 (win), so it is reset to
        // 1.
        Time.timeScale = 1;
        Cash.text = PlayerPrefsManager.CashPref.ToString();
        try
        {
            GoogleAnalytics.instance.LogScreen("MainMenu");

        }
        catch
        {

        }
    }
    public void LoadPlay()
    {
        loading.SetActive(true);
        StartCoroutine(loadScene("CharacterSelection"));
        try
        {
            AddsCalling.Show_Ads();
           
        }
        catch
        {

        }
    }


    public void Moregame()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    
    public void MoreCash()
    {
        // Adds c cash one scaled second after the rewarded ad is watched to its end.
        try
        {

            // The reward coroutine runs on this object, so it only pays if the menu is still
            // loaded when the callback arrives.
            AddsCalling.Show_Rewarded_Ads(() => StartCoroutine(giveReward(1)));
        }
        catch
        {

        }
    }

    IEnumerator giveReward(int c)
    {
        // This is scaled time; with timeScale set to 1 in Start it lasts one second.
        yield return new WaitForSeconds(1);
        PlayerPrefsManager.CashPref += c;
        Cash.text = PlayerPrefsManager.CashPref.ToString();
    }

    public void RateUs()
    {
        AddsCalling.Show_Rating();
    }
    public void privacyPolicy()
    {
        Application.OpenURL("https://privacy-policy.example/");

    }
    public void Exit()
    {
        exitpanel.SetActive(true);
    }
    public void YES()
    {
        Application.Quit();

    }
    public void NO()
    {
        // Closes the exit dialog by loading build scene index 1, which discards the open
        // exitpanel.
        SceneManager.LoadScene(1);
    }
    IEnumerator loadScene(string sceneName)
    {
        AsyncOperation sync = SceneManager.LoadSceneAsync(sceneName);

        while (!sync.isDone)
        {
            // Uses the same progress mapping as GameManager.loadScene.
            float progress = Mathf.Clamp01(sync.progress / .99f);
            LoadingSlider.value = progress;
            yield return null;
        }
    }
}
