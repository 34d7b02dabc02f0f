/*
 * First-person look: vertical mouse movement pitches this transform and horizontal movement yaws
 * playerBody; both stop while menu is true.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour
{
    public float mouseSenstitivity = 100f;
    public Transform playerBody;
    float xRotation = 0f;

    public bool menu;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        if(!menu)
        {
            float mouseX = Input.GetAxis("Mouse X") * mouseSenstitivity * Time.deltaTime;
            // With sensitivity 100, an axis value of 0.5 and a 0.02 s frame, the turn is one
            // degree.
            float mouseY = Input.GetAxis("Mouse Y") * mouseSenstitivity * Time.deltaTime;

            xRotation -= mouseY;
            // Clamping to ±90 degrees keeps the view from flipping past straight up or down.
            xRotation = Mathf.Clamp(xRotation, -90f, 90f);
            transform.localRotation = Quaternion.Euler(xRotation, 0, 0);

            playerBody.Rotate(Vector3.up * mouseX);
        }
    }
}
