/*
 * Fails the activity through GameManager whenever a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            GameManager.instance.ActivityFailed();
        }
    }
}
