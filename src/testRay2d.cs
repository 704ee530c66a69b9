/*
 * On a left click, casts a 2D ray upward from the mouse's screen pixel coordinates into the 2D
 * physics world and logs the name of the collider hit, or "Nothing hit".
 */
using UnityEngine;

public class testRay2d : MonoBehaviour {
    // Update is called once per frame
    

    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit2d = Physics2D.Raycast(Input.mousePosition,Vector2.up);
            if(hit2d)
            {
                Debug.Log("Button Activated" + hit2d.collider.name);
            }
            else
            {
                Debug.Log("Nothing hit");
            }

        }
    }
}
