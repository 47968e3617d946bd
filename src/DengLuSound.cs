using UnityEngine;

/// <summary>
/// Plays the login-flow sounds on this object's AudioSource. Clips are named by their sound id;
/// UIMsgReceive loads _10300 from Resources the first time it is needed.
/// </summary>
public class DengLuSound : MonoBehaviour
{
	/// <summary>Sound 10300, played when the character screens open.</summary>
	public AudioClip _10300;

	/// <summary>Plays the clip of the given sound id; other ids replay the current clip.</summary>
	public void PlaySound(int id)
	{
		AudioSource source = GetComponent<AudioSource>();
		switch (id)
		{
			case 10300:
				source.clip = _10300;
				break;
		}
		// Fully 2D, so the volume does not depend on the listener's distance.
		source.spatialBlend = 0f;
		if (source.enabled)
		{
			source.Play();
		}
	}
}
