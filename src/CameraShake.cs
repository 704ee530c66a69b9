/*
 * Jitters a transform around the local position captured on enable while shakeDuration counts
 * down, then holds it there.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public Transform camTransform;

	public float shakeDuration;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;

	Vector3 originalPos;

	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent<Transform>();
		}
	}

	void OnEnable()
	{
		originalPos = camTransform.localPosition;
	}

	void Update()
	{
		if (shakeDuration > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

			// With decreaseFactor 2, a shakeDuration of 1 runs out after 0.5 seconds of frames.
			shakeDuration -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
