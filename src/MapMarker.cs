using UnityEngine;

/// <summary>
/// Marks an animal for a minimap; isActive is the flag a map would read. No map is drawn here.
/// </summary>
public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
