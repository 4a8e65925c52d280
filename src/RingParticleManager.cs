/*
 * Leads the player through the current activity's rings in order. Init collects the children of
 * ActivitiesRing[ActivityPref] and points GameManager's arrow at the first one. Each
 * IncrementActivityRing call hides the current ring, shows the next and points the arrow at it.
 */
using UnityEngine;

public class RingParticleManager : MonoBehaviour
{
    public GameObject[] ActivitiesRing;
    public static RingParticleManager instance;

    public GameObject[] CurrentActivityRing;
    private int Ring;
    private int MaxRing;


    public void Init()
    {
        GetActivites();
    }
    private void GetActivites()
    {

        CurrentActivityRing = new GameObject[ActivitiesRing[PlayerPrefsManager.ActivityPref].transform.childCount];
        GameObject currentActivity = ActivitiesRing[PlayerPrefsManager.ActivityPref];
        for (int i = 0; i < CurrentActivityRing.Length; i++)
        {
            CurrentActivityRing[i] = currentActivity.transform.GetChild(i).gameObject;
        }

        MaxRing = CurrentActivityRing.Length;
        GameManager.instance.arrow.Target = CurrentActivityRing[0].transform;
    }




    public void IncrementActivityRing()
    {
        // After the last ring, Ring equals MaxRing and further calls do nothing.
        if (Ring < MaxRing)
        {
            CurrentActivityRing[Ring].SetActive(false);
            Ring++;
            if (Ring < MaxRing)
            {
                CurrentActivityRing[Ring].SetActive(true);
                GameManager.instance.arrow.Target = CurrentActivityRing[Ring].transform;
            }
        }
    }

    private void Awake()
    {
        instance = this;
    }
}
