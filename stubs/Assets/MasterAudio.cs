// Stand-in for the Master Audio asset (DarkTonic): plays nothing; keeps the muted buses and the playlist mute.
using System.Collections.Generic;

namespace DarkTonic.MasterAudio
{
	public class MasterAudio
	{
		public static readonly HashSet<string> MutedBuses = new HashSet<string>();
		public static bool PlaylistMuted;

		public static void PlaySound(string sound) {}
		public static void StopBus(string bus) {}
		public static void MuteBus(string bus) { MutedBuses.Add(bus); }
		public static void UnmuteBus(string bus) { MutedBuses.Remove(bus); }
		public static void MutePlaylist() { PlaylistMuted = true; }
		public static void UnmutePlaylist() { PlaylistMuted = false; }
		public static void TriggerPlaylistClip(string clip) {}
	}
}
