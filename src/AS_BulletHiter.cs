using UnityEngine;

/// <summary>
/// Marks an enemy's collider as a target for AS_Bullet. EnemiesmoveAi handles the death.
/// </summary>
public class AS_BulletHiter : MonoBehaviour
{
	public void Hit (int damage)
	{
		GetComponent<EnemiesmoveAi>().health -= damage;
	}
}
