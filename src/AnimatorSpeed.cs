/*
 * Sets the attached Animator's playback speed once, from speedValue, at startup.
 */
using UnityEngine;

public class AnimatorSpeed : MonoBehaviour {
	public float speedValue;

	void Start () {
		gameObject.GetComponent<Animator>().speed = speedValue;
	}

	void Update () {
	}
}
