/*
 * Loads the scene stored in Status.previousScene when Escape is pressed.
 */
using UnityEngine;

public class Esc : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("1");
            SceneManager.fLoadScene(Status.previousScene);
        }
    }
}
