/*
 * Types the word string into this object's Text one character at a time, waiting delayTime between
 * characters. It plays typeSound for each character that is not a space. Characters are added to
 * whatever text is already there, not written over it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class TypeWriterEffect : MonoBehaviour {
    public float delayTime;
    public AudioClip typeSound;
    public AudioSource audio;
    public string word;

    public Text textComponent;
    // Use this for initialization
    void Start () {
        textComponent = gameObject.GetComponent<Text>();
        audio = gameObject.GetComponent<AudioSource>();
        StartCoroutine("TypeText");


    }
    IEnumerator TypeText()
    {
        foreach(char letter in word.ToCharArray())
        {
            textComponent.text += letter;
            if(typeSound != null)
            {
                if(letter != ' ')
                {
                    audio.PlayOneShot(typeSound);
                }
            }
            // The delay also follows spaces and the last character, so the coroutine ends one
            // delayTime after the final letter.
            yield return new WaitForSeconds(delayTime);
        }
    }
	// Update is called once per frame
	void Update () {
		
	}
}
