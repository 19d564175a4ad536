/*
 * Checks stage setup and play from end to end through Play: the textures LoadContent cuts, the
 * fade-in and the frame on which the song and the clock start, the floor built from SMAPCHIP for
 * every page and map, the stage-0 hints, leaving with Back, a fully played stage with its results
 * and record, and records that outlast a new run through the storage folder.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class StageTests
{
    /// <summary>
    /// Counts the non-null textures of exactly width x height; a slice that is missing or cut at
    /// another size changes the count, so the check fails either way.
    /// </summary>
    static void AssertSliced(Texture2D[] textures, int count, int width, int height)
    {
        Assert.Equal(count, Array.FindAll(textures, t => t != null && t.Width == width && t.Height == height).Length);
    }

    [Fact]
    public void LoadContentCutsEverySliceAtTheSizeItsLoopAsks()
    {
        Play play = new Play();
        play.Frames(1);
        Texture2D[][] obje = play.Get<Texture2D[][]>("obje");
        for (int k = 0; k < 4; k++) AssertSliced(obje[k], 16, 128, 128);
        AssertSliced(play.Get<Texture2D[]>("bomb"), 16, 128, 128);
        AssertSliced(play.Get<Texture2D[]>("cool"), 8, 128, 64);
        AssertSliced(GameState.tekibomb, 16, 256, 256);
        AssertSliced(GameState.hnum, 4, 64, 64);
        AssertSliced(GameState.gkigou, 8, 64, 64);
        AssertSliced(GameState.ghanntei, 4, 256, 256);
        AssertSliced(GameState.ghannteim, 4, 128, 128);
        AssertSliced(GameState.PenTextures, 2, 256, 64);
        AssertSliced(GameState.gtext, 9, 1024, 128);
        AssertSliced(GameState.gtexte, 9, 1024, 128);
        AssertSliced(GameState.gtitlemenu, 4, 384, 64);
        AssertSliced(GameState.gstar, 40, 64, 64);
        AssertSliced(GameState.gallow, 2, 64, 64);
        AssertSliced(GameState.gstaget, 2, 256, 64);
        AssertSliced(GameState.ggenle, 6, 512, 256);
        AssertSliced(GameState.gmeter, 5, 128, 32);
        AssertSliced(GameState.gcolormeter, 5, 2, 2);
        AssertSliced(GameState.OpeningFrames, 30, 640, 360);
        AssertSliced(GameState.gbonus, 4, 256, 64);
        AssertSliced(GameState.ghighscore, 3, 512, 64);
        AssertSliced(GameState.number, 10, 64, 64);
        AssertSliced(GameState.numberm, 10, 64, 64);
    }

    [Fact]
    public void AStageStartsBuiltThenFadesInAndItsSongStartsTheClockOnFrame63()
    {
        Play play = new Play();
        play.ToStageSelect();
        // Two down presses pick map 2 of page 0, which starts with two enemies, three bombs, Bpm
        // 90 and endtime 388.
        play.Press(Buttons.DPadDown);
        play.Press(Buttons.DPadDown);
        play.Press(Buttons.A);
        while (GameState.TitleFlag == 1) play.Frames(1);
        Assert.Equal(1, GameState.stage.GetOnFlag());
        Assert.Equal(2, Array.FindAll(GameState.teki, t => t.GetOnFlag() == 1).Length);
        Assert.Equal(3, GameState.bombnum);
        Assert.Equal(90, GameState.Bpm);
        Assert.Equal(388, GameState.endtime);
        // The black overlay's alpha on the first frame after the title closes, to compare with its
        // alpha at fade step 62.
        byte alpha = Assert.Single(play.Drawn(GameState.gblack)).Color.A;
        play.Output();
        while (GameState.stagetitlefade < 62) play.Frames(1);
        Assert.True(Assert.Single(play.Drawn(GameState.gblack)).Color.A < alpha);
        // Before fade step 63 no cue is written and TotalRealTime is still 0. The frame that
        // reaches 63 plays tek00, and only the frame after it moves the clock, to 10, when the
        // overlay is no longer drawn.
        Assert.Equal("", play.Output());
        Assert.Equal(0, GameState.TotalRealTime);
        play.Frames(1);
        Assert.Equal("[sound] play tek00", play.Output().Trim());
        play.Frames(1);
        Assert.Equal(10, GameState.TotalRealTime);
        Assert.Empty(play.Drawn(GameState.gblack));
    }

    [Fact]
    public void EveryStageAndMapBuildsItsFloorEffectsAndFirstNote()
    {
        // Number of map-effect frames each page should slice, indexed by page; pages 0 and 1 have
        // none and skip the effect checks. Page 2's frames are 384 x 64 and the others' 640 x 360.
        int[] effects = { 0, 0, 30, 30, 20, 30 };
        for (int page = 0; page < 6; page++)
        {
            for (int map = 0; map < 3; map++)
            {
                // Each page and map gets a fresh Play because the GameState statics are shared;
                // trial mode is off so every page can be entered.
                Play play = new Play();
                Guide.SimulateTrialMode = false;
                play.ToStage(page, map);
                Assert.Equal(page, GameState.stagemeter);
                Assert.Equal(map, GameState.mapmeter);
                for (int j = 0; j < 32; j++)
                    for (int i = 0; i < 32; i++)
                        Assert.Equal(GameState.SMAPCHIP[page, map, 31 - j, i], GameState.heimenn[j][i].GetOnFlag());
                play.Frames(1);
                Assert.Equal(1, play.Get<Objects[]>("objet")[0].OnFlag);
                if (effects[page] == 0) continue;

                int width = page == 2 ? 384 : 640, height = page == 2 ? 64 : 360;
                AssertSliced(GameState.gmapeffect, effects[page], width, height);
                // The first sprite drawn is a map-effect frame, and 12 frames later another frame
                // is drawn first, which shows the effect animating.
                Texture2D frame = play.Game.GraphicsDevice.DrawnSprites[0].Texture;
                Assert.Contains(frame, GameState.gmapeffect);
                play.Frames(12);
                Assert.NotEqual(frame, play.Game.GraphicsDevice.DrawnSprites[0].Texture);
            }
        }
    }

    [Fact]
    public void StageZeroShowsItsHintsAndXSwitchesTheHintSet()
    {
        Play play = new Play();
        // After 100 frames, page 0, map 1 draws gtext[3] and PenTextures[0] at full alpha.
        play.ToStage(0, 1);
        play.Frames(100);
        Assert.Equal(255, Assert.Single(play.Drawn(GameState.gtext[3])).Color.A);
        Assert.Equal(255, Assert.Single(play.Drawn(GameState.PenTextures[0])).Color.A);
        // X swaps in the other set: gtexte[3] and PenTextures[1] take the place of gtext[3] and
        // PenTextures[0].
        play.Press(Buttons.X);
        Assert.Single(play.Drawn(GameState.gtexte[3]));
        Assert.Single(play.Drawn(GameState.PenTextures[1]));
        Assert.Empty(play.Drawn(GameState.gtext[3]));
        // With SetTime lowered by 10000, a second X goes back to the gtext set, now showing
        // gtext[4].
        GameState.SetTime -= 10000;
        play.Press(Buttons.X);
        Assert.Single(play.Drawn(GameState.gtext[4]));
    }

    [Fact]
    public void BackDuringPlayFadesOutToTheStageSelect()
    {
        Play play = new Play();
        play.ToStage(1, 0);
        play.Frames(10);
        play.Output();
        play.Press(Buttons.Back);
        // Back sets EndStageFlag at once. 90 frames later the select screen is back in state 2
        // with page 1's preview, and a down press moves the pointer again.
        Assert.Equal(1, GameState.EndStageFlag);
        play.Frames(90);
        Assert.Equal(1, GameState.TitleFlag);
        Assert.Equal(2, GameState.titlestate);
        Assert.Contains("play tek01short", play.Output());
        play.Press(Buttons.DPadDown);
        Assert.Equal(1, GameState.titlepointer);
    }

    [Fact]
    public void AWholeStageEndsInResultsAndAAfterFrame300KeepsTheRecordAndRank()
    {
        Play play = new Play();
        play.ToStage(0, 0);
        Figure fighter = play.Get<Figure>("fighter");
        // Every frame in timing window 1 gets a press, until EndFlag is set.
        while (GameState.EndFlag == 0)
        {
            play.Frames(1);
            if (GameState.Timing != 1) continue;
            // A snake over the board, so that every hit paints a new tile.
            int i = (int)Math.Round(fighter.PositionX / GameState.CHIP_SIZE), j = (int)Math.Round(fighter.PositionY / GameState.CHIP_SIZE);
            // Snake path: on even rows go right up to column 31, on odd rows go left down to
            // column 0, and go up at each end. From the start at (16, 16) the fighter goes right
            // to (31, 16), up to row 17, then left.
            play.Press(j % 2 == 0 ? (i < 31 ? Buttons.DPadRight : Buttons.DPadUp) : (i > 0 ? Buttons.DPadLeft : Buttons.DPadUp));
        }
        // 89 hits in a row, so combobonus is 70 x 89^1.25, truncated to an int.
        Assert.Equal(89, GameState.maxcombo);
        Assert.Equal((int)(70 * Math.Pow(89, 1.25)), GameState.combobonus);
        while (GameState.endmeter < 250) play.Frames(1);
        // At endmeter 250 an A press does not save yet, and the record stays 0. The tally already
        // reads 23, 22, 22 and 22 tiles for the first four kinds of squarenum, and those sum to
        // 89, the maxcombo.
        play.Press(Buttons.A);
        Assert.Equal(0, GameState.STAGERECORD[0, 0]);
        Assert.Equal(new[] { 23, 22, 22, 22 }, GameState.squarenum[..4]);
        // Each kind pays its own rate per tile, 500, 1000, 1500 and 2000, and the combo bonus is
        // added on top.
        Assert.Equal(500 * 23 + 1000 * 22 + 1500 * 22 + 2000 * 22 + GameState.combobonus, GameState.scoremeterall);
        Assert.Equal(0, GameState.hannteimeter);
        Assert.Single(play.Drawn(GameState.ghanntei[0]));

        while (GameState.endmeter < 300) play.Frames(1);
        // From endmeter 300 the A press saves: the total becomes the record and STAGEHANNTEI[0, 0]
        // becomes 4. data.dat starts with the total as a four-byte int, at offset (page x 3 + map)
        // x 4 = 0, the layout StageSelectTests writes. 70 frames later the select screen is back.
        play.Press(Buttons.A);
        Assert.Equal(GameState.scoremeterall, GameState.STAGERECORD[0, 0]);
        Assert.Equal(4, GameState.STAGEHANNTEI[0, 0]);
        Assert.Equal(GameState.scoremeterall, BitConverter.ToInt32(File.ReadAllBytes(Path.Combine(play.Storage, "Score", "data.dat")), 0));
        play.Frames(70);
        Assert.Equal(1, GameState.TitleFlag);
        Assert.Equal(2, GameState.titlestate);
    }

    [Fact]
    public void SavedRecordsAndRanksComeBackOnTheNextRun()
    {
        Play first = new Play();
        first.ToMenu();
        // The values are written straight into the statics once the menu is reached, then saved
        // with SaveAll.
        GameState.STAGERECORD[5, 2] = 123456789;
        GameState.STAGEHANNTEI[5, 2] = 2;
        first.Game.SaveAll();

        // The second Play reuses the first one's storage folder. Its constructor resets the
        // statics, so the record reads 0 until the stage select loads it from disk.
        Play next = new Play(first.Storage);
        Assert.Equal(0, GameState.STAGERECORD[5, 2]);
        next.ToStageSelect();
        Assert.Equal(123456789, GameState.STAGERECORD[5, 2]);
        Assert.Equal(2, GameState.STAGEHANNTEI[5, 2]);
    }
}
