// Replacement for the Audio Toolkit AudioController: no sound is made. It keeps what plays
// (printing a sound when it is not among the last ones played, so repeated shots do not flood the
// log) and prints each category's volume, so the options can be seen to work.
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
	internal static readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();
	internal static readonly List<string> playing = new List<string>();

	static void Started(string audioID)
	{
		if (!playing.Contains(audioID)) Debug.Log("AudioController.Play " + audioID);
		playing.Add(audioID);
		if (playing.Count > 50) playing.RemoveAt(0);
	}

	public static void Play(string audioID) { Started(audioID); }
	public static void Play(string audioID, Transform parentObj) { Started(audioID); }
	public static void Play(string audioID, float volume, float delay = 0f, float startTime = 0f) { Started(audioID); }

	public static void PlayMusic(string audioID, float volume = 1f, float delay = 0f, float startTime = 0f) { Started(audioID); }

	public static void Stop(string audioID, float fadeOut) { playing.RemoveAll(id => id == audioID); }
	public static void StopAll() { playing.Clear(); Debug.Log("AudioController.StopAll"); }

	public static void SetCategoryVolume(string name, float volume)
	{
		categoryVolumes[name] = volume;
		Debug.Log("AudioController.SetCategoryVolume " + name + " " + volume);
	}
}
