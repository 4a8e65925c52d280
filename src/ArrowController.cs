using UnityEngine;

/// <summary>
/// Arrow on each car that points at the current ring. RingParticleManager sets Target.
/// </summary>
public class ArrowController : MonoBehaviour
{
    public Transform Target;

    void Update()
    {
        transform.LookAt(Target);
    }
}
