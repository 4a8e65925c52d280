/*
 * Moves RingParticleManager on to the next ring each time a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class particleOff : MonoBehaviour
{
    public GameObject particale;

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {
            RingParticleManager.instance.IncrementActivityRing();
        }
    }
}
