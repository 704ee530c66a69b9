/*
 * Follows the same state pattern as the crocodile script, for an elephant. State calls crossfade a
 * clip and cancel pending invokes, Attack loops every two seconds with a hit one second after each
 * bite, and Death stops the agent and records the kill. Start does not pick a clip, so the
 * component's default plays until the first state call. Health_Manager calls Death once its
 * HealthValue drops to zero or below.
 */
using UnityEngine;
using UnityEngine.AI;
public class EleAnimator : MonoBehaviour
{
    static EleAnimator Instance;
    Animation ElephantAnim;
    bool onceFlag;
    public bool isDead;

    void Awake()
    {
        Instance = this;
    }
    public static EleAnimator instance
    {
        get
        {
            return Instance;
        }
    }
    // Use this for initialization
    void Start()
    {
        ElephantAnim = GetComponent<Animation>();
        onceFlag = true;
    }

    public void Run()
    {
		if (!isDead) {
			ElephantAnim.CrossFade ("amble");
			CancelInvoke();

		}
    }

    public void Walk()
    {
		if (!isDead)
        {
            ElephantAnim.CrossFade("walk");
            CancelInvoke();

        }

    }
    public void Idle()
    {
        if (!isDead)


        {
            ElephantAnim.CrossFade("idleLookAround");
            CancelInvoke();
        }
    }
    public void Attack()
    {
        if (!isDead)
        {
           

            gameObject.GetComponent<NavigationScript>().LookAtPlayer();
            gameObject.GetComponent<AudioSource>().Play();
            ElephantAnim.CrossFade("TuskComboAttack");
            Invoke("ShowBloodScreen", 1f);

            // Timeline: Attack at 0 s hits at 1 s and bites again at 2 s, hitting at 3 s, so one
            // hit lands every two seconds.
            Invoke("Attack", 2f);
        }
    }
	void ShowBloodScreen()
	{
		GuiManager.instance.bloodImage.SetActive(false);
		GuiManager.instance.bloodImage.SetActive(true);
        GuiManager.instance.ShowScarOnHit();
        PlayerHealth.instance.ReduceHealth();
        Handheld.Vibrate();
    }

    public void Death()
    {
        Debug.Log("Death Anim Called");
        isDead = true;
		GetComponent<MapMarker>().isActive = false;
		GetComponent<NavigationScript>().enabled = false;
        ElephantAnim.CrossFade("death");
        GetComponent<NavMeshAgent>().speed = 0;
        CancelInvoke();

        onceFlag = false;
		GuiManager.instance.monstersKilled++;

        GuiManager.instance.SaveScore();

        GuiManager.instance.level6Kills.text = "" + GuiManager.instance.monstersKilled;
		

    }

}
