/*
 * Each sound, keyed by its resolved url, gets one AudioSource on a shared object that survives
 * scene loads. The first play of a sound creates its source and starts an asynchronous load, whose
 * callback sets the clip and plays it. Later plays reuse that source. The mute state is kept so
 * that sources created after muting also start muted.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Plays the game's sounds by name: loads each clip from its audio path once, keeps one
	/// source per sound on a lasting object, and mutes or resumes them all.
	/// </summary>
	public static class AudioManager
	{
		private static GameObject root;
		private static Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();
		private static Dictionary<int, string> beginMusic = new Dictionary<int, string>();
		private static bool muted;

		public static void play(string name, bool loop = false)
		{
			// While AudioUtil's global mute is on, nothing plays and no source is created.
			if (AudioUtil.isAllMute || string.IsNullOrEmpty(name)) return;
			string url = toUrl(name);
			AudioSource source;
			if (sources.TryGetValue(url, out source)) {
				source.loop = loop;
				// If the clip is still loading it is skipped here, and onLoaded plays it when the
				// clip arrives.
				if (source.clip != null) source.Play();
				return;
			}
			source = getRoot().AddComponent<AudioSource>();
			source.loop = loop;
			source.mute = muted;
			sources[url] = source;
			LoadManager.getInstance().LoadAudio(url, onLoaded, source);
		}

		public static void playBeginMusic(string name, int level)
		{
			string last;
			// Only one begin-music name is kept per level, and the previous one at that level
			// stops before the new one plays.
			if (beginMusic.TryGetValue(level, out last)) stop(last);
			beginMusic[level] = name;
			play(name, false);
		}

		public static void stop(string name)
		{
			AudioSource source;
			if (name != null && sources.TryGetValue(toUrl(name), out source)) source.Stop();
		}

		public static bool isPlaying(string name)
		{
			AudioSource source;
			return name != null && sources.TryGetValue(toUrl(name), out source) && source.isPlaying;
		}

		public static void muteAllMusic()
		{
			setMute(true);
		}

		public static void playAllMusic()
		{
			setMute(false);
		}

		private static void setMute(bool mute)
		{
			muted = mute;
			foreach (AudioSource source in sources.Values) source.mute = mute;
		}

		private static void onLoaded(LoadParam param)
		{
			AudioSource source = param.customParam as AudioSource;
			if (source == null || param.audioClip == null) return;
			source.clip = param.audioClip;
			source.Play();
		}

		private static string toUrl(string name)
		{
			// A name containing a slash is used as a path as it is, while a bare name such as
			// "btn_click" goes through the audio path helper.
			return name.Contains("/") ? name : UrlManager.GetAudioPath(name);
		}

		private static GameObject getRoot()
		{
			if (root == null) {
				root = new GameObject("audioManager");
				Object.DontDestroyOnLoad(root);
			}
			return root;
		}
	}
}
