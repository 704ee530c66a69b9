using UnityEngine;

public class MissionFailed : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Debug.Log("MissionFailed Name " + gameObject.name);
	}
    void OnCollisionEnter(Collision col)
    {
        // Only contact with an object tagged "spine" ends the game. Other collisions are ignored.
        if (col.gameObject.tag == "spine")
        {
            Debug.Log("MissionFailed");
            GuiManager.instance.OnGameOver();
            
            
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
}
