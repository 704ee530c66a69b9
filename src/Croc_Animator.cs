/*
 * Drives a crocodile enemy's legacy Animation clips and the damage it deals to the player. Other
 * scripts switch its state through Run, Walk, Idle, Attack and Death. Run, Walk and Idle each
 * crossfade a clip and call CancelInvoke, which is what ends an attack loop. Attack schedules a
 * hit on the player and then schedules itself again, so hits repeat until another state call or
 * Death. Death sets isDead, which makes every later state call do nothing, and reports the kill to
 * GuiManager.
 */
using UnityEngine;
using UnityEngine.AI;
public class Croc_Animator : MonoBehaviour
{
    /// <summary>
    /// Holds whichever instance ran Awake last, so with several crocodiles in a scene only one is
    /// reachable through instance.
    /// </summary>
    static Croc_Animator Instance;
    Animation CrocAnim;
    bool onceFlag;
    public bool isDead;

    void Awake()
    {
        Instance = this;
    }
    public static Croc_Animator instance
    {
        get
        {
            return Instance;
        }
    }
    // Use this for initialization
    void Start()
    {
        CrocAnim = GetComponent<Animation>();
        onceFlag = true;
        Walk();
    }

    public void Run()
    {
        if (!isDead)
        {
            CrocAnim.CrossFade("run");
            // CancelInvoke drops every pending Invoke on this component, including a hit that
            // Attack has already scheduled.
            CancelInvoke();

        }
    }

    public void Walk()
    {
        if (!isDead)
        {
            CrocAnim.CrossFade("walk");
            CancelInvoke();

        }

    }
    public void Idle()
    {
        if (!isDead)


        {
            CrocAnim.CrossFade("swim");
            CancelInvoke();
        }
    }
    /// <summary>
    /// Calls itself again every 1 second, so bites and hits come twice as often as the hen's
    /// 2-second loop. Run, Walk, Idle and Death cancel it.
    /// </summary>
    public void Attack()
    {
        if (!isDead)
        {
            Debug.Log("Attacked " + this.gameObject.name);

            gameObject.GetComponent<NavigationScript>().LookAtPlayer();
            
            gameObject.GetComponent<AudioSource>().Play();
            CrocAnim.CrossFade("biteHigh");
            Invoke("ShowBloodScreen", 1f);

            Invoke("Attack", 1f);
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
        CrocAnim.CrossFade("death");
        GetComponent<NavMeshAgent>().speed = 0;
        CancelInvoke();

        onceFlag = false;
        GuiManager.instance.monstersKilled++;

        GuiManager.instance.SaveScore();

        GuiManager.instance.level6Kills.text = "" + GuiManager.instance.monstersKilled;


    }

}
