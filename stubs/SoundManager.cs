// Stand-in for the SoundManager audio package: there is no audio device here, so it keeps the mute
// states and the names of the clips played while not muted.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class SoundManager {
	public static bool sfxMuted, musicMuted;
	public static List<string> played = new List<string>();

	public static void PlaySFX(string clip, bool looping = false, float delay = 0, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default(Vector3), Action callback = null) {
		if (!sfxMuted)
			played.Add(clip);
	}

	public static void MuteSFX(bool mute) {
		sfxMuted = mute;
	}

	public static void MuteMusic(bool mute) {
		musicMuted = mute;
	}
}
