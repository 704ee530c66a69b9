using UnityEngine;

/// <summary>
/// While enabled, moves its object from waypoint to waypoint at speed, and stops at the last one.
/// </summary>
public class FollowPath : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed = 3f;
    int next;

    void Update()
    {
        if (next >= waypoints.Length)
        {
            return;
        }
        Vector3 toGo = waypoints[next].position - transform.position;
        float step = speed * Time.deltaTime;
        if (toGo.magnitude <= step)
        {
            transform.position = waypoints[next].position;
            next++;
        }
        else
        {
            transform.position += toGo.normalized * step;
        }
    }
}
