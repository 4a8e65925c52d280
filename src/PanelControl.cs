/*
 * Gives UI buttons a way to hide both GameManager control objects and to stop game time.
 */
using UnityEngine;

public class PanelControl : MonoBehaviour
{
    public void ControlOff()
    {
        GameManager.instance.control.SetActive(false);
        GameManager.instance.CarControl.SetActive(false);
    }
    public void timeOfff()
    {
        Time.timeScale = 0;

    }

}
