/*
 * Plays this creature's legacy Animation clips and runs its attack loop, ignoring every animation
 * request once dead. Attack reschedules itself every 2 seconds and lands a hit 1 second into each
 * cycle, which damages the player. Death stops movement, hides the map marker and records a kill.
 */
using UnityEngine;
using UnityEngine.AI;

public class BullAnimator : MonoBehaviour {

	public Animation BullAnim;
	public Animator henAnim;

	
	// Use this for initialization
	void Awake () {

		BullAnim = GetComponent<Animation>();

	}
	private bool onceFlag;
    public bool isDead;
    void Start()
    {
	
		onceFlag=true;

		Walk();
	}

	// Update is called once per frame
	void Update () {

	}
	public void Run()
	{
        if (!isDead)
        {
            BullAnim.CrossFade("run");
            // Stops a pending Attack loop and any queued hit.
            CancelInvoke();
        }
	}
	public void Walk()
	{
        if (!isDead)
        {
            BullAnim.CrossFade("hop");
            CancelInvoke();
        }
	}
	public void Attack()
	{
        if (!isDead)
        {
            GetComponent<NavigationScript>().LookAtPlayer();
            
            GetComponent<AudioSource>().Play();
            BullAnim.CrossFade("littleMove");
            Invoke("ShowBloodScreen", 1);
            // The loop repeats until another state call or Death cancels it.
            Invoke("Attack", 2);
        }
	}
	void ShowBloodScreen(){

		// Switching off first restarts the image even while it is still shown.
		GuiManager.instance.bloodImage.SetActive(false);
		GuiManager.instance.bloodImage.SetActive(true);

		GuiManager.instance.ShowScarOnHit();
		PlayerHealth.instance.ReduceHealth();
        Handheld.Vibrate();
	}
	public void Death()
	{ 
		Debug.Log("Death Anim Called");
		
    	// Set first so that later state calls do nothing.
    	isDead=true;
		GetComponent<MapMarker>().isActive=false;
		GetComponent<NavigationScript>().enabled=false;
		BullAnim.CrossFade("death");
		GetComponent<NavMeshAgent>().speed=0;
		CancelInvoke();

		onceFlag=false;
        GuiManager.instance.monstersKilled++;
        GuiManager.instance.SaveScore();
        GuiManager.instance.level6Kills.text = string.Empty + GuiManager.instance.monstersKilled;

    }
    public void idle1()
    {
        if (!isDead)
        {
            BullAnim.CrossFade("idle1");
            CancelInvoke();
        }
    }
    public void idle2()
    {
        if (!isDead)
        {
            BullAnim.CrossFade("idle2");
            CancelInvoke();
        }
    }
}
