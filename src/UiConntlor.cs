using UnityEngine;

public class UiConntlor : MonoBehaviour
{
    [System.Obsolete]
    public void Home()
    {
        // Loads build index 1 with the older LoadLevel API.
        Application.LoadLevel(1);
    }
    public void Restart()
    {

    }
}
