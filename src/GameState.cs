/*
 * Holds the game's shared state in static fields and runs the title and stage-select screens one
 * frame at a time. TitleUpdate reads the controlling pad and keeps the previous frame's state, so
 * each input fires only on the frame it changes. It then steps a state machine on titlestate: -1
 * waits for Start on any of four pads, 0 is a three-item menu, 1 is a two-page screen and 2 picks
 * a stage page and a map. Every call also advances fade and entry meters, starts the title music
 * after a 16-frame warm-up and rebuilds the beat clock from real elapsed time. SetMusic sets the
 * tempo and track for the chosen page, and the static initializers load borders, layouts and
 * charts from text files when the class is first used.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public partial class GameState
{

    public static float HANNTEIX = 340;
    public static float COMBOY = 660;

    public static float CHIP_SIZE = 2.4f;
    public static int MAPCHIPX = 32;
    public static int MAPCHIPY = 32;
    /// <summary>
    /// Sizes the teki array below, so it has to stay declared above it: static fields initialize in
    /// textual order, and a later declaration would still read 0 at that point.
    /// </summary>
    public static int MAX_TEKI = 120;

    /// <summary>
    /// ClearIndex is shared as the loop counter that clears datametert in TitleUpdate.
    /// </summary>
    public static int ClearIndex, ScratchCount;

    public static int JpenFlag = 0;
    public static int TitleFlag = 1;
    public static int titlemeter = 0;
    public static int titleallstartmeter = 0;

    /// <summary>
    /// Title state machine: -1 waits for Start, 0 is the menu, 1 is the two-page screen and 2 is
    /// stage select; TitleUpdate reads and writes it each frame.
    /// </summary>
    public static int titlestate = -1;
    public static int titlestateb = -1;
    public static int titlefade = 0;
    public static int titlestagefade = 0;
    public static int TitleStageFlag = 0;
    public static int stagetitlefade = 0;
    public static int stagehannteifade = 0;
    public static StorageManager Storage;

    public static int posx, posy;

    public static float jpx, jpy;

    /// <summary>
    /// Five values that stage select sets back to 0 each time the chosen page or map changes.
    /// </summary>
    public static int[] datametert = new int[5];
    public static int changestate = 0;

    /// <summary>
    /// BeatIndex, BeatOffset and BeatOffsetBack are rebuilt at the end of every TitleUpdate call
    /// from TotalRealTime and Bpm.
    /// </summary>
    public static int BeatIndex;
    public static int BeatOffset;
    public static int BeatOffsetBack;
    public static int BeatOffset2;
    public static int BeatOffsetBack2;
    public static int BeatOffset3;
    public static int BeatOffsetBack3;
    public static int BeatOffset4;
    public static int BeatOffsetBack4;

    public static PlayerIndex controllingPlayer;

    public static int titlebackmeter = 0;
    public static int titlepointer = 0;
    public static int titlebackv = 0;

    public static int titlepage = 0;

    public static int EndStageFlag = 0;
    public static int LoadFlag = 0;

    /// <summary>
    /// Millisecond clock: TotalRealTime counts from the SetTime mark, TotalRealTimeBack keeps last
    /// frame's value and DTime is their difference.
    /// </summary>
    public static int TotalRealTime = 0;
    public static int TotalRealTimeBack = 0;
    public static int SetTime = 0;
    public static int SetTimeFlag = 0;
    public static int DTime = 0;


    public static int Timing = 0;
    public static int TimingObjeFlag = 0;

    public static int combometer = 0;
    public static int combotimemeter = 0;
    public static int bombnum;
    public static int combobonus = 0;
    public static int maxcombo = 0;
    public static int hannteimeter = 0;

    public static int tekinum;
    public static int jikibomb;
    public static int countsquaremeter = 0;
    public static int ExitFlag = 0;

    public static int scoremeter = 0;
    public static int scoremeterall = 0;
    public static int scoremeterreal = 0;
    public static int[] squarenum = new int[5];

    public static int stagetimemeter = 0;
    /// <summary>
    /// Passed to player.SetVolume each time a BGM track is started.
    /// </summary>
    public static float volume = 1f;
    /// <summary>
    /// Tempo that the beat clock divides by; the title warm-up sets 140 before the first division,
    /// and SetMusic sets it per stage page.
    /// </summary>
    public static int Bpm;
    public static int BpmOffset;

    public static int endtime = 0;
    public static int sabitime = 0;
    public static int endtime2 = 0;
    public static int endmeter = 0;
    public static int beatmeter = 0;
    public static int EndFlag = 0;

    public static int stagemeter = 0;
    public static int mapmeter = 0;
    // 3Dモデル表示用	---------------------------------------
    public static Figure stage;
    public static Figure[][] heimenn;
    public static Model tekia0, tekia1, tekib0, tekib1, teki0, tekimap2, tekimap3, tekimap4, tama;

    public static int nowrecord = 0;

    /// <summary>
    /// Indexed [page, map], the same titlepage and titlepointer that stage select moves through, so
    /// six pages of three maps.
    /// </summary>
    public static int[,] STAGERECORD = new int[6,3];
    public static int[,] STAGEHANNTEI = new int[6,3];

    public static Graphics Canvas;
    public static GamePadState CurrentPad;
    /// <summary>
    /// Previous frame's pad state; a press counts only when CurrentPad shows it and gpback does
    /// not.
    /// </summary>
    public static GamePadState gpback;
    public static Objects jikiattackt;
    public static Objects[] tekibombt = new Objects[100];
    public static Objects[] combot = new Objects[100];
    public static Figure[] teki = new Figure[MAX_TEKI];
    public static Random rand = new Random();
    // Game オブジェクト
    public static Game game;
    public static GraphicsDeviceManager GraphicsManager;
    // Rank borders, floor layouts (0 a hole, 1 floor) and note charts of each stage and map, from Content.
    public static int[,,] BORDER = (int[,,])LoadData(new int[6, 3, 3], "borders.txt", false);


    public static int[,,,] SMAPCHIP = (int[,,,])LoadData(new int[6, 3, 32, 32], "layouts.txt", true);

    public static int notestime;

    /// <summary>
    /// Each stage page and map has 1536 chart values, read as single digits.
    /// </summary>
    public static int[,,] NOTES = (int[,,])LoadData(new int[6, 3, 1536], "charts.txt", true);
    public static int[,] MAPCHIP = new int[MAPCHIPX, MAPCHIPY];

    // Fills the array in order from the file's single digits, or from its whitespace-separated numbers.
    static Array LoadData(Array array, string file, bool digits)
    {
        string text = System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "Content", file));
        // In digit mode the line breaks are stripped and each remaining character becomes c - '0',
        // so "0110" gives 0, 1, 1, 0; otherwise a null separator makes Split break on any
        // whitespace and each piece goes through int.Parse.
        int[] values = digits ? Array.ConvertAll(text.Replace("\r", "").Replace("\n", "").ToCharArray(), c => c - '0')
            : Array.ConvertAll(text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries), int.Parse);
        // BlockCopy fills a multidimensional array in row-major order, so the last index varies
        // fastest: the first 32 layout digits become SMAPCHIP[0,0,0,0..31]. It copies array.Length
        // ints and throws if the file gives fewer; any extra values are ignored.
        Buffer.BlockCopy(values, 0, array, 0, array.Length * sizeof(int));
        return array;
    }

    // ゲームスポライト2Dテクスチャ	------------------------------------
    public static Texture2D[] number = new Texture2D[10];
    public static Texture2D[] numberm = new Texture2D[10];
    public static Texture2D[] hnum = new Texture2D[11];
    public static Texture2D tekibombb;
    public static Texture2D[] tekibomb = new Texture2D[120];
    public static Texture2D jikiattack;
    public static Texture2D gscore;
    public static Texture2D[] gbonus = new Texture2D[4];
    public static Texture2D[] ghighscore = new Texture2D[5];
    public static Texture2D[] gkigou = new Texture2D[12];
    public static Texture2D gbombnum;
    public static Texture2D[] ghanntei = new Texture2D[6];
    public static Texture2D[] ghannteim = new Texture2D[6];
    public static Texture2D[] gmapeffect = new Texture2D[120];
    public static Texture2D gmapeffectb;
    public static Texture2D gblack;
    public static Texture2D[] PenTextures = new Texture2D[2];
    public static Texture2D[] gtext = new Texture2D[4];
    public static Texture2D[] gtexte = new Texture2D[4];
    public static Texture2D[] gtitlemenu = new Texture2D[6];
    public static Texture2D[] OpeningFrames = new Texture2D[6];
    public static Texture2D gmanual1;
    public static Texture2D gmanual2;
    public static Texture2D gtitle;
    public static Texture2D gfullver;
    public static Texture2D gpushstart;
    public static Texture2D[] gstar = new Texture2D[5];
    public static Texture2D[] gstaget = new Texture2D[6];
    public static Texture2D[] gallow = new Texture2D[3];
    public static Texture2D[] ggenle = new Texture2D[5];
    public static Texture2D[] gmeter = new Texture2D[5];
    public static Texture2D[] gcolormeter = new Texture2D[4];
    // フォント
    public static SpriteFont font;
    public static ContentManager mapcontent;
    public static SpriteBatch spriteBatch = null;   // スプライトバッチ


    public static System.Random random = new Random();			// 乱数

    /// <summary>
    /// Stores the game in a static field so the static members can reach it, and creates the
    /// graphics device manager for it.
    /// </summary>
    public GameState(Game game)
    {
        GameState.game = game;						// ゲームオブジェクトを記録

        GraphicsManager = new GraphicsDeviceManager(game);
    }
    /// <summary>
    /// Runs once per frame while the title is shown. The branch for the current titlestate runs
    /// first, then the stage-start transition, the warm-up and music start, the meter updates and
    /// finally the beat clock.
    /// </summary>
    public static void TitleUpdate(GameTime gameTime,Player player) 
    {
        // State -1 skips this read because it polls all four pads itself; from state 0 on, only
        // the controlling pad is read, and the old state moves to gpback first.
        if (titlestate != -1)
        {
            GameState.gpback = GameState.CurrentPad;
            GameState.CurrentPad = GamePad.GetState(controllingPlayer);
        }
        if (titlestate == 0) 
        { 
           
            // A stick counts as moved only on the frame it leaves exactly zero, and the D-pad only
            // on a fresh press, so holding a direction does not repeat.
            if ((GameState.CurrentPad.ThumbSticks.Left.Y > 0 && GameState.gpback.ThumbSticks.Left.Y == 0) || (GameState.CurrentPad.ThumbSticks.Right.Y > 0 && GameState.gpback.ThumbSticks.Right.Y == 0) || (GameState.CurrentPad.DPad.Up == ButtonState.Pressed && (GameState.gpback.DPad.Up != ButtonState.Pressed))) 
            {
                player.PlaySE("se_select");
                titlepointer--;
                // The cursor wraps over the three items 0..2, so Up on item 0 moves to item 2.
                if (titlepointer < 0) { titlepointer = 2; }
            }
            else if ((GameState.CurrentPad.ThumbSticks.Left.Y < 0 && GameState.gpback.ThumbSticks.Left.Y == 0) || (GameState.CurrentPad.ThumbSticks.Right.Y < 0 && GameState.gpback.ThumbSticks.Right.Y == 0) || (GameState.CurrentPad.DPad.Down == ButtonState.Pressed && (GameState.gpback.DPad.Down != ButtonState.Pressed))) 
            {
                player.PlaySE("se_select");
                titlepointer++;
                if (titlepointer > 2) { titlepointer = 0; }
            }
            if (GameState.CurrentPad.Buttons.A == ButtonState.Pressed && (GameState.gpback.Buttons.A != ButtonState.Pressed))
            {
                // Item 0 opens stage select. titlemeter restarts at 1, and the stage-select branch
                // waits for it to reach 50, so input there is held off for about 49 frames;
                // titlefade 32 is the value its up and down moves require.
                if (titlepointer == 0) {
                    player.PlaySE("se_decide");

                    titlestate = 2;
                    titlemeter = 1;
                    titlefade = 32;
                    titlepage = 0;
                    titlepointer = 0;
                    changestate = 0;
                    nowrecord = 0;
                    stagehannteifade = 0;
                    player.StopBGM();
                }
                // Item 1 opens the two-page screen on page 0. Its inputs need titlemeter to reach
                // 32 again, which takes about 31 frames.
                if (titlepointer == 1) 
                {
                    player.PlaySE("se_decide");

                    titlestate = 1;
                    titlemeter = 1;
                    titlefade = 0;
                    titlepage = 0;
                }
                if (titlepointer == 2)
                {
                    // Only sets the flag; nothing here reads it.
                    GameState.ExitFlag = 1;
                }
            }
            // titlefade sinks by one per frame to 0, so the 32 set when leaving the two-page
            // screen fades out over 32 frames.
            titlefade--;
            if (titlefade < 0) {
                titlefade = 0;
            }
        }
        else if (titlestate == -1) 
        {
            // The first pad found holding Start, checked in order One to Four, becomes the
            // controlling pad and the saved scores are loaded. If none is held, the state stays
            // -1.
            GameState.controllingPlayer = PlayerIndex.One;
            for (PlayerIndex playerIndex = PlayerIndex.One; playerIndex <= PlayerIndex.Four; playerIndex++) {
                GamePadState gamepad_state = GamePad.GetState(playerIndex);
                if (gamepad_state.Buttons.Start == ButtonState.Pressed) {
                    GameState.controllingPlayer = playerIndex;
                    titlestate = 0;
                    player.PlaySE("se_decide");
                    Storage.SetStorageScore();
                    break;
                }
            }
        }
        else if (titlestate == 1) 
        {
            if (GameState.CurrentPad.Buttons.B == ButtonState.Pressed && GameState.gpback.Buttons.B != ButtonState.Pressed)
            {
                // Every input on this screen waits until titlefade has settled at 0 or 32 and
                // titlemeter is full at 32, so nothing registers mid-transition.
                if (titlefade == 0 || titlefade == 32)
                {
                    if (titlemeter == 32)
                    {
                        player.PlaySE("se_cancel");

                        titlefade = 32;
                        titlestate = 0;
                    }
                }
            }

            if (((GameState.CurrentPad.ThumbSticks.Left.X > 0 && GameState.gpback.ThumbSticks.Left.X == 0)
              || (GameState.CurrentPad.ThumbSticks.Right.X > 0 && GameState.gpback.ThumbSticks.Right.X == 0)
              || (GameState.CurrentPad.DPad.Right == ButtonState.Pressed && GameState.gpback.DPad.Right != ButtonState.Pressed))) {
                if (GameState.titlepage == 0) {
                    if (GameState.titlefade == 0 || GameState.titlefade == 32) {
                        if (GameState.titlemeter == 32) {
                            GameState.titlepage = 1;
                        }
                    }
                }
            }
            if (((GameState.CurrentPad.ThumbSticks.Left.X < 0 && GameState.gpback.ThumbSticks.Left.X == 0)
              || (GameState.CurrentPad.ThumbSticks.Right.X < 0 && GameState.gpback.ThumbSticks.Right.X == 0)
              || (GameState.CurrentPad.DPad.Left == ButtonState.Pressed && GameState.gpback.DPad.Left != ButtonState.Pressed)))
            {
                if (GameState.titlepage == 1) {
                    if (GameState.titlefade == 0 || GameState.titlefade == 32) {
                        if (GameState.titlemeter == 32) {
                            GameState.titlepage = 0;
                        }
                    }
                }
            }
            // A on page 0 turns to page 1, and A on page 1 returns to the menu; B returns from
            // either page.
            if (GameState.CurrentPad.Buttons.A == ButtonState.Pressed && GameState.gpback.Buttons.A != ButtonState.Pressed) {
                if (GameState.titlepage == 0) {
                    if ((GameState.titlefade == 0 || GameState.titlefade == 32) && GameState.titlemeter == 32) {
                        GameState.titlepage = 1;
                    }
                } else if (GameState.titlefade == 0 || GameState.titlefade == 32) {
                    if (GameState.titlemeter == 32) {
                        GameState.titlefade = 32;
                        GameState.titlestate = 0;
                    }
                }
            }
            // titlefade follows the page, one per frame toward 0 on page 0 and toward 32 on page
            // 1. A page turn therefore takes 32 frames, and the settled check above blocks input
            // until it ends.
            if (GameState.titlepage == 0)
            {
                GameState.titlefade--;
                if (GameState.titlefade < 0)
                {
                    GameState.titlefade = 0;
                }
            }
            else 
            { 
                GameState.titlefade++;
                if (GameState.titlefade > 32) 
                {
                    GameState.titlefade = 32;
                }
            }
        }
        else if (GameState.titlestate == 2 && GameState.titlemeter >= 50 && GameState.titlestagefade == 0) {

            // Counts the shown record up in about 31 steps of one thirty-first each; integer
            // division leaves a remainder, so the clamp below snaps it to the exact record. A
            // record under 31 counts up by one each frame.
            nowrecord += Math.Max(STAGERECORD[titlepage,titlepointer]/ 31, 1);
            // Rises by one per frame and holds at 16; it restarts at 0 whenever the page or map
            // changes.
            stagehannteifade++;
            if(stagehannteifade>16)
            {
                stagehannteifade = 16;
            }

            if (nowrecord > STAGERECORD[titlepage, titlepointer])
            {
                nowrecord = STAGERECORD[titlepage, titlepointer];
            }

            // B counts only on a fresh press, but Back is read straight from the pad, so holding
            // it triggers on every frame. changestate 1 makes titlemeter run backward, as handled
            // further down.
            if (GameState.CurrentPad.Buttons.B == ButtonState.Pressed && GameState.gpback.Buttons.B != ButtonState.Pressed
                || GamePad.GetState(controllingPlayer).Buttons.Back == ButtonState.Pressed)
            {
                player.PlaySE("se_cancel");
                changestate = 1;
                player.StopBGM();              
            }
            if (((GameState.CurrentPad.ThumbSticks.Left.Y > 0 && GameState.gpback.ThumbSticks.Left.Y == 0)
                || (GameState.CurrentPad.ThumbSticks.Right.Y > 0 && GameState.gpback.ThumbSticks.Right.Y == 0)
                || (GameState.CurrentPad.DPad.Up == ButtonState.Pressed && GameState.gpback.DPad.Up != ButtonState.Pressed))) {
                // Up and down change the map only while titlefade is exactly 32. Each change sets
                // nowrecord and stagehannteifade to 0 so the record count-up starts over.
                if (GameState.titlefade == 32) {
                    GameState.titlepointer--;

                    GameState.nowrecord = 0;
                    stagehannteifade = 0;
                    player.PlaySE("se_select");
                    if (GameState.titlepointer < 0) 
                    {
                          GameState.titlepointer = 2;
                    }
                    for (GameState.ClearIndex = 0; GameState.ClearIndex < 5; GameState.ClearIndex++) 
                    {
                        GameState.datametert[GameState.ClearIndex] = 0;
                    }
                }				
            }
            else if (((GameState.CurrentPad.ThumbSticks.Left.Y < 0 && GameState.gpback.ThumbSticks.Left.Y == 0)
                || (GameState.CurrentPad.ThumbSticks.Right.Y < 0 && GameState.gpback.ThumbSticks.Right.Y == 0)
                || (GameState.CurrentPad.DPad.Down == ButtonState.Pressed && GameState.gpback.DPad.Down != ButtonState.Pressed))) {
                if (GameState.titlefade == 32) {
                    GameState.titlepointer++;
                    GameState.nowrecord = 0;
                    stagehannteifade = 0;
                    player.PlaySE("se_select");
                    if (GameState.titlepointer > 2) {
                        GameState.titlepointer = 0;
                    }
                    for (GameState.ClearIndex = 0; GameState.ClearIndex < 5; GameState.ClearIndex++)
                    {
                        GameState.datametert[GameState.ClearIndex] = 0;
                    }
                }
            }
            if (((GameState.CurrentPad.ThumbSticks.Left.X > 0 && GameState.gpback.ThumbSticks.Left.X == 0)
                || (GameState.CurrentPad.ThumbSticks.Right.X > 0 && GameState.gpback.ThumbSticks.Right.X == 0)
                || (GameState.CurrentPad.DPad.Right == ButtonState.Pressed && GameState.gpback.DPad.Right != ButtonState.Pressed))) {
                // Right sets titlefade to 52 and left sets it to 12, both away from 32, so up and
                // down stay ignored until titlefade is 32 again. Pages wrap over 0..5, the six
                // rows of STAGERECORD.
                GameState.titlefade = 52;
                GameState.titlepage++;
                GameState.nowrecord = 0;
                stagehannteifade = 0;
                player.PlaySE("se_change");
                player.StopBGM();
                if (GameState.titlepage > 5) {
                    GameState.titlepage = 0;
                }
                for (GameState.ClearIndex = 0; GameState.ClearIndex < 5; GameState.ClearIndex++)
                {
                    GameState.datametert[GameState.ClearIndex] = 0;
                }

            }
            else if (((GameState.CurrentPad.ThumbSticks.Left.X < 0 && GameState.gpback.ThumbSticks.Left.X == 0)
                || (GameState.CurrentPad.ThumbSticks.Right.X < 0 && GameState.gpback.ThumbSticks.Right.X == 0)
                || (GameState.CurrentPad.DPad.Left == ButtonState.Pressed && GameState.gpback.DPad.Left != ButtonState.Pressed))) {
                GameState.titlefade = 12;
                GameState.titlepage--;
                GameState.nowrecord = 0;
                stagehannteifade = 0;
                player.PlaySE("se_change");
                player.StopBGM();
                if (GameState.titlepage < 0) {
                    GameState.titlepage = 5;
                }
                for (GameState.ClearIndex = 0; GameState.ClearIndex < 5; GameState.ClearIndex++)
                {
                    GameState.datametert[GameState.ClearIndex] = 0;
                }
            }
            if (GameState.CurrentPad.Buttons.A == ButtonState.Pressed && GameState.gpback.Buttons.A != ButtonState.Pressed) {
                // In trial mode only pages 0 and 1 can start; other pages play the cancel sound
                // instead.
                if (!Guide.IsTrialMode||GameState.titlepage<2) {
                    player.PlaySE("se_decide");
                    player.StopBGM();
                    // The choice is kept in stagemeter and mapmeter. titlestagefade 1 starts the
                    // transition below.
                    GameState.titlestagefade = 1;
                    GameState.stagemeter = titlepage;
                    GameState.mapmeter = titlepointer;
                } else {
                    player.PlaySE("se_cancel");
                }
            }
        }
        // With TitleStageFlag 0 the fade counts up. Set to 1 on the start press, it becomes 2 the
        // same frame and passes 17 about 16 frames later, then TitleFlag 0 leaves the title. With
        // TitleStageFlag set, it counts down instead, and below 2 it clears and returns to stage
        // select.
        if (GameState.titlestagefade >= 1) 
        {
            if (TitleStageFlag == 0)
            {
                GameState.titlestagefade++;
                if(GameState.titlestagefade>17)
                {
                    GameState.titlestagefade = 0;
                    GameState.stagetitlefade = 0;
                    GameState.TitleFlag = 0;
                    GameState.EndStageFlag = 0;
                }
            }
            else 
            { 
                GameState.titlestagefade--;
                if (GameState.titlestagefade < 2)
                {
                    GameState.titlestagefade = 0;
                    GameState.stagetitlefade = 0;
                    GameState.TitleStageFlag = 0;
                }
            }
        }

        // For the first 16 calls the title defaults are held in place and the clock stays at zero.
        if (GameState.titleallstartmeter < 16) 
        {
            GameState.titlefade = 0;
            GameState.titlepointer = 0;
            GameState.titlebackv = 100;
            GameState.titlebackmeter = 100000;
            GameState.Bpm = 140;
            GameState.BpmOffset = -20;
            SetTime = 0;
            TotalRealTime = 0;
            TotalRealTimeBack = 0;
          
            GameState.titleallstartmeter++;
        } 
        else if (GameState.titleallstartmeter == 16) 
        {
            GameState.titlefade = 0;
            GameState.titlepointer = 0;
            GameState.titlebackv = 100;
            GameState.titlebackmeter = 100000;
            GameState.Bpm = 140;
            GameState.BpmOffset = -20;
            SetTime = (int) gameTime.TotalRealTime.TotalMilliseconds;
            TotalRealTime = 34;
            player.SetVolume(volume);
            player.PlayBGM("tek06");
            GameState.titleallstartmeter++;
        }
        GameState.titlemeter++;
        // During the stage-select exit, titlemeter gains 1 and loses 2 each frame, so it falls by
        // one per frame and the entry animation plays in reverse.
        if (GameState.titlestate == 2 && GameState.changestate == 1) {
            GameState.titlemeter -= 2;
        }
        // titlemeter is held at 32 only on the two-page screen, which is why that screen's checks
        // can wait for exactly 32; in other states it keeps counting.
        if (GameState.titlemeter > 32 && GameState.titlestate == 1) {
            GameState.titlemeter = 32;
        }
        // The previous time is saved before TotalRealTime is recomputed, so DTime is the
        // milliseconds that passed since the last call.
        TotalRealTimeBack = TotalRealTime;
        TotalRealTime = (int) gameTime.TotalRealTime.TotalMilliseconds - SetTime;
        DTime = TotalRealTime - TotalRealTimeBack;
        // BeatIndex counts sixteenth notes, since one beat is 60000 / Bpm ms and a sixteenth is a
        // quarter of that. At Bpm 140 a sixteenth is about 107.14 ms, so 1000 ms gives BeatIndex
        // 9.
        BeatIndex = (int) (TotalRealTime / (60000f / (Bpm * 4)));
        // Milliseconds into the current beat, now and on the last frame. At Bpm 140 a beat is
        // about 428.57 ms, so 1000 ms gives 142. When BeatOffset is below BeatOffsetBack while
        // time moves forward by less than a beat, a beat boundary fell between the two frames.
        BeatOffset = (int) (TotalRealTime % (60000f / (Bpm / 1f)));
        BeatOffsetBack = (int) (TotalRealTimeBack % (60000f / (Bpm / 1f)));
    }
    /// <summary>
    /// Starts the short track and tempo of the page in titlepage: 90, 100, 170, 140, 120 and 150
    /// BPM for pages 0 to 5, with BpmOffset 60 for all of them. Each case anchors SetTime to the
    /// current real time so the beat clock restarts with the music; a page outside 0..5 changes
    /// nothing.
    /// </summary>
    public static void SetMusic(GameTime gameTime, Player player) 
    {
        if (titlepage == 0) 
        {
            Bpm = 90; BpmOffset = 60;
            SetTime = (int) gameTime.TotalRealTime.TotalMilliseconds;
            TotalRealTime = 34;
            player.SetVolume(volume);
            player.PlayBGM("tek00short");
            
        }
        if (titlepage == 1) 
        {
            Bpm = 100; BpmOffset = 60;
            SetTime = (int) gameTime.TotalRealTime.TotalMilliseconds;
            TotalRealTime = 34;
            player.SetVolume(volume);
            player.PlayBGM("tek01short");
           
        }
        if (titlepage == 2) 
        {
            Bpm = 170; BpmOffset = 60;
            SetTime = (int) gameTime.TotalRealTime.TotalMilliseconds;
            TotalRealTime = 34;
            player.SetVolume(volume);
            player.PlayBGM("tek02short");
        }
        if (titlepage == 3) 
        {
            Bpm = 140; BpmOffset = 60;
            SetTime = (int) gameTime.TotalRealTime.TotalMilliseconds;
            TotalRealTime = 34;
            player.SetVolume(volume);
            player.PlayBGM("tek03short"); 
          
        }
        if (titlepage == 4) 
        {
            Bpm = 120; BpmOffset = 60;
            SetTime = (int) gameTime.TotalRealTime.TotalMilliseconds;
            TotalRealTime = 34;
            player.SetVolume(volume);
           
            player.PlayBGM("tek04short");
        }
        if (titlepage == 5) 
        {
            Bpm = 150; BpmOffset = 60;
            SetTime = (int) gameTime.TotalRealTime.TotalMilliseconds;
            TotalRealTime = 34;
            player.SetVolume(volume);
            player.PlayBGM("tek05short");
           
        }

    }
    
}
