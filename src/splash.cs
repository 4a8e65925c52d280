/*
 * Turns off screen sleep, then uses Invoke to load MainMenu by name after 5 scaled seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class splash : MonoBehaviour
{
    public GameObject loading;
    public Slider LoadingSlider;
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Invoke("loadScene", 5f);

    }

    void loadScene()
    {
        SceneManager.LoadScene("MainMenu");

    }
}
