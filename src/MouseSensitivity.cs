/*
 * The mouse sensitivity is kept on an object that survives scene loads. Each frame it is copied
 * into the MoveCam on the object named Main Camera, so the value set by AdjustMouseSensitivity
 * reaches the camera in any scene.
 */
using UnityEngine;

public class MouseSensitivity : MonoBehaviour
{
    private float mouseSensitivity = 50f;

    GameObject mainCamera;

    private void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // The search runs every frame because each loaded scene brings its own camera object.
        mainCamera = GameObject.Find("Main Camera");
        if (mainCamera != null)
        {
            Debug.Log(mainCamera);
            Debug.Log(mouseSensitivity);

            if (mainCamera.GetComponent<MoveCam>() != null)
            {
                mainCamera.GetComponent<MoveCam>().mouseSensitivity = mouseSensitivity;
            }
        }
    }

    public void AdjustMouseSensitivity (float newMouseSensitivity)
    {
        mouseSensitivity = newMouseSensitivity;
    }
}
