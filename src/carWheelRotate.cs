using UnityEngine;

public class carWheelRotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // rotation.x is a quaternion component between -1 and 1, so each frame turns roughly 4 to
        // 6 degrees per frame, tied to frame rate.
        transform.Rotate(new Vector3(transform.rotation.x+5f, 0, 0));
	}
}
