using UnityEngine;

/// <summary>
/// Fires and zooms the gun in hand (CurrentGun) from the main camera. The scope's view follows
/// IndexZoom every frame, since the zoom slider sets it directly.
/// </summary>
public class GunHanddle : MonoBehaviour
{
    public Gun CurrentGun;
    public const float normalView = 60f;

    void Update()
    {
        if (CurrentGun.Zooming)
        {
            Camera.main.fieldOfView = CurrentGun.zoomSteps[CurrentGun.IndexZoom];
        }
    }

    /// <summary>
    /// One shot from the centre of the view: the nearest collider takes the gun's damage through
    /// the health its object carries, and a RandomlyActivate on it plays its hit sound.
    /// </summary>
    public void Shoot()
    {
        Transform view = Camera.main.transform;
        RaycastHit hit;
        if (!Physics.Raycast(new Ray(view.position, view.forward), out hit, CurrentGun.range))
        {
            return;
        }
        GameObject target = hit.collider.gameObject;
        int damage = (int)CurrentGun.damage;
        if (target.GetComponent<DamageManager>())
        {
            target.GetComponent<DamageManager>().hp -= CurrentGun.damage;
        }
        else if (target.GetComponent<Health_Manager>())
        {
            target.GetComponent<Health_Manager>().ReduceHealth(CurrentGun.damage);
        }
        if (target.GetComponent<OilDrum>())
        {
            target.GetComponent<OilDrum>().drumStrength -= damage;
        }
        if (target.GetComponent<TruckHealth>())
        {
            target.GetComponent<TruckHealth>().truckHealth -= damage;
        }
        if (target.GetComponent<RandomlyActivate>())
        {
            target.GetComponent<RandomlyActivate>().HitSound();
        }
    }

    public void Zoom()
    {
        CurrentGun.Zooming = !CurrentGun.Zooming;
        Camera.main.fieldOfView = CurrentGun.Zooming ? CurrentGun.zoomSteps[CurrentGun.IndexZoom] : normalView;
    }

    /// <summary>
    /// Moves the zoom step by step, kept within the gun's steps.
    /// </summary>
    public void ZoomAdjust(int step)
    {
        CurrentGun.IndexZoom = Mathf.Clamp(CurrentGun.IndexZoom + step, 0, CurrentGun.zoomSteps.Length - 1);
    }
}
