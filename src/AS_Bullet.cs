using UnityEngine;

/// <summary>
/// The projectile that Shoot fires. It flies forward, and its ray ahead tells the scene's preset
/// when it first sees a target, when it is near it and when this frame's step reaches it.
/// </summary>
public class AS_Bullet : MonoBehaviour
{
	public float Speed = 200, DetectDistance = 100, NearDistance = 5, LifeTime = 3;
	public int Damage = 10;
	AS_ActionPreset preset;
	bool detected, near;
	RaycastHit hit;

	void Start ()
	{
		preset = (AS_ActionPreset)FindObjectOfType(typeof(AS_ActionPreset));
		preset.Shoot(gameObject);
		// A bullet that hits nothing goes by itself.
		Destroy(gameObject, LifeTime);
	}

	void Update ()
	{
		float step = Speed * Time.deltaTime;
		if (Physics.Raycast(transform.position, transform.forward, out hit, DetectDistance))
		{
			AS_BulletHiter target = hit.collider.GetComponent<AS_BulletHiter>();
			if (target)
			{
				if (!detected)
				{
					detected = true;
					preset.FirstDetected(this, target, hit.point);
				}
				if (!near && hit.distance <= NearDistance)
				{
					near = true;
					preset.TargetDetected(this, target, hit.point);
				}
				if (hit.distance <= step)
				{
					preset.TargetHited(this, target, hit.point);
					target.Hit(Damage);
					Destroy(gameObject);
					return;
				}
			}
		}
		transform.position += transform.forward * step;
	}
}
