using UnityEngine;
using UnityEngine.UI;

public class TextSlide : MonoBehaviour {
    public Text textDescription;
    public float movementSpeed;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // Moves movementSpeed units per frame, not per second, so the scroll rate depends on frame
        // rate.
        textDescription.rectTransform.position = new Vector3(textDescription.rectTransform.position.x, textDescription.rectTransform.position.y + movementSpeed, textDescription.rectTransform.position.z);
    }
}
