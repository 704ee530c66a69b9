/*
 * Steers an enemy's NavMeshAgent toward the object tagged "Player" by distance bands: attack and
 * stop at 5 or less, run at speed 5 from 6 to 25, and do something else beyond 25. In idle1 and
 * idle2 modes the enemy only chases once the player is within 25, and beyond that it calls the
 * matching BullAnimator idle method. In the default mode it always tracks the player and walks at
 * speed 3.5 when far away. Entering a band clears that band's flag and sets the others, so each
 * animation message is sent once per entry rather than every frame.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavigationScript : MonoBehaviour
{
    /// <summary>
    /// Each enemy overwrites this in Awake, so it holds whichever instance woke last.
    /// </summary>
    static NavigationScript Instance;
    public static NavigationScript instance
    {
        get
        {
            return Instance;
        }
    }

    public bool idle1;
    public bool idle2;
    public GameObject target;

    public bool onceFlagAttack;
    public bool onceFlagRun;
    public bool onceFlagWalk;

   
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        onceFlagWalk = onceFlagRun = onceFlagAttack = true;
        // The target is looked up only once, here, and Update reads it on every frame. A
        // Player-tagged object must therefore exist when Start runs.
        target = GameObject.FindGameObjectWithTag("Player");
    }
    // Update is called once per frame
    void Update()
    {

        if (idle1)
        {
            float distance = Vector3.Distance(gameObject.transform.position, target.transform.position);

            // At a distance of 4 with the attack flag set, the enemy faces the player, attacks and
            // stops, and clears the flag. Later frames at the same distance do nothing until the
            // enemy leaves this band. Distances strictly between 5 and 6 match no branch, so the
            // current state carries on.
            if (distance <= 5 && onceFlagAttack == true)
            {
                LookAtPlayer();
                this.gameObject.GetComponent<NavMeshAgent>().SetDestination(target.transform.position);
                this.gameObject.SendMessage("Attack");
                this.gameObject.GetComponent<NavMeshAgent>().speed = 0f;
                onceFlagAttack = false;
                onceFlagRun = true;
                onceFlagWalk = true;

            }
            else if (distance <= 25 && distance >= 6 && onceFlagRun == true)
            {
                // On entering the 6–25 band the enemy starts running. Later frames in the band
                // fall through to the next branch, which only refreshes the destination.
                this.gameObject.GetComponent<NavMeshAgent>().SetDestination(target.transform.position);
                this.gameObject.SendMessage("Run");

                this.gameObject.GetComponent<NavMeshAgent>().speed = 5f;
                onceFlagRun = false;
                onceFlagAttack = true;
                onceFlagWalk = true;
            }
            else if (distance <= 25 && distance >= 6)
                this.gameObject.GetComponent<NavMeshAgent>().SetDestination(target.transform.position);
            else if (distance > 25 && onceFlagWalk == true)
            {
                // onceFlagWalk is never cleared in this mode, so beyond 25 idle1 is called on
                // every frame, and the agent's destination is not updated.
                this.gameObject.GetComponent<BullAnimator>().idle1();
            }
        }

        else if (idle2)
        {
            // Mirrors the idle1 branch but ends in BullAnimator.idle2. It is reached only when
            // idle1 is false.
            float distance = Vector3.Distance(gameObject.transform.position, target.transform.position);

            if (distance <= 5 && onceFlagAttack == true)
            {
                LookAtPlayer();
                this.gameObject.GetComponent<NavMeshAgent>().SetDestination(target.transform.position);
                this.gameObject.SendMessage("Attack");
                this.gameObject.GetComponent<NavMeshAgent>().speed = 0f;
                onceFlagAttack = false;
                onceFlagRun = true;
                onceFlagWalk = true;

            }
            else if (distance <= 25 && distance >= 6 && onceFlagRun == true)
            {
                this.gameObject.GetComponent<NavMeshAgent>().SetDestination(target.transform.position);
                this.gameObject.SendMessage("Run");

                this.gameObject.GetComponent<NavMeshAgent>().speed = 5f;
                onceFlagRun = false;
                onceFlagAttack = true;
                onceFlagWalk = true;
            }
            else if (distance <= 25 && distance >= 6)
                this.gameObject.GetComponent<NavMeshAgent>().SetDestination(target.transform.position);
            else if (distance > 25 && onceFlagWalk == true)
            {
                this.gameObject.GetComponent<BullAnimator>().idle2();
            }
        }

        else
        {
            float distance = Vector3.Distance(gameObject.transform.position, target.transform.position);
            // The destination is refreshed on every frame before the band checks, so the agent
            // keeps following the player in all bands.
            this.gameObject.GetComponent<NavMeshAgent>().SetDestination(target.transform.position);

            if (distance <= 5 && onceFlagAttack == true)
            {
                LookAtPlayer();
                this.gameObject.SendMessage("Attack");
                this.gameObject.GetComponent<NavMeshAgent>().speed = 0f;
                onceFlagAttack = false;
                onceFlagRun = true;
                onceFlagWalk = true;
            }
            else if (distance <= 25 && distance >= 6 && onceFlagRun == true)
            {
                this.gameObject.SendMessage("Run");

                this.gameObject.GetComponent<NavMeshAgent>().speed = 5f;
                onceFlagRun = false;
                onceFlagAttack = true;
                onceFlagWalk = true;
            }
            else if (distance > 25 && onceFlagWalk == true)
            {
                // Beyond 25 the enemy walks at 3.5 instead of idling. Resetting the other flags
                // lets a later approach trigger Run or Attack again.
                this.gameObject.SendMessage("Walk");
                this.gameObject.GetComponent<NavMeshAgent>().speed = 3.5f;
                onceFlagWalk = false;
                onceFlagRun = true;
                onceFlagAttack = true;
            }
        }

    }

    public void LookAtPlayer()
    {
        // Transform.LookAt aims straight at the point, so the enemy tilts up or down if its height
        // differs from the player's.
        gameObject.transform.LookAt(target.transform.position);
        Debug.Log(gameObject.name);
    }
}
