/*
 * Plays the game's clips through one looping AudioSource and sets itself as the static Instance in
 * Awake. Effects play as one-shots only while Sound is 1. Music plays only while Music is 1 and
 * otherwise stops.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour
{
	public static SoundHandler Instance;
	public AudioClip _acCrash;
	public AudioClip _acHorn;
	public AudioClip _acNearMiss;
	public AudioClip _acButton;
	public AudioClip _acMenuMusic;
	public AudioClip _acGameMusic;
	AudioSource mAudioSource;

	void Awake ()
	{
		Instance = this;
		mAudioSource = GetComponent<AudioSource>();
		mAudioSource.loop = true;
	}

	public void PlayCrashSound()
	{
		PlaySound(_acCrash);
	}

	public void PlayHornSound()
	{
		PlaySound(_acHorn);
	}

	public void PlayNearMissSound()
	{
		PlaySound(_acNearMiss);
	}

	public void PlayButtoSound()
	{
		PlaySound(_acButton);
	}

	public void MenuBackGround()
	{
		PlayMusic(_acMenuMusic);
	}

	public void PLayBackGroundSound()
	{
		PlayMusic(_acGameMusic);
	}

	void PlaySound(AudioClip clip)
	{
		if(PlayerPrefs.GetInt("Sound")==1)
			mAudioSource.PlayOneShot(clip);
	}

	void PlayMusic(AudioClip clip)
	{
		if(PlayerPrefs.GetInt("Music")==1)
		{
			// The music restarts only if the clip changed or has stopped, so calling
			// MenuBackGround again keeps it going.
			if(mAudioSource.clip!=clip || !mAudioSource.isPlaying)
			{
				mAudioSource.clip = clip;
				mAudioSource.Play();
			}
		}
		else
		{
			mAudioSource.Stop();
		}
	}
}
