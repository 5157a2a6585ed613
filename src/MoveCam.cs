using UnityEngine;

public class MoveCam : MonoBehaviour
{

    public float mouseSensitivity = 250f;
    public Transform playerBody;

    float xRotation = 0f;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        // Scaled by frame time, so turning speed depends on the mouse movement per frame
        // multiplied by the sensitivity.
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        xRotation -= mouseY;
        // Clamped so the view cannot pitch past straight up or down.
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        // Yaw turns the whole body, pitch only the camera.
        playerBody.Rotate(Vector3.up * mouseX);
    }
}
