using UnityEngine;

/// <summary>
/// Plays the game's sounds, and keeps the sound on/off flag that gameplayProperties flips.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	public bool isSounPlay = true;
	public AudioSource audioSource1, audioSource2, audioSource3;
	public AudioClip buttonSound, buttonClick, backGroundMusic;

	void Awake () {
		instance = this;
	}

	// Sound off silences everything, the music already playing included.
	void Update () {
		if (isSounPlay)
			AudioListener.volume = 1;
		else
			AudioListener.volume = 0;
	}

	public void ButtonSound()
	{
		audioSource1.PlayOneShot (buttonSound);
	}

	public void ButtonClick()
	{
		audioSource1.PlayOneShot (buttonClick);
	}

	public void backGroundMusicPlay()
	{
		audioSource1.clip = backGroundMusic;
		audioSource1.Play ();
	}
}
