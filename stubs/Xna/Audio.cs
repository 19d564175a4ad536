// Stand-in for XNA Game Studio 3.1 (Microsoft.Xna.Framework.Audio): XACT with the console as its speaker.
// Own code, written from the callers in this repository. The engine and banks open their files but decode
// nothing; a cue that starts, stops or pauses writes that and its name to the console.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Content;

namespace Microsoft.Xna.Framework.Audio
{
    public enum AudioStopOptions { AsAuthored, Immediate }

    public class AudioCategory
    {
        public float Volume { get; private set; }
        internal AudioCategory() { Volume = 1; }
        public void SetVolume(float volume) { Volume = volume; }
    }

    public class AudioEngine : IDisposable
    {
        readonly Dictionary<string, AudioCategory> categories = new Dictionary<string, AudioCategory>();
        public AudioEngine(string settingsFile) { ContentManager.OpenFile(settingsFile); }
        public AudioCategory GetCategory(string name)
        {
            AudioCategory category;
            if (!categories.TryGetValue(name, out category)) categories.Add(name, category = new AudioCategory());
            return category;
        }
        /// <summary>
        /// This stub's Update does nothing, while XNA's engine does its periodic audio work here.
        /// </summary>
        public void Update() { }
        public void Dispose() { }
    }

    public class WaveBank : IDisposable
    {
        public WaveBank(AudioEngine audioEngine, string nonStreamingWaveBankFilename) { ContentManager.OpenFile(nonStreamingWaveBankFilename); }
        public void Dispose() { }
    }

    public class SoundBank : IDisposable
    {
        public SoundBank(AudioEngine audioEngine, string filename) { ContentManager.OpenFile(filename); }
        public Cue GetCue(string name) { return new Cue(name); }
        public void PlayCue(string name) { GetCue(name).Play(); }
        public void Dispose() { }
    }

    public class Cue : IDisposable
    {
        internal Cue(string name) { Name = name; }
        public string Name { get; private set; }
        public bool IsPlaying { get; private set; }
        public bool IsPaused { get; private set; }
        public bool IsStopped { get { return !IsPlaying; } }

        public void Play()
        {
            if (IsPlaying) throw new InvalidOperationException("The cue is already playing.");
            IsPlaying = true;
            Console.WriteLine("[sound] play " + Name);
        }
        /// <summary>
        /// The options argument is ignored, so AsAuthored also stops at once here, while XNA lets
        /// an AsAuthored stop finish as the sound project describes.
        /// </summary>
        public void Stop(AudioStopOptions options)
        {
            if (!IsPlaying) return;
            IsPlaying = IsPaused = false;
            Console.WriteLine("[sound] stop " + Name);
        }
        public void Pause()
        {
            if (!IsPlaying || IsPaused) return;
            IsPaused = true;
            Console.WriteLine("[sound] pause " + Name);
        }
        public void Dispose() { }
    }
}
