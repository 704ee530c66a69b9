/*
 * Plays a timed intro: every element starts hidden, then a coroutine reveals them in order over
 * 19.5 seconds of waits, sets two PlayerPrefs flags and loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class IntroAnimManager : MonoBehaviour {
	public GameObject image1;
	public GameObject image2;
	public GameObject message;
	public GameObject reply;
	public GameObject phone;
	public GameObject phoneRing;
	public GameObject text1;
	public GameObject text2;
	public GameObject musicAd;

	void Awake()
	{
		// Awake runs before any Start, so the ad object is already hidden on the first frame.
		musicAd.SetActive(false);
	}

	// Use this for initialization
	void Start () {

		image1.SetActive(false);
		image2.SetActive(false);
		message.SetActive(false);
		reply.SetActive(false);
		phone.SetActive(false);
		phoneRing.SetActive(false);
		text1.SetActive(false);
		text2.SetActive(false);

		// The string must match the coroutine's method name exactly, and a rename is not caught at
		// compile time.
		StartCoroutine("PlayIntroAnimation");

	}

	IEnumerator PlayIntroAnimation()
	{
		yield return new WaitForSeconds(2.0f);
		image1.SetActive(true);
		phone.SetActive(true);
		yield return new WaitForSeconds(3.0f);
		phoneRing.SetActive(true);
		yield return new WaitForSeconds(5.0f);
		image2.SetActive(true);
		phoneRing.SetActive(false);
		phone.SetActive(false);
		yield return new WaitForSeconds(2.0f);
		message.SetActive(true);
		yield return new WaitForSeconds(1f);
		text1.SetActive(true);
		yield return new WaitForSeconds(1f);
		text2.SetActive(true);
		yield return new WaitForSeconds(4f);
		reply.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		// Code that reads these keys must use exactly these spellings.
		PlayerPrefs.SetInt("fisrtplay", 1);
		PlayerPrefs.SetInt("gamestart",0);
		// Loads build index 0; the coroutine ends without waiting for the load to finish.
		SceneManager.LoadSceneAsync(0);
	}

	// Update is called once per frame
	void Update () {

	}
}
