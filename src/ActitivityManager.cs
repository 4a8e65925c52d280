using UnityEngine;

/// <summary>
/// Sets up the current level's activity. Activities and StartPoints hold one entry per level,
/// indexed by ActivityPref like SkyBoxes and ActivitiesRing.
/// </summary>
public class ActitivityManager : MonoBehaviour
{
    public static ActitivityManager instance;
    public GameObject[] Activities;
    public GameObject[] StartPoints;

    private void Awake()
    {
        instance = this;
    }

    public void Init()
    {
        Activities[PlayerPrefsManager.ActivityPref].SetActive(true);
        GameManager.instance.SetPlayerPositionAndRotation(StartPoints[PlayerPrefsManager.ActivityPref]);
    }

    public void ActivityComplete()
    {
        GameManager.instance.ActivityComplete();
    }
}
