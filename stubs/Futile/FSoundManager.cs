// Part of the stand-in replacement for Futile (draws nothing): sound without a sound device. A played clip is only
// recorded on its AudioSource (the clip is named after the sound or music asked for and has no length).
using System.Collections.Generic;
using UnityEngine;

public static class FSoundManager
{
	private static readonly AudioSource soundSource = new AudioSource();
	private static readonly AudioSource musicSource = new AudioSource();
	private static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	public static void PlaySound(string resourceName, float volume)
	{
		soundSource.clip = GetClip(resourceName);
		soundSource.volume = volume;
		soundSource.time = 0f;
		soundSource.Play();
	}

	// This game's addition: PlaySound that hands back the clip.
	public static AudioClip PlaySoundGetBackClip(string resourceName, float volume)
	{
		PlaySound(resourceName, volume);
		return soundSource.clip;
	}

	public static void PlayMusic(string resourceName, float volume)
	{
		musicSource.clip = GetClip(resourceName);
		musicSource.volume = volume;
		musicSource.loop = true;
		musicSource.time = 0f;
		musicSource.Play();
	}

	public static void StopMusic() => musicSource.Stop();

	public static void UnloadAllSounds() => clips.Clear();

	public static AudioSource getMusicAudioSource() => musicSource;

	public static AudioSource getSoundSource() => soundSource;

	private static AudioClip GetClip(string resourceName)
	{
		if (!clips.TryGetValue(resourceName, out AudioClip clip))
		{
			clip = new AudioClip { name = resourceName };
			clips[resourceName] = clip;
		}
		return clip;
	}
}
