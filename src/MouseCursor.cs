using UnityEngine;
public class MouseCursor : MonoBehaviour
{
    void Start()

    {

        // Only Escape unlocks; nothing in this class locks the cursor again after Start.
        Cursor.lockState = CursorLockMode.Locked; // locks cursor to middle

    }
    void OnGUI() // Makes the cursor visible again after pressing escape, useful for pausing game

    {

        if (Input.GetKeyDown(KeyCode.Escape))

        {

            Cursor.lockState = CursorLockMode.None;

        }

    }
    void Update()
    {

    }
}
