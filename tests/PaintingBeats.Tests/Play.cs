using System;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PaintingBeats;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game made as Program makes it, in a fresh state as a new process would have (GameState is static),
/// with pads pressed and frames stepped through the stand-in, and the console (cues, message boxes) kept.
/// </summary>
class Play
{
    public readonly Gamemain Game;
    public readonly string Storage;
    readonly StringWriter console = new StringWriter();

    static readonly FieldInfo[] fields = typeof(GameState).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
    static readonly object[] start = Array.ConvertAll(fields, f => Copy(f.GetValue(null)));

    static object Copy(object value)
    {
        Array array = value as Array;
        return array == null ? value : array.Clone();
    }

    public Play(string storage = null)
    {
        for (int i = 0; i < fields.Length; i++) fields[i].SetValue(null, Copy(start[i]));
        for (PlayerIndex pad = PlayerIndex.One; pad <= PlayerIndex.Four; pad++) GamePad.SetState(pad, new GamePadState());
        Guide.SimulateTrialMode = true;
        Guide.IsVisible = false;
        Storage = storage ?? Directory.CreateTempSubdirectory("pb").FullName;
        Environment.SetEnvironmentVariable("XNA_STORAGE_ROOT", Storage);
        Console.SetOut(console);
        Game = new Gamemain();
    }

    /// <summary>What the console got since the last call.</summary>
    public string Output()
    {
        string text = console.ToString();
        console.GetStringBuilder().Clear();
        return text;
    }

    public T Get<T>(string field)
    {
        return (T)typeof(Gamemain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
    }

    public DrawnSprite[] Drawn(Texture2D texture)
    {
        return Game.GraphicsDevice.DrawnSprites.FindAll(s => s.Texture == texture).ToArray();
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++) Game.Tick();
    }

    public void Hold(PlayerIndex pad, Vector2 leftStick, Vector2 rightStick, params Buttons[] buttons)
    {
        GamePad.SetState(pad, new GamePadState(leftStick, rightStick, 0, 0, buttons));
    }

    public void Hold(params Buttons[] buttons)
    {
        Hold(PlayerIndex.One, new Vector2(), new Vector2(), buttons);
    }

    /// <summary>Pad One presses for one frame, then releases for one.</summary>
    public void Press(params Buttons[] buttons)
    {
        Hold(buttons);
        Game.Tick();
        Hold();
        Game.Tick();
    }

    public void ToMenu()
    {
        Frames(20);
        Press(Buttons.Start);
    }

    public void ToStageSelect()
    {
        ToMenu();
        Press(Buttons.A);
        Frames(60);
    }

    /// <summary>From the title to the frame on which the stage's song starts.</summary>
    public void ToStage(int page, int map)
    {
        ToStageSelect();
        for (int i = 0; i < page; i++)
        {
            Press(Buttons.DPadRight);
            Frames(25);
        }
        for (int i = 0; i < map; i++) Press(Buttons.DPadDown);
        Press(Buttons.A);
        while (GameState.TitleFlag == 1 || GameState.stagetitlefade < 63) Game.Tick();
    }

    /// <summary>Steps until a note is in the given timing window, then pushes a direction on the next frame.</summary>
    public void PushOn(int timing, Buttons direction)
    {
        do Game.Tick(); while (GameState.Timing != timing);
        Press(direction);
    }
}
