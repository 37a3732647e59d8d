using UnityEngine;

/// <summary>
/// The bullet-time camera that the presets drive. It shows its view for a span of real time, follows
/// or frames the bullet and the target, and holds the time scale at a slow value for a span of real
/// time. GAMEStates resets the time scale every Update, so the scale is written again in LateUpdate.
/// </summary>
public class AS_ActionCamera : MonoBehaviour
{
	public bool InAction, HitTarget, Detected, Follow;
	public GameObject ObjectLookAt, ObjectFollowing;
	public float Length = 3, LengthOffset;
	// Per real second: how fast a smooth move closes in, and how fast Slowmotion eases the scale.
	const float Smoothness = 5, EaseSpeed = 2;
	// The scale that Slowmotion eases toward.
	public float TargetScale = 1;
	float scale = 1, slowTime, actionTime;
	Vector3 position, lookAt;
	Camera view;

	void Start ()
	{
		view = GetComponent<Camera>();
		position = transform.position;
	}

	/// <summary>
	/// Moves the camera to the point, at once or smoothly.
	/// </summary>
	public void SetPosition (Vector3 point, bool smooth)
	{
		position = point;
		if (!smooth) transform.position = point;
	}

	/// <summary>
	/// The point the camera looks at when it has no ObjectLookAt.
	/// </summary>
	public void SetLookAtPosition (Vector3 point)
	{
		lookAt = point;
	}

	/// <summary>
	/// Shows the action view for that many seconds of real time.
	/// </summary>
	public void ActionBullet (float seconds)
	{
		actionTime = seconds;
		view.enabled = true;
	}

	/// <summary>
	/// Eases the time scale toward scale and holds it there for that many seconds of real time.
	/// </summary>
	public void Slowmotion (float scale, float seconds)
	{
		TargetScale = scale;
		slowTime = seconds;
	}

	/// <summary>
	/// Sets the time scale at once and holds it for that many seconds of real time.
	/// </summary>
	public void SlowmotionNow (float scale, float seconds)
	{
		Slowmotion(scale, seconds);
		this.scale = scale;
	}

	void Update ()
	{
		float step = Time.unscaledDeltaTime;
		actionTime -= step;
		if (actionTime <= 0) view.enabled = false;
		slowTime -= step;
		if (slowTime <= 0) TargetScale = scale = 1;
		scale = Mathf.MoveTowards(scale, TargetScale, EaseSpeed * step);

		if (Follow && ObjectFollowing)
		{
			Vector3 target = ObjectFollowing.transform.position;
			transform.position = target + (transform.position - target).normalized * (Length + LengthOffset);
		}
		else
		{
			transform.position = Vector3.Lerp(transform.position, position, Smoothness * step);
		}
		if (ObjectLookAt) transform.LookAt(ObjectLookAt.transform);
		else transform.LookAt(lookAt);
	}

	void LateUpdate ()
	{
		// A paused game keeps its scale of 0.
		if (Time.timeScale != 0) Time.timeScale = scale;
	}
}
