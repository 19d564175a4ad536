/*
 * Drives the title screen through a Play harness that steps frames, holds pad input and records
 * drawn sprites and text output, then checks static GameState fields. The tests cover the fade-in
 * and song start, which pad takes control and when storage gets chosen, menu wrapping and
 * held-input handling, manual page flips gated by a settle delay, and the exit entry.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class TitleTests
{
    [Fact]
    public void StartFadesInFromBlackThenPlaysTheTitleSongOnFrame17()
    {
        Play play = new Play();
        // Starting at 255 means even the first black overlay must be below full opacity, and each
        // later frame must be strictly fainter.
        byte alpha = 255;
        for (int frame = 1; frame <= 15; frame++)
        {
            play.Frames(1);
            DrawnSprite black = Assert.Single(play.Drawn(GameState.gblack));
            Assert.True(black.Color.A < alpha);
            alpha = black.Color.A;
        }
        // Frame 16 shows no overlay and no output; the song starts only on frame 17.
        play.Frames(1);
        Assert.Empty(play.Drawn(GameState.gblack));
        Assert.Equal("", play.Output());

        play.Frames(1);
        Assert.Equal("[sound] play tek06", play.Output().Trim());
        Assert.Equal(140, GameState.Bpm);
        // The second push-start sprite's height is sampled, then compared nine frames later to
        // show that it pulses.
        int glow = play.Drawn(GameState.gpushstart)[1].Destination.Height;
        play.Frames(9);
        Assert.NotEqual(glow, play.Drawn(GameState.gpushstart)[1].Destination.Height);
    }

    [Fact]
    public void TheFirstPadToPressStartControlsTheGameAndChoosesTheStorage()
    {
        Play play = new Play();
        play.Frames(20);
        // No Start press has happened yet, so saving writes no Score folder.
        play.Game.SaveAll();
        Assert.False(Directory.Exists(Path.Combine(play.Storage, "Score")));

        // Pad One stays idle while pad Three presses and then releases Start over two frames, so
        // Three becomes the controlling pad.
        play.Hold(PlayerIndex.One, new Vector2(), new Vector2());
        play.Hold(PlayerIndex.Three, new Vector2(), new Vector2(), Buttons.Start);
        play.Frames(1);
        play.Hold(PlayerIndex.Three, new Vector2(), new Vector2());
        play.Frames(1);
        Assert.Equal(PlayerIndex.Three, GameState.controllingPlayer);
        Assert.Contains("play se_decide", play.Output());
        Assert.NotEmpty(play.Drawn(GameState.gtitlemenu[0]));
        Assert.Empty(play.Drawn(GameState.gpushstart));

        play.Press(Buttons.DPadDown);
        Assert.Equal(0, GameState.titlepointer);
        // The Start press chose the storage, so saving now writes data.dat under Score.
        play.Game.SaveAll();
        Assert.True(File.Exists(Path.Combine(play.Storage, "Score", "data.dat")));
    }

    [Fact]
    public void TheMenuMovesOnFreshPushesOnlyAndWraps()
    {
        Play play = new Play();
        play.ToMenu();
        // Output drains what was written since the last call, so this discards the decide sound.
        play.Output();
        // Up from entry 0 wraps to the last entry, 2.
        play.Press(Buttons.DPadUp);
        Assert.Equal(2, GameState.titlepointer);
        Assert.Equal("[sound] play se_select", play.Output().Trim());
        // Holding Down for five frames moves only one step, from 2 back to 0.
        play.Hold(Buttons.DPadDown);
        play.Frames(5);
        Assert.Equal(0, GameState.titlepointer);
        play.Hold(PlayerIndex.One, new Vector2(), new Vector2(0, -1));
        play.Frames(3);
        play.Hold(PlayerIndex.One, new Vector2(0, 1), new Vector2());
        play.Frames(3);
        Assert.Equal(0, GameState.titlepointer);
        // Releasing all input lets the next Down count as a fresh push; moving to entry 1 and
        // pressing A opens the manual.
        play.Hold();
        play.Press(Buttons.DPadDown);
        play.Press(Buttons.A);
        Assert.Equal(1, GameState.titlestate);
    }

    [Fact]
    public void TheManualFlipsItsTwoPagesOnceSettledAndReturns()
    {
        Play play = new Play();
        play.ToMenu();
        play.Press(Buttons.DPadDown);
        play.Press(Buttons.A);
        // A flip right after opening is ignored; after 30 frames the same press turns to page 1.
        play.Press(Buttons.DPadRight);
        Assert.Equal(0, GameState.titlepage);
        play.Frames(30);
        play.Press(Buttons.DPadRight);
        Assert.Equal(1, GameState.titlepage);
        // Left right after a flip is ignored; after 32 frames it returns to page 0, A then
        // advances to page 1, and A on page 1 goes back to the menu.
        play.Press(Buttons.DPadLeft);
        Assert.Equal(1, GameState.titlepage);
        play.Frames(32);
        play.Press(Buttons.DPadLeft);
        play.Frames(32);
        play.Press(Buttons.A);
        Assert.Equal(1, GameState.titlepage);
        play.Frames(32);
        play.Press(Buttons.A);
        Assert.Equal(0, GameState.titlestate);

        // This reopens the manual, and B cancels back to the menu.
        play.Press(Buttons.A);
        play.Frames(32);
        play.Output();
        play.Press(Buttons.B);
        Assert.Equal(0, GameState.titlestate);
        Assert.Contains("play se_cancel", play.Output());
    }

    [Fact]
    public void PickingExitEndsTheProgram()
    {
        Play play = new Play();
        bool exited = false;
        play.Game.Exiting += (sender, e) => exited = true;
        play.ToMenu();
        // Two Downs from 0 reach entry 2, and only A on it raises Exiting.
        play.Press(Buttons.DPadDown);
        play.Press(Buttons.DPadDown);
        Assert.False(exited);
        play.Press(Buttons.A);
        Assert.True(exited);
    }
}
