using UnityEngine;

public class UiConntlor : MonoBehaviour
{
    [System.Obsolete]
    public void Home()
    {
        // Loads build index 1 with the older LoadLevel API.
        Application.LoadLevel(1);
    }
    [System.Obsolete]
    public void Restart()
    {
        // Reloads the open scene with the same older API.
        Application.LoadLevel(Application.loadedLevel);
    }
}
