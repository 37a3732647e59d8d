using UnityEngine;

/// <summary>
/// The player's aim. While enabled, the axes turn the player, and Shoot fires along its facing.
/// </summary>
public class FPSInputController : MonoBehaviour
{
	// Degrees per second at full axis.
	public float sensitivity = 30;
	public float normalView = 60;
	public GameObject scope;
	public Camera cam;

	void Update ()
	{
		transform.Rotate(-Input.GetAxis("Vertical") * sensitivity * Time.deltaTime, Input.GetAxis("Horizontal") * sensitivity * Time.deltaTime, 0);
	}

	/// <summary>
	/// Hides the scope and sets the camera's field of view back to normal.
	/// </summary>
	public void zoomout ()
	{
		scope.SetActive(false);
		cam.fieldOfView = normalView;
	}
}
