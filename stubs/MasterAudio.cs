// Stand-in for Master Audio (the sound system): it prints each sound a player would hear, and keeps
// the names played so a test can read them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        /// <summary>Stand-in only: every sound and playlist heard, in order.</summary>
        public static readonly List<string> played = new List<string>();
        static bool muted;

        public static void PlaySoundAndForget(string sound)
        {
            Hear("sound", sound);
        }

        public static void PlaySound3DAndForget(string sound, Transform source)
        {
            Hear("sound", sound);
        }

        public static void StartPlaylist(string playlist)
        {
            Hear("playlist", playlist);
        }

        public static void MuteEverything()
        {
            muted = true;
        }

        public static void UnmuteEverything()
        {
            muted = false;
        }

        static void Hear(string kind, string name)
        {
            if (muted) return;
            played.Add(name);
            Console.WriteLine(kind + " " + name);
        }
    }
}
