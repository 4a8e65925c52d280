/*
 * Keeps one music AudioSource alive across scenes through DontDestroyOnLoad. Each scene script
 * finds it with FindObjectOfType and calls the method for its scene, which swaps the clip and
 * restarts playback.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    AudioSource audio;
    public AudioClip MainMenu;
    public AudioClip CharacterSelection;
    public AudioClip GamePlay;
    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
        DontDestroyOnLoad(gameObject);
    }

    public void MainMenuSound()
    {
        audio.clip = MainMenu;
        audio.Play();
    }
    public void CharacterSelectionSound()
    {
        audio.clip = CharacterSelection;
        audio.Play();
    }
    public void GamePlaySound()
    {
        audio.clip = GamePlay;
        audio.Play();
    }
}
