using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneLoadChar : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void LoadLevelSelect()
    {
        // Synchronous load by name, with no loading bar.
        SceneManager.LoadScene("LevelSelection");
    }
}
