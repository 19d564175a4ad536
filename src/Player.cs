using System.IO;
using Microsoft.Xna.Framework.Audio;

/// <summary>
/// 音の再生: the XACT engine, wave bank and sound bank made from one project of that name in Content.
/// Sound effects play once; one song (BGM) plays at a time.
/// </summary>
public class Player
{
    AudioEngine engine;
    WaveBank wave;
    SoundBank sound;
    Cue bgm;

    public Player(string name)
    {
        engine = new AudioEngine(Path.Combine("Content", name + ".xgs"));
        wave = new WaveBank(engine, Path.Combine("Content", name + ".xwb"));
        sound = new SoundBank(engine, Path.Combine("Content", name + ".xsb"));
    }

    public void PlaySE(string cue)
    {
        sound.PlayCue(cue);
    }

    // Stops the song that is playing and plays this one.
    public void PlayBGM(string cue)
    {
        StopBGM();
        bgm = sound.GetCue(cue);
        bgm.Play();
    }

    public void StopBGM()
    {
        if (bgm != null) bgm.Stop(AudioStopOptions.Immediate);
    }

    public void Pause()
    {
        if (bgm != null) bgm.Pause();
    }

    public void SetVolume(float volume)
    {
        engine.GetCategory("Default").SetVolume(volume);
    }

    // The engine must be updated every frame.
    public void Update()
    {
        engine.Update();
    }
}
