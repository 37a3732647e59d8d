/*
 * Drives the action camera through one shot by following the bullet. Shoot puts the camera one
 * unit behind the new bullet. FirstDetected and TargetDetected switch to a slowed view that
 * follows the bullet. TargetHited swings the camera to the target. Each hook returns early when
 * ActionCam is unset; otherwise it sets the camera first and then calls the base preset.
 */
using UnityEngine;

public class AP_BulletFollowPreset : AS_ActionPreset
{
	public override void Shoot (GameObject bullet) 
	{
        if (!ActionCam) return;

        // Clearing InAction lets the next FirstDetected set up the follow view again.
        ActionCam.InAction = false;
        ActionCam.ObjectLookAt = bullet;
        ActionCam.ObjectFollowing = bullet;
        ActionCam.SetPosition(bullet.transform.position - bullet.transform.forward, false);
        
		base.Shoot (bullet);
	}
	
	public override void FirstDetected (AS_Bullet bullet, AS_BulletHiter target, Vector3 point) 
	{
        if (!ActionCam) return;

        // While InAction is already true, only the base call runs, so the camera setup from an
        // earlier detection is kept.
        if (!ActionCam.InAction)
        {
		
            ActionCam.ObjectLookAt = bullet.gameObject;
		
            ActionCam.ObjectFollowing = bullet.gameObject;
            ActionCam.Follow = true;
            // One unit to the bullet's right and two units behind it, measured along the bullet's
            // own axes.
            ActionCam.SetPosition(bullet.transform.position + bullet.transform.right - bullet.transform.forward * 2, false);
            ActionCam.ActionBullet(10);
            ActionCam.SlowmotionNow(0.1f, 10);
        }
        base.FirstDetected(bullet, target, point);
	}
	
	public override void TargetDetected (AS_Bullet bullet, AS_BulletHiter target, Vector3 point) 
	{
        if (!ActionCam) return;

		if (!ActionCam.HitTarget)
		{
			
			ActionCam.ObjectLookAt = bullet.gameObject;
			ActionCam.ObjectFollowing = bullet.gameObject;
            ActionCam.ActionBullet(10);
			ActionCam.SlowmotionNow(0.01f, 10);
            ActionCam.Follow = true;
            // LengthOffset becomes 1 minus Length; for example, a Length of 5 gives -4.
            ActionCam.LengthOffset = -(ActionCam.Length - 1);
            ActionCam.SetPosition(bullet.transform.position + bullet.transform.right - bullet.transform.forward, ActionCam.Detected);
			
		}
		base.TargetDetected( bullet, target, point );
	}
	
	public override void TargetHited (AS_Bullet bullet, AS_BulletHiter target, Vector3 point) 
	{
        if (!ActionCam) return;

        // Following is turned off before the camera is placed two units to the bullet's right of
        // the hit point, looking at the target.
        ActionCam.Follow = false;
		
		ActionCam.ObjectFollowing = target.gameObject;
		ActionCam.ObjectLookAt = target.gameObject;
		ActionCam.ActionBullet(3);
		ActionCam.Slowmotion(0.05f, 3.2f);
		
		ActionCam.SetPosition(point + bullet.transform.right * 2, ActionCam.Detected);
		base.TargetHited( bullet, target, point );
	}
}
