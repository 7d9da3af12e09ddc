/*
 * Lets the object be dragged with the mouse in two dimensions.
 */
using UnityEngine;

public class Mover : MonoBehaviour {

    public Vector2 offset;
    public bool move = false;

    void OnMouseDown()
    {
        move = true;
        // Storing the gap between the object and the cursor keeps the object from jumping its
        // centre to the cursor.
        offset = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

	void OnMouseEnter()
	{
		
	}

	void OnMouseExit()
	{
		
	}

	void OnMouseUp()
    {
        move = false;
    }

    void Update()
    {
        if (move && Input.GetMouseButton(0))
        {
            Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            Vector2 objectPos = Camera.main.ScreenToWorldPoint(mousePos);
            // z is kept and x and y follow the cursor plus the offset. Example: grabbed 1 unit
            // left of the cursor, the object stays 1 unit left of it.
            transform.position = new Vector3((objectPos + offset).x, (objectPos + offset).y, transform.position.z);
        }
    }
}
