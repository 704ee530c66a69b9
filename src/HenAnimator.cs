/*
 * Runs the same attack loop as the elephant script, for a hen, without a static instance. Start
 * begins walking, Attack hits one second after each bite and repeats every two seconds, and Death
 * stops the agent and adds to GuiManager's kill count.
 */
using UnityEngine;
using UnityEngine.AI;
public class HenAnimator : MonoBehaviour
{
    Animation HenAnim;
    bool onceFlag;
    public bool isDead;
    // Use this for initialization
    void Start()
    {
        HenAnim = GetComponent<Animation>();
        onceFlag = true;
        Walk();
    }

    public void Run()
    {
        if (!isDead)
        {
            HenAnim.CrossFade("Run");
            CancelInvoke();

        }
    }

    public void Walk()
    {
        if (!isDead)
        {
            HenAnim.CrossFade("hen.rig|hen.walk");
            CancelInvoke();

        }

    }
    public void Idle()
    {
        // Random.Range with ints excludes the upper bound, so randomIdle is 1 or 2; 1 plays loop
        // Idle and 2 plays Fight Idle.
        int randomIdle = Random.Range(1, 3);
        if (randomIdle == 1)
        {
            HenAnim.CrossFade("loop Idle");

            CancelInvoke();
        }

        else
        {
            HenAnim.CrossFade("Fight Idle");

            CancelInvoke();
        }
    }
    public void Attack()
    {

        if (!isDead)
        {

            gameObject.GetComponent<NavigationScript>().LookAtPlayer();
            gameObject.GetComponent<AudioSource>().Play();
            HenAnim.CrossFade("Attack");
            Invoke("ShowBloodScreen", 1f);

            Invoke("Attack", 2f);
        }
    }
    void ShowBloodScreen()
    {
        // Deactivating and then activating re-enables the overlay even when it is already showing,
        // so each hit triggers it afresh.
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
        HenAnim.CrossFade("Death");
        GetComponent<NavMeshAgent>().speed = 0;
        CancelInvoke();

        onceFlag = false;

        GuiManager.instance.monstersKilled++;

        // SaveScore runs after the increment so the new count can replace a lower stored high
        // score.
        GuiManager.instance.SaveScore();

        GuiManager.instance.level6Kills.text = "" + GuiManager.instance.monstersKilled;


    }

}
