/*
 * Once truckHealth falls to zero or below (it is lowered from outside), the truck counts one kill
 * toward the level, shows fire and stops its path following. onceFlag limits this to one time.
 */
using UnityEngine;

public class TruckHealth : MonoBehaviour {
    public int truckHealth;
    public GameObject fireParticles;
    public bool onceFlag;

	// Use this for initialization
	void Start () {
        onceFlag = true;
        fireParticles.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        if (truckHealth <= 0 && onceFlag == true)
        {
            // This lowers the kill target that LevelManager.Update checks for level completion.
            LevelManager.instance.currentLevelKills--;
            Debug.Log("TRUCK DESTROYED");
            Instantiate(fireParticles);
            fireParticles.SetActive(true);
            onceFlag = false;
            gameObject.GetComponent<FollowPath>().speed = 0f;
        }
    }
}
