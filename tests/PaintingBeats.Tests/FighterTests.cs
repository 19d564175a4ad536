/*
 * Drives stage play through Play: each test builds a fresh game, goes to a stage with ToStage,
 * then presses directions or B on pad One at chosen timing windows. It checks the fighter's tile,
 * the painted map chips, the combo, the score and the enemies, all held in the static GameState.
 * Helpers turn positions into tile indices, place an enemy through GameState.Settekit and count
 * the enemies whose on-flag is 1.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class FighterTests
{
    /// <summary>
    /// Rounds to the nearest tile: a position 2.6 tiles along gives 3, and an exact half goes to
    /// the even index, as Math.Round does by default.
    /// </summary>
    static int Chip(float position)
    {
        return (int)Math.Round(position / GameState.CHIP_SIZE);
    }

    /// <summary>
    /// Puts an enemy at tile column i, row j by multiplying each by CHIP_SIZE; only vy varies
    /// between calls, and every call here passes 0.
    /// </summary>
    static void PlaceEnemy(int i, int j, float vy)
    {
        GameState.Settekit(GameState.teki0, i * GameState.CHIP_SIZE, j * GameState.CHIP_SIZE, 0.4f, 0, 0, 1, 1, 0,
            new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, vy);
    }

    static int EnemiesOn()
    {
        return Array.FindAll(GameState.teki, t => t.GetOnFlag() == 1).Length;
    }

    [Fact]
    public void ACoolPushStepsPaintsTheNotesColourShowsTheLabelAndCountsTheCombo()
    {
        Play play = new Play();
        play.ToStage(0, 0);
        Figure fighter = play.Get<Figure>("fighter");
        Objects label = play.Get<Objects[]>("coolt")[0];
        // Waits for timing window 1, then presses right for one frame; from tile (16, 16) the
        // fighter ends six frames later on column 17 of the same row.
        play.PushOn(1, Buttons.DPadRight);
        play.Frames(6);
        Assert.Equal(17, Chip(fighter.PositionX));
        Assert.Equal(16, Chip(fighter.PositionY));
        Assert.Equal(fighter.PositionX, play.Get<Camera>("camera").PositionX);
        // MAPCHIP is indexed [row, column], so [16, 17] is the tile just stepped onto; after this
        // step it holds 2, and heimenn's tile there has on-flag 2.
        Assert.Equal(2, GameState.MAPCHIP[16, 17]);
        Assert.Equal(2, GameState.heimenn[16][17].GetOnFlag());
        Assert.Equal(1, label.OnFlag);
        Assert.Equal(0, label.Getgr());
        // After one hit the combo is 1, combot[0] stays off until the second hit, and squarenum[0]
        // counts one tile.
        Assert.Equal(1, GameState.combometer);
        Assert.Equal(0, GameState.combot[0].OnFlag);
        Assert.Equal(1, GameState.squarenum[0]);

        // Pushing up takes row 16 to row 17 because the row grows with Y; this tile gets 3, not 2.
        play.PushOn(1, Buttons.DPadUp);
        play.Frames(6);
        Assert.Equal(17, Chip(fighter.PositionY));
        Assert.Equal(3, GameState.MAPCHIP[17, 17]);
        Assert.Equal(2, GameState.combometer);
        Assert.Equal(1, GameState.combot[0].OnFlag);

        // A combo of 999 still gains one, becoming 1000. The check comes right after Press,
        // without the six frames, so the count changes within the two frames of the press.
        GameState.combometer = 999;
        play.PushOn(1, Buttons.DPadRight);
        Assert.Equal(1000, GameState.combometer);
    }

    [Fact]
    public void ABadPushBreaksTheComboAndAPushTowardAHoleDoesNotStep()
    {
        Play play = new Play();
        play.ToStage(0, 0);
        Figure fighter = play.Get<Figure>("fighter");
        // Tile [16, 17] becomes a hole; the push in window 1 still counts, giving combo 1, but the
        // fighter stays on column 16 and the tile stays 0.
        GameState.MAPCHIP[16, 17] = 0;
        play.PushOn(1, Buttons.DPadRight);
        play.Frames(6);
        Assert.Equal(16, Chip(fighter.PositionX));
        Assert.Equal(0, GameState.MAPCHIP[16, 17]);
        Assert.Equal(1, GameState.combometer);

        // A left push in window 4 leaves the fighter on column 16 and tile [16, 15] at 1; it drops
        // the combo to 0 and sets the label's gr to 2.
        play.PushOn(4, Buttons.DPadLeft);
        play.Frames(6);
        Assert.Equal(16, Chip(fighter.PositionX));
        Assert.Equal(1, GameState.MAPCHIP[16, 15]);
        Assert.Equal(0, GameState.combometer);
        Assert.Equal(2, play.Get<Objects[]>("coolt")[0].Getgr());
    }

    [Fact]
    public void AnEnemyMetOnAHitIsDestroyedAndMetOtherwiseBreaksTheComboOnce()
    {
        Play play = new Play();
        play.ToStage(0, 0);
        // The enemy sits on (17, 16), the tile the push lands on, and is gone within the press
        // itself: no extra frames pass before the score reads 1000, tekibombt[0] turns on and
        // se_bomb is written.
        PlaceEnemy(17, 16, 0);
        play.PushOn(1, Buttons.DPadRight);
        Assert.Equal(0, EnemiesOn());
        Assert.Equal(1000, GameState.scoremeter);
        Assert.Equal(1, GameState.tekibombt[0].OnFlag);
        Assert.Contains("play se_bomb", play.Output());

        // A second enemy placed on the fighter's tile, with no push, zeroes the combo and writes
        // se_damage on the next frame.
        play.Frames(6);
        PlaceEnemy(17, 16, 0);
        play.Frames(1);
        Assert.Equal(0, GameState.combometer);
        Assert.Contains("play se_damage", play.Output());
        // A combo set to 5 survives the next 90 frames and is zeroed on the 91st, so the lingering
        // enemy's hits come 91 frames apart here.
        GameState.combometer = 5;
        play.Frames(90);
        Assert.Equal(5, GameState.combometer);
        play.Frames(1);
        Assert.Equal(0, GameState.combometer);
    }

    [Fact]
    public void ABombSpendsOneAndClearsEveryEnemy()
    {
        Play play = new Play();
        // Stage 0, map 2 starts with two active enemies, so one placed enemy makes three.
        play.ToStage(0, 2);
        PlaceEnemy(3, 3, 0);
        Assert.Equal(3, EnemiesOn());
        // B spends one of three bombs and clears all three enemies; the score of 3000 matches 1000
        // for each of them.
        play.Press(Buttons.B);
        Assert.Equal(2, GameState.bombnum);
        Assert.Equal(0, EnemiesOn());
        Assert.Equal(3000, GameState.scoremeter);
        Assert.Equal(1, play.Get<Objects>("bombt").OnFlag);

        // With no bombs left, B clears nothing and the placed enemy stays on.
        GameState.bombnum = 0;
        PlaceEnemy(3, 3, 0);
        play.Press(Buttons.B);
        Assert.Equal(1, EnemiesOn());
    }

    [Fact]
    public void EnemiesSwingOnTheBeatAndDriftersLeaveTheBoard()
    {
        Play play = new Play();
        // Trial mode is turned off because Play turns it on, and in trial mode page 2 refuses to
        // open.
        Guide.SimulateTrialMode = false;
        play.ToStage(2, 0);
        Figure swinging = GameState.teki[1];
        float x = swinging.PositionX, y = swinging.PositionY;
        play.Frames(50);
        Assert.NotEqual(x, swinging.PositionX);
        Assert.NotEqual(y, swinging.PositionY);

        // Lowers SetTime by 57000, then steps one frame at a time until three enemies are on;
        // teki[3] is the one whose Y falls over the next ten frames.
        GameState.SetTime -= 57000;
        while (EnemiesOn() < 3) play.Frames(1);
        Figure drifter = GameState.teki[3];
        float start = drifter.PositionY;
        play.Frames(10);
        Assert.True(drifter.PositionY < start);
        // Another 30000 off SetTime and a single frame turn the drifter off while the swinging
        // enemy stays on.
        GameState.SetTime -= 30000;
        play.Frames(1);
        Assert.Equal(0, drifter.GetOnFlag());
        Assert.Equal(1, swinging.GetOnFlag());
    }
}
