using UnityEngine;

public class MouseSensitivity : MonoBehaviour
{
    private float mouseSensitivity = 50f;

    GameObject MouseSens;

    private void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // Searched every frame because the camera is replaced on each scene load while this object
        // persists.
        MouseSens = GameObject.Find("Main Camera");
        if (MouseSens != null)
        {
            Debug.Log(MouseSens);
            Debug.Log(mouseSensitivity);

            // Pushes the stored value onto the camera each frame, replacing MoveCam's own default
            // of 250.
            if (MouseSens.GetComponent<MoveCam>() != null)
            {
                MouseSens.GetComponent<MoveCam>().mouseSensitivity = mouseSensitivity;
            }
        }
    }

    public void AdjustMouseSensitivity (float newMouseSensitivity)
    {
        mouseSensitivity = newMouseSensitivity;
    }
}
