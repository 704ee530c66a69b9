using UnityEngine;

/// <summary>
/// Moves the player. Each Move is one step of walkSpeed times the Boost multiplier, turned to the
/// player's facing.
/// </summary>
public class FPSController : MonoBehaviour
{
    public float walkSpeed = 1f;
    float boost = 1f;

    public void Move(Vector3 direction)
    {
        transform.position += transform.rotation * direction * walkSpeed * boost;
    }

    public void Boost(float multiplier)
    {
        boost = multiplier;
    }
}
