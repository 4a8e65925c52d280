/*
 * Runs the parking meter. While a Player-tagged collider is inside this trigger, increasing raises
 * Parking_slider by 0.04 every 0.1 s. When it leaves, decreasing lowers the slider at the same
 * rate and hides it at 0. The coroutines are started and stopped by name, so each switch cancels
 * the other. Reaching 1 completes the activity and stops the timer, the controls, the car and the
 * camera.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour
{
    public Slider Parking_slider;

    private void OnTriggerEnter(Collider other)
    {
        // The slider appears for any collider that enters; only the Player starts it filling.
        Parking_slider.gameObject.SetActive(true);
    
        if (other.gameObject.CompareTag("Player"))
        {
            StopCoroutine("decreasing");
            StartCoroutine("increasing");


        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            StopCoroutine("increasing");
            StartCoroutine("decreasing");
        }
    }

    /// <summary>
    /// Starting from 0, 25 steps of 0.04 reach 1, which is about 2.5 s of parking. The won
    /// flag makes the win block run once per run of this coroutine.
    /// </summary>
    IEnumerator increasing()
    {
        bool won =false;
        while (Parking_slider.value <= 1)
        {
            yield return new WaitForSeconds(0.1f);
            Parking_slider.value += 0.04f;
            if (Parking_slider.value == 1 && !won)
            {
                ActitivityManager.instance.ActivityComplete();
                GameManager.instance.GameTimer.enabled = false;
                GameManager.instance.ControlOff();
                print("speaker");
                // The timer was disabled just above, so TotalStars can no longer drop after it is
                // read here.
                int starCount = FindObjectOfType<MyTimer>().TotalStars;
                for (int i = 0; i < starCount; i++)
                {
                    GameManager.instance.stars[i].SetActive(true);
                }
                Parking_slider.gameObject.SetActive(true);
                // The slider stays active but is made invisible.
                Parking_slider.GetComponent<CanvasGroup>().alpha=0;
                GameManager.instance.Player.GetComponent<Rigidbody>().isKinematic = true;
                // The car is made kinematic and the camera turned off, so the scene holds still
                // behind the win panel.
                GameManager.instance.PlayerCamera.SetActive(false);

                won = true;
            }
        }
    }

    IEnumerator decreasing()
    {
        while (Parking_slider.value >= 0)
        {
            yield return new WaitForSeconds(0.1f);
            Parking_slider.value -= 0.04f;
            if (Parking_slider.value == 0)
            {
                Parking_slider.gameObject.SetActive(false);
            }
        }
    }
}
