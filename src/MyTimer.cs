/*
 * Counts down the time limit of each level and tracks its star rating. Start reads the Activity
 * key and picks the limit and two thresholds for that level. Update subtracts each frame's time,
 * draws the rest as m:ss, and takes away a star the first time the time falls below each
 * threshold. TotalStars starts at 3, so it ends at 1, 2 or 3, and LevelComplete and
 * GameManager.DoubleX read it. When time runs out, checkTime fails the activity once.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyTimer : MonoBehaviour
{
    public Text timerText;
    public GameObject[] star;
    public int level;
    bool failed;
    private float secondsLeft = 10;
    public string timetxt;
    private float ThreeStar;
    private float TwoStar;
    private float OneStar;

    public int TotalStars = 3;
    /// <summary>
    /// Star1Status and Star2Status make each threshold cost only one star, even though the star
    /// objects are set inactive again every frame.
    /// </summary>
    bool Star1Status, Star2Status, Star3Status = false;
    // Start is called before the first frame update
    void Start()
    {
        // A level outside 0 to 9 keeps the default 10 s with both thresholds at 0, so it loses no
        // star before the time runs out.
        level = PlayerPrefs.GetInt("Activity");
        // secondsLeft starts at the time limit. The first star is lost below ThreeStar and the
        // second below TwoStar. For level 1: 3 stars above 60 s, 2 stars down to 50 s, then 1.
        if (level == 0)
        {
            // For level 0 the 90 s limit keeps 3 stars until 15 s remain and 2 stars until 10 s
            // remain.
            secondsLeft = 90;
            ThreeStar = 15;
            TwoStar = 10;
        }
        else if (level == 1)
        {
            secondsLeft = 90;
            ThreeStar = 60;
            TwoStar = 50;
        }
        else if (level == 2)
        {
            secondsLeft = 90;
            ThreeStar = 50;
            TwoStar = 40;
        }
        else if (level == 3)
        {
            secondsLeft = 90;
            ThreeStar = 50;
            TwoStar = 40;
        }
        else if (level == 4)
        {
            secondsLeft = 150;
            ThreeStar = 45;
            TwoStar = 40;
        }
        else if (level == 5)
        {
            secondsLeft = 70;
            ThreeStar = 40;
            TwoStar = 35;
        }
        else if (level == 6)
        {
            secondsLeft = 60;
            ThreeStar = 35;
            TwoStar = 25;
        }
        else if (level == 7)
        {
            secondsLeft = 150;
            ThreeStar = 70;
            TwoStar = 60;
        }
        else if (level == 8)
        {
            secondsLeft = 140;
            ThreeStar = 70;
            TwoStar = 60;
        }
        else if (level == 9)
        {
            secondsLeft = 140;
            ThreeStar = 80;
            TwoStar = 70;
        }


    }

    void Update()
    {


        // timetxt holds the value from before this frame's subtraction.
        timetxt = secondsLeft.ToString();
        secondsLeft -= Time.deltaTime;
        // With secondsLeft 75.4, this shows "1:15". Seconds are cut to whole seconds, as the
        // minutes are, and padded, so 65 s shows "1:05" and 59.7 s "0:59", not "0:60".
        var Minutes = ((int)secondsLeft / 60).ToString();
        var Seconds = ((int)secondsLeft % 60).ToString("00");
        timerText.text = Minutes + ":" + Seconds;


        if (secondsLeft < ThreeStar)
        {
            star[0].SetActive(false);


            if (Star1Status == false)
            {

                TotalStars--;
                Star1Status = true;
            }
        }
        if (secondsLeft < TwoStar)
        {
            star[1].SetActive(false);
            if (Star2Status == false)
            {
                TotalStars--;
                Star2Status = true;
            }
        }
        // Update keeps running after the timeout, so this runs every frame. The fixed text hides
        // the minus sign that formatting would show below -1 s, and failed makes checkTime act
        // only once.
        if (secondsLeft < 0)
        {

            timerText.text = "0:00";
            checkTime();

        }


    }

    public void checkTime()
    {
        if (!failed)
        {
            failed = true;
            GameManager.instance.ActivityFailed();

        }
    }
}
