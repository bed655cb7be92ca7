using UnityEngine;

/// <summary>
/// Plays the game's sound effects through this object's AudioSource. Scripts reach it through the
/// static instance, which the scene's controller sets in Awake.
/// </summary>
public class AudioController : MonoBehaviour
{
	public static AudioController instance;

	//one clip for each SoundEffects value, in the enum's order
	public AudioClip[] clips;

	private AudioSource source;

	void Awake ()
	{
		instance = this;
		source = GetComponent<AudioSource> ();
	}

	public void playSoundEffect (SoundEffects effect)
	{
		source.PlayOneShot (clips [(int)effect]);
	}
}
