/*
 * Drains the gate's health while enemies stay in its trigger and sounds a siren, then collapses
 * the gate and ends the game. isGameOver makes the collapse run once: panel 10 is shown, the score
 * is saved, the gate becomes a falling body, explosions start after 3 s and GuiManager's game-over
 * screen follows after 7 s.
 */
using UnityEngine;

public class GateHealth : MonoBehaviour {
	static GateHealth Instance;
	public float gateHealthValue;
	public Rigidbody gateObj;
	public GameObject[] explosionParticles;
	public GameObject syrenWarning;
	public bool isGameOver;
	void Awake()
	{
		Instance = this;
	}

	public static GateHealth instance
	{
		get
		{
			return Instance;
		}
	}
	// Use this for initialization
	void Start () {
		
		syrenWarning.gameObject.GetComponent<Animator> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerStay(Collider coli)
	{
		if (coli.gameObject.tag == "Enemy")
		{
			if (gateHealthValue > 0)
			{
				// This runs once per physics step for each enemy collider inside the trigger, so
				// 100 health lasts about 1000 steps with one enemy and about 500 with two.
				gateHealthValue-= 0.1f;
				syrenWarning.gameObject.GetComponent<Animator>().enabled = true;
				if (!syrenWarning.gameObject.GetComponent<AudioSource>().isPlaying) {
					syrenWarning.gameObject.GetComponent<AudioSource>().Play ();
				}
			}

			else if (!isGameOver)
			{
				GuiManager.instance.SetUiPanels(10);
				isGameOver = true;
				GuiManager.instance.SaveScore();
				gateObj.GetComponent<BoxCollider>().isTrigger = false;
				gateObj.useGravity = true;
				gateObj.isKinematic = false;
				Invoke("ExplodeParticles", 3f);
				Invoke("GameOver", 7f);
			}
		}
	}
	void PlaySyren()
	{
		syrenWarning.gameObject.GetComponent<AudioSource>().Play ();
	}
	void ExplodeParticles()
	{
		for(int i = 0; i< explosionParticles.Length; i++)
		{
			explosionParticles[i].SetActive(true);
		}
	}

	void GameOver()
	{
		GuiManager.instance.OnGameOver();
	}
}
