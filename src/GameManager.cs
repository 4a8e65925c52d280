/*
 * Runs the GamePlay scene. Start plays the gameplay music, turns on the car whose index is
 * CharacterPref and makes it Player, hands it to the RCC camera, sets up the current activity and
 * its rings, and picks the skybox by ActivityPref. Other scripts reach this object through the
 * static instance set in Awake. The win, fail, pause and skip flows switch panels, the control
 * objects and Time.timeScale, and write progress and cash through PlayerPrefsManager. Every scene
 * change goes through loadScene, which shows LoadingPanel and fills SliderLoading.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public GameObject PausePanel;
    public GameObject WinPanel;
    public GameObject LosePanel;
    public GameObject SkipBtn;

    public GameObject Player;
    public GameObject PlayerCamera;

    public GameObject crashText;
    public GameObject control;
    public GameObject LoadingPanel;

    public GameObject CarControl;
    public GameObject partical;
    public GameObject DoubleXBtn;


    /// <summary>
    /// Set in Awake, and read by GameOver, LevelComplete, MyTimer, PanelControl and
    /// RingParticleManager.
    /// </summary>
    public static GameManager instance;
    public GameObject[] cars;
    public Slider Slider_bar;
    public Slider sliderBar;
    public Slider SliderLoading;
    public Slider Parking_slider;
    public GameObject rccController;

    public TextMeshProUGUI StarText;
    public MyTimer GameTimer;

    public GameObject AutoCam;
    public GameObject SkipPanel;

    public AudioSource MainSound;
    public AudioClip LoseSoundClip;
    public AudioClip WinSoundClip;
    public GameObject[] stars;
    public ArrowController arrow;

    public Material[] SkyBoxes;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        FindObjectOfType<SoundManager>().GamePlaySound();
        Time.timeScale = 1;
        // CharacterPref indexes cars directly, so it must lie between 0 and cars.Length - 1.
        cars[PlayerPrefsManager.CharacterPref].SetActive(true);
        Player = cars[PlayerPrefsManager.CharacterPref];
        // arrow must be set before Init, because RingParticleManager.GetActivites sets
        // arrow.Target through GameManager.instance.
        arrow = Player.GetComponentInChildren<ArrowController>();

        PlayerCamera.GetComponent<RCC_Camera>().playerCar = Player.transform;
        Init();
		// SkyBoxes needs an entry for each activity index that can be stored; elsewhere in this
		// class ActivityPref is capped at 9.
		RenderSettings.skybox = SkyBoxes[PlayerPrefsManager.ActivityPref];
        // Analytics errors are swallowed here so that a failure cannot stop Start partway.
        try
        {
            GoogleAnalytics.instance.LogScreen("GamePlay" + PlayerPrefsManager.ActivityPref);

        }
        catch
        {

        }
    }

    void Init()
    {
        ActitivityManager.instance.Init();// Activity Setup
        RingParticleManager.instance.Init(); // ring 
    }

    public void DoubleX()
    {
        // Pays StarsCount as cash once more when the rewarded ad is watched to its end, and shows
        // twice as many star objects. For example, 3 stars gives +3 cash and activates
        // stars[0..5], so stars needs at least 6 entries.
        int StarsCount = FindObjectOfType<MyTimer>().TotalStars;
        // Bonus keeps the count from before doubling, so the reward pays the earned stars and not
        // the doubled number.
        int Bonus = StarsCount;
        StarsCount = StarsCount * 2;
        for (int i = 0; i < StarsCount; i++)
        {
            stars[i].SetActive(true);
        }
        DoubleXBtn.SetActive(false);
        AddsCalling.Show_Rewarded_Ads(() => PlayerPrefsManager.CashPref += Bonus);
    }
    public void EndingParticalOn(GameObject PARTICLE)
    {
        
        PARTICLE.SetActive(true);
    }

    public void ControlOff()
    {
        control.SetActive(false);
        CarControl.SetActive(false);
    }
    public void ActivityComplete()
    {
        // open new activity UI
        WinPanel.SetActive(true);
        PlayerPrefsManager.CashPref+=3;
        // Unlocks only when the finished activity is the highest one unlocked. Finishing activity
        // 4 with 4 unlocked raises the unlocked value to 5; replaying activity 2 changes nothing;
        // activity 9 unlocks nothing more.
        if (PlayerPrefsManager.ActivityPref == PlayerPrefsManager.UnlockedActivityPref && PlayerPrefsManager.ActivityPref < 9)
        {
            PlayerPrefsManager.UnlockedActivityPref++;
        }
        // Slows the scene almost to a stop behind the win panel without setting it to exactly 0.
        Time.timeScale = 0.0001f;
        GoogleAnalytics.instance.LogScreen("LevelComplete" + PlayerPrefsManager.ActivityPref);

    }

    public void ActivityComplete(float t)
    {
        // WaitForSeconds uses scaled time, so while timeScale is 0 (pause or skip panel) the
        // delayed result is held back.
        StartCoroutine(ActivityCompletion(t));
    }

    IEnumerator ActivityCompletion(float t)
    {
        yield return new WaitForSeconds(t);
        ActivityComplete();
    }


    /// <summary>
    /// Leaves timeScale and the controls as they are. Each call shows the panel and logs again;
    /// MyTimer guards its own call with a flag, but GameOver does not.
    /// </summary>
    public void ActivityFailed()
    {
        LosePanel.SetActive(true);
        print("speaker");
        GoogleAnalytics.instance.LogScreen("LevelFailed" + PlayerPrefsManager.ActivityPref);
    }
    public void ActivityFailed(float t)
    {
        StartCoroutine(ActivityFail(t));
    }

    IEnumerator ActivityFail(float t)
    {
        yield return new WaitForSeconds(t);
        ActivityFailed();
    }
    public void ActivityPause()
    {
        PausePanel.SetActive(true);
        Time.timeScale = 0;
    }

    public void Home()
    {
        StartCoroutine(loadScene("MainMenu"));
    }
    public void Restart()
    {
        StartCoroutine(loadScene("GamePlay"));
    }

    public void Next()
    {
        // Moves to the next activity up to 9 without checking the unlocked value. At 9 the same
        // activity is loaded again.
        if (PlayerPrefsManager.ActivityPref < 9)
        {
            PlayerPrefsManager.ActivityPref++;
        }
        StartCoroutine(loadScene("GamePlay"));
    }

    public void Play()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
        control.SetActive(true);
        CarControl.SetActive(true);
    }

    public void Skip()
    {
        // Freezes time while SkipPanel is open; SkipNo restores timeScale and turns both control
        // objects back on.
        Time.timeScale = 0f;
        SkipPanel.SetActive(true);
        control.SetActive(false);
        CarControl.SetActive(false);
    }
    public void SkipNo()
    {
        Time.timeScale = 1;
        SkipPanel.SetActive(false);
        control.SetActive(true);
        CarControl.SetActive(true);
        Time.timeScale = 1;
    }
    public void SkipYes()
    {
        Time.timeScale = 1;
        // A skip unlocks the same way a win does, but pays no cash.
        if (PlayerPrefsManager.ActivityPref == PlayerPrefsManager.UnlockedActivityPref && PlayerPrefsManager.ActivityPref < 9)
        {
            PlayerPrefsManager.UnlockedActivityPref++;
        }
        if (PlayerPrefsManager.ActivityPref < 9)
        {
            PlayerPrefsManager.ActivityPref++;
        }
        StartCoroutine(loadScene("GamePlay"));
        AddsCalling.Show_Rewarded_Ads();
        // ActivityPref has already been advanced above, so the logged number is the activity after
        // the skipped one.
        GoogleAnalytics.instance.LogScreen("SipLevel" + PlayerPrefsManager.ActivityPref);
    }

    public void SetPlayerPositionAndRotation(GameObject PlayerPosition)
    {
        Player.transform.SetPositionAndRotation(PlayerPosition.transform.position, PlayerPosition.transform.rotation);
    }
    /// <summary>
    /// The coroutine runs on this object, which is destroyed when the new scene replaces this one,
    /// so the loop ends with the load.
    /// </summary>
    IEnumerator loadScene(string sceneName)
    {
        LoadingPanel.SetActive(true);
        AsyncOperation sync = SceneManager.LoadSceneAsync(sceneName);
        while (!sync.isDone)
        {
            // Maps load progress onto the slider. For example, progress 0.5 gives 0.505, and
            // anything at 0.99 or above is clamped to 1.
            float progress = Mathf.Clamp01(sync.progress / .99f);
            SliderLoading.value = progress;
            yield return null;
        }
    }

    public void SetWheelController()
    {
        // A Slider_bar value of 0 selects controller 0 and 1 selects controller 2; any other value
        // leaves the controller as it is.
        if (Slider_bar.value == 0)
        {
            rccController.GetComponent<RCC_MobileButtons>().ChangeController(0);
        }
        if (Slider_bar.value == 1)
        {
            rccController.GetComponent<RCC_MobileButtons>().ChangeController(2);
        }
    }
}
