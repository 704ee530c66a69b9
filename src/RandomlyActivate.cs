/*
 * Plays a random clip from zombieSounds on this object's AudioSource, looping it when isPlayOnLoop
 * is set. HitSound switches to the single hit clip without looping. A later ActivateRandom turns
 * looping back on.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class RandomlyActivate : MonoBehaviour {
    public AudioSource zombieAD;
    public AudioClip[] zombieSounds;
    public bool isPlayOnLoop;
    public AudioClip hitSound;
    // Use this for initialization
    void Start () {
        zombieAD = GetComponent<AudioSource>();
        if (isPlayOnLoop == true)
        {
            zombieAD.loop = true;
        }
        ActivateRandom();
    }
     
    // Update is called once per frame
    void Update () {
		
	}
    public void ActivateRandom()
    {
        if (isPlayOnLoop == true)
        {
            zombieAD.loop = true;
        }

        // Integer Random.Range excludes the upper bound, so every index is valid. An empty array
        // throws.
        int clipIndex = Random.Range(0, zombieSounds.Length);
        zombieAD.clip = zombieSounds[clipIndex];
        zombieAD.Play();
    }

    public void HitSound()
    {
        zombieAD.loop = false;
        zombieAD.clip = hitSound;
        zombieAD.Play();

    }
}
