using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneLoadPlay : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }


    public void Loadplaygame()
    {
        // Loads the scene named "GamePlay" synchronously, without a loading bar.
        SceneManager.LoadScene("GamePlay");
    }
}
