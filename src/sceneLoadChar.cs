/*
 * Starts the character selection music and loads the LevelSelection scene synchronously when the
 * button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneLoadChar : MonoBehaviour
{
    void Start()
    {
        FindObjectOfType<SoundManager>().CharacterSelectionSound();
    }

    void Update()
    {

    }

    public void LoadLevelSelect()
    {
        SceneManager.LoadScene("LevelSelection");
    }
}
