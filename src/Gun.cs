using UnityEngine;

/// <summary>
/// The gun in hand. zoomSteps are the scope's fields of view; IndexZoom picks one while Zooming.
/// </summary>
public class Gun : MonoBehaviour
{
    public float damage = 50f;
    public float range = 1000f;
    public float[] zoomSteps = { 40f, 30f, 20f, 10f };
    public int IndexZoom;
    public bool Zooming;
}
