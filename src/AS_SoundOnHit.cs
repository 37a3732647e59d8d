using UnityEngine;

/// <summary>
/// Audio source on hit, doesn't work with non-collidables.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AS_SoundOnHit : MonoBehaviour {
	
	private AudioSource audiosource;
	
	//Sound To Play
	public AudioClip[] Sounds;
	
	// Use this for initialization
	void Start ()
    {
		// audio is the Component shortcut to the attached AudioSource. Without clips, audiosource
		// stays null and Update skips.
		if (audio != null && Sounds != null && Sounds.Length > 0) //If there is an audiosource and audioclips
        {
			audiosource = audio; //Creates A constant of the attached audiosource
			
			audiosource.pitch = Time.timeScale; //If the timescale is slowed down then adjust the pitch
			
				if (audiosource.pitch < 0.5f)  // If the timescale is under 0.5 then clamp pitch to 0.5, this is so that you dont get a higher pitch to compensate.
					audiosource.pitch = 0.5f;
			
			
			// The int overload of Random.Range excludes the max, so three clips give index 0, 1 or
			// 2.
			audiosource.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]); //Chooses a random clip from the array and plays it.
		}
	}
	
	
	/// <summary>
	/// Keeps the pitch following the time scale while the clip plays.
	/// </summary>
	void Update ()
    {
		if (audiosource != null && Sounds != null && Sounds.Length > 0) //if there is an audiosource and soundclips in array..
        {
			audiosource.pitch = Time.timeScale; //If the timescale is slowed down then adjust the pitch
			
				if (audiosource.pitch < 0.5f)// If the timescale is under 0.5 then clamp pitch to 0.5, this is so that you dont get a higher pitch to compensate.
					audiosource.pitch = 0.5f;
		}
	}
}
