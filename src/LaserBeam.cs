/*
 * Each frame casts a ray from the main camera through a screen point offset from endPoint's
 * position and, on a hit, draws a two-point line from this object to one unit off the surface.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class LaserBeam : MonoBehaviour
{
    Vector2 mouse;
    RaycastHit hit;

    float range = 2000;
    private LineRenderer line;
    public Material lineMaterial;
    public GameObject endPoint;

    void Start ()
    {
        line = GetComponent<LineRenderer>();
        line.SetVertexCount(2);
        line.GetComponent<Renderer>().material = lineMaterial;
        line.SetWidth(0.01f, 0.01f);
    }

    void Update ()
    {
        Ray screenCenter = Camera.main.ScreenPointToRay(new Vector3(endPoint.transform.position.x, endPoint.transform.position.y - 30, endPoint.transform.position.z - 50));
        if (Physics.Raycast(screenCenter, out hit, range))
        {
            // On frames with no hit, the line keeps its last positions.
            line.enabled = (true);
            line.SetPosition (0, transform.position);
            line.SetPosition(1, hit.point + hit.normal);
        }
    }
}
