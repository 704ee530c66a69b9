/*
 * Explosive drum that holds a group of five enemies. Start stops their path following, hides the
 * fire object and lets physics move the drum after 0.5 s. Once drumStrength falls to zero or below
 * (it is lowered from outside), Update explodes the drum once: it shows fire, sets the first two
 * enemies' hp to 0, releases the other three onto their paths and plays a sound. EnemyKilledFirst
 * releases all five enemies instead, and sets the first two running.
 */
using UnityEngine;

public class OilDrum : MonoBehaviour {

    static OilDrum Instance;
    public static OilDrum instance
    {
        get
        {
            return Instance;
        }
    }
   
    public int drumStrength;
    public GameObject fireParticles;
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public GameObject Enemy4;
    public GameObject Enemy5;
    public bool onceFlag;
   
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // These calls have no null checks, so all five enemies must be assigned when Start runs.
        Enemy1.gameObject.GetComponent<FollowPath>().enabled = false;
        Enemy2.gameObject.GetComponent<FollowPath>().enabled = false;
        Enemy3.gameObject.GetComponent<FollowPath>().enabled = false;
        Enemy4.gameObject.GetComponent<FollowPath>().enabled = false;
        Enemy5.gameObject.GetComponent<FollowPath>().enabled = false;
        onceFlag = true;
        fireParticles.SetActive(false);
        // Invoked by method name, so renaming DrumKinematicFalse would silently stop the drum from
        // leaving kinematic mode.
        Invoke("DrumKinematicFalse", 0.5f);
    }

    void DrumKinematicFalse()
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
    }
    // Update is called once per frame
    void Update () {
		// onceFlag makes the explosion happen once, even though drumStrength stays at zero or
		// below on later frames.
		if(drumStrength <= 0 && onceFlag == true)
        {
            Debug.Log("TRUCK DESTROYED");
            Instantiate(fireParticles);
            fireParticles.SetActive(true);
            onceFlag = false;
            // Null checks skip enemies that are already destroyed. Only the first two are given
            // zero hp, while the remaining three are set moving.
            if (Enemy1) Enemy1.gameObject.GetComponent<DamageManager>().hp = 0;
            if (Enemy2) Enemy2.gameObject.GetComponent<DamageManager>().hp = 0;
            if (Enemy3) Enemy3.gameObject.GetComponent<FollowPath>().enabled = true;
            if (Enemy4) Enemy4.gameObject.GetComponent<FollowPath>().enabled = true;
            if (Enemy5) Enemy5.gameObject.GetComponent<FollowPath>().enabled = true;
            SoundManager.instance.SoundAudioSource.Play();
        }
	}

    public void EnemyKilledFirst()
    {
        // A destroyed Unity object tests false, so an enemy that has already been removed is
        // skipped.
        if (Enemy1)
        {
            Enemy1.gameObject.GetComponent<FollowPath>().enabled = true;
            Enemy1.GetComponent<Animation>().CrossFade("RunForwardFastNoGun");
        }
        if (Enemy2)
        {
            Enemy2.gameObject.GetComponent<FollowPath>().enabled = true;
            Enemy2.GetComponent<Animation>().CrossFade("RunForwardFastNoGun");
        }


        if (Enemy3) Enemy3.gameObject.GetComponent<FollowPath>().enabled = true;
        if (Enemy4) Enemy4.gameObject.GetComponent<FollowPath>().enabled = true;
        if (Enemy5) Enemy5.gameObject.GetComponent<FollowPath>().enabled = true;
    }
}
