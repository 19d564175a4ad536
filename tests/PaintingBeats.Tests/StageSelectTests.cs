/*
 * Walks a fresh game to the stage select with Play and checks what happens there: page changes
 * with their sound cues, preview songs and Bpm; records read from a Score folder that Save fills
 * beforehand; leaving with B; and trial mode, which greys later pages until
 * Guide.SimulateTrialMode is turned off. Sounds are checked through the lines the game writes to
 * the console.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class StageSelectTests
{
    [Fact]
    public void APageChangePlaysSeChangeAndThePagesPreviewInPlaceOfTheOneBefore()
    {
        Play play = new Play();
        play.ToStageSelect();
        Assert.Contains("play tek00short", play.Output());
        // The preview for the first page, tek00short, plays on arrival, at 90 Bpm.
        Assert.Equal(90, GameState.Bpm);

        play.Press(Buttons.DPadRight);
        play.Frames(25);
        // A right press and 25 frames write exactly these three cues in this order; Trim and
        // removing carriage returns keep the check the same on any line ending.
        Assert.Equal("[sound] play se_change\n[sound] stop tek00short\n[sound] play tek01short", play.Output().Trim().Replace("\r", ""));
        Assert.Equal(100, GameState.Bpm);

        // Two left presses from page 1 wrap around, 1 to 0 to 5, so the last page's preview
        // tek05short plays at 150 Bpm.
        play.Press(Buttons.DPadLeft);
        play.Press(Buttons.DPadLeft);
        play.Frames(25);
        Assert.Equal(5, GameState.titlepage);
        Assert.Contains("play tek05short", play.Output());
        Assert.Equal(150, GameState.Bpm);
    }

    static void Save(string storage, string file, int page, int map, int value)
    {
        // The file is 6 x 3 x 4 + 1 = 73 bytes: one four-byte int for each of 6 pages by 3 maps,
        // plus one trailing byte, and all zero except the one value. That value goes at offset
        // (page x 3 + map) x 4, so page 0, map 1 lands at byte 4.
        byte[] data = new byte[6 * 3 * 4 + 1];
        BitConverter.GetBytes(value).CopyTo(data, (page * 3 + map) * 4);
        Directory.CreateDirectory(Path.Combine(storage, "Score"));
        File.WriteAllBytes(Path.Combine(storage, "Score", file), data);
    }

    [Fact]
    public void AMapShowsItsSavedRecordCountingUpAndItsCrown()
    {
        string storage = Directory.CreateTempSubdirectory("pb").FullName;
        Save(storage, "data.dat", 0, 1, 31000);
        Save(storage, "datah.dat", 0, 1, 3);
        Play play = new Play(storage);
        play.ToStageSelect();
        Assert.Equal(31000, GameState.STAGERECORD[0, 1]);
        // Map 0 has no record, so nowrecord is 0 and none of the ghannteim textures is drawn.
        Assert.Equal(0, GameState.nowrecord);
        Assert.Empty(Array.FindAll(GameState.ghannteim, t => play.Drawn(t).Length > 0));

        play.Output();
        // Moving down to map 1 starts nowrecord counting: 1000 on the press, 30000 after 29 more
        // frames, and the saved 31000 after 5 more.
        play.Press(Buttons.DPadDown);
        Assert.Equal(1, GameState.titlepointer);
        Assert.Contains("play se_select", play.Output());
        Assert.Equal(16, GameState.datametert[0]);
        Assert.Equal(1000, GameState.nowrecord);
        play.Frames(29);
        Assert.Equal(30000, GameState.nowrecord);
        play.Frames(5);
        Assert.Equal(31000, GameState.nowrecord);
        // Once the count is done, ghannteim[1] is drawn once, at full alpha, 255.
        Assert.Equal(255, Assert.Single(play.Drawn(GameState.ghannteim[1])).Color.A);
    }

    [Fact]
    public void BLeavesForTheTitleMenuAndItsSong()
    {
        Play play = new Play();
        play.ToStageSelect();
        play.Output();
        // B writes se_cancel; 50 frames later titlestate is 0 and the title song tek06 plays at
        // 140 Bpm.
        play.Press(Buttons.B);
        Assert.Contains("play se_cancel", play.Output());
        play.Frames(50);
        Assert.Equal(0, GameState.titlestate);
        Assert.Contains("play tek06", play.Output());
        Assert.Equal(140, GameState.Bpm);
    }

    [Fact]
    public void InTrialModeLaterPagesAreGreyAndRefuseUntilBought()
    {
        Play play = new Play();
        play.ToStageSelect();
        // Two right presses reach page 2, which is drawn greyed, with its ggenle texture at red
        // 128 rather than 255, and with gfullver on screen.
        play.Press(Buttons.DPadRight);
        play.Press(Buttons.DPadRight);
        play.Frames(25);
        Assert.Equal(128, Assert.Single(play.Drawn(GameState.ggenle[2])).Color.R);
        Assert.Single(play.Drawn(GameState.gfullver));
        play.Output();
        // A on that page writes se_cancel, and 20 frames later the game is still on the select
        // screen, with TitleFlag at 1.
        play.Press(Buttons.A);
        Assert.Contains("play se_cancel", play.Output());
        play.Frames(20);
        Assert.Equal(1, GameState.TitleFlag);

        // Turning trial mode off takes effect on the next frame with no restart: the page is drawn
        // at full red, and map 1 then opens, giving stagemeter 2, mapmeter 1 and TitleFlag 0.
        Guide.SimulateTrialMode = false;
        play.Frames(1);
        Assert.Equal(255, Assert.Single(play.Drawn(GameState.ggenle[2])).Color.R);
        play.Press(Buttons.DPadDown);
        play.Press(Buttons.A);
        play.Frames(20);
        Assert.Equal(0, GameState.TitleFlag);
        Assert.Equal(2, GameState.stagemeter);
        Assert.Equal(1, GameState.mapmeter);
    }
}
