using UnityEngine;

/// <summary>
/// Turns the camera by the mouse axes each frame.
/// </summary>
public class CameraRotation : MonoBehaviour
{
	public float sensitivity = 2f;

	public virtual void Update()
	{
		transform.localEulerAngles += new Vector3(-Input.GetAxis("Mouse Y"), Input.GetAxis("Mouse X"), 0) * sensitivity;
	}
}
