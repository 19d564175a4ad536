/*
 * Static helpers for the game state. They copy a stored stage map into the live tile grid, draw
 * integers as digit sprites, count combos, and spawn enemy waves timed to the music through
 * Settekit; a small wrapper draws text. The methods keep their working values in static fields of
 * GameState instead of locals. ScratchCount and ClearIndex serve as loop counters in both ResetMap
 * and Drawnum. Setteki rewrites BeatIndex and every BeatOffset field at the start of each call,
 * then reads them to decide what to spawn. Setteki therefore depends on TotalRealTime,
 * TotalRealTimeBack, Bpm, stagemeter, mapmeter and stagetimemeter being current when it runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;

public partial class GameState
{
    /// <summary>
    /// Copies the 32x32 tile layout stored for the given stage and map into MAPCHIP, the grid the
    /// game uses. ScratchCount and ClearIndex are shared static fields, and Drawnum uses them too.
    /// Both loops reset them at the start, so leftover values do not matter, but after the call
    /// they hold 32.
    /// </summary>
    public static void ResetMap(int stage, int map)
    {
        for (ScratchCount = 0; ScratchCount < 32; ScratchCount++)	//各々の高さのチップから調べていく
        {
            for (ClearIndex = 0; ClearIndex < 32; ClearIndex++)	//各々の高さに対して、マスから調べていく
            {
                // The source row is read in reverse order, so the map is flipped vertically:
                // MAPCHIP row 0 gets SMAPCHIP row 31, row 1 gets row 30, and so on. stage and map
                // must be valid indices into SMAPCHIP's first two dimensions.
                MAPCHIP[ScratchCount, ClearIndex] = SMAPCHIP[stage, map, 31 - ScratchCount, ClearIndex];	//あらかじめ用意したマップチップの配列から
                //					＝＞入りに来たステージの地形にする
            }
        }
    }


    /// <summary>
    /// Draws a non-negative integer as one digit sprite per place. size 1 picks the number textures
    /// and size 0 the numberm textures; any other size draws nothing. With keta 0 the digits are
    /// centred on px. With keta above 0, exactly keta digits are drawn starting at px.
    /// </summary>
    public static void Drawnum(int number, int width, float px, float py, int size, int keta)
    {
        // Counts the decimal digits by dividing until zero. For 407 the value goes 40, 4, 0, so
        // ScratchCount ends at 3.
        ClearIndex = number;
        for (ScratchCount = 0; ClearIndex > 0; ScratchCount++)
        {
            ClearIndex = ClearIndex / 10;
        }
        // Zero would count as no digits. Bumping the count to 1 makes the single digit 0 appear.
        if (ScratchCount == 0)
        {
            ScratchCount++;
        }
        // When width is 32 the method does not open or close the batch itself. The caller must
        // already be inside spriteBatch.Begin and End, because the batch needs Begin before any
        // Draw. Every other width wraps the drawing in its own alpha-blended Begin/End pair.
        if (width != 32)
        {
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
        }
        if (keta == 0)//桁数の指定が０桁なら
        {
            for (ClearIndex = 0; ClearIndex < ScratchCount; ClearIndex++)
            {
                if (size == 1)
                {
                    // The digit at position ClearIndex, counted from the left, is (number /
                    // 10^(digits-1-ClearIndex)) % 10. The row starts half its total width left of
                    // px. For number 407 and width 16 at px 100, digits 4, 0, 7 land at x 76, 92
                    // and 108.
                    spriteBatch.Draw(GameState.number[(((number / (int)System.Math.Pow(10, (ScratchCount - ClearIndex - 1))) % 10))], new Vector2(-ScratchCount * width / 2f + px + ClearIndex * width, py), Color.White);
                }
                if (size == 0)
                {
                    spriteBatch.Draw(GameState.numberm[(((number / (int)System.Math.Pow(10, (ScratchCount - ClearIndex - 1))) % 10))], new Vector2(-ScratchCount * width / 2f + px + ClearIndex * width, py), Color.White);
                }
            }
        }
        else//桁数の指定が０桁じゃなかったら(１桁以上なら)
        {
            // In the fixed-width case the count is forced to keta, so the numbers are padded with
            // leading zeros or cut down to their lowest places. For example, 7 with keta 3 draws
            // 0, 0, 7, and 1234 with keta 3 draws 2, 3, 4. These rows are left-aligned at px, not
            // centred.
            ScratchCount = keta;
            for (ClearIndex = 0; ClearIndex < ScratchCount; ClearIndex++)
            {
                if (size == 1)
                {
                    spriteBatch.Draw(GameState.number[(((number / (int)System.Math.Pow(10, (ScratchCount - ClearIndex - 1))) % 10))], new Vector2(px + ClearIndex * width, py), Color.White);
                }
                if (size == 0)
                {
                    spriteBatch.Draw(GameState.numberm[(((number / (int)System.Math.Pow(10, (ScratchCount - ClearIndex - 1))) % 10))], new Vector2(px + ClearIndex * width, py), Color.White);
                }
            }
        }
        if (width != 32)
        {
            spriteBatch.End();
        }
    }


    /// <summary>
    /// Adds one to the running combo and keeps maxcombo as the highest value reached. From the
    /// second hit on, it restarts combotimemeter and turns the three combo display objects back on.
    /// </summary>
    public static void ComboInc()//#11 コンボ数を増やすためのメソッド
    {
        combometer++;
        if (combometer > maxcombo)
        {
            maxcombo = combometer;//最大コンボ数が更新されたときの処理
        }
        if (combometer >= 2)
        {
            combotimemeter = 0;
            // The three combot objects are placed 32 pixels apart, at HANNTEIX+80, +48 and +16.
            // Index 0 therefore takes the rightmost slot and index 2 the leftmost; all share the
            // COMBOY height.
            combot[0].SetOnFlag(GameState.HANNTEIX + 16 + 32 * 2, GameState.COMBOY, -5);
            combot[1].SetOnFlag(GameState.HANNTEIX + 16 + 32 * 1, GameState.COMBOY, -5);
            combot[2].SetOnFlag(GameState.HANNTEIX + 16 + 32 * 0, GameState.COMBOY, -5);
        }
    }


    /// <summary>
    /// Spawns enemies in time with the music. It first turns the song clock into a quarter-beat
    /// count and into positions within periods of 2, 4, 8 and 16 beats. Then, according to
    /// stagemeter and mapmeter, it calls Settekit with a pattern set whenever a chosen period
    /// boundary is crossed. Stages other than 2, 3 and 5 spawn nothing here.
    /// </summary>
    public static void Setteki()
    {
        // 60000/Bpm is the length of one beat in milliseconds, so this divisor is a quarter beat.
        // At Bpm 120 the divisor is 125 ms, and a TotalRealTime of 10000 gives BeatIndex 80. The
        // 1145 and 1110 limits below, as well as sabitime, are compared against this count.
        BeatIndex = (int)(GameState.TotalRealTime / (60000f / (GameState.Bpm * 4)));
        // Each BeatOffsetN is the time modulo a longer period; at Bpm 120 these periods are 1000,
        // 2000, 4000 and 8000 ms for 2, 4, 8 and 16 beats. The Back variants use
        // TotalRealTimeBack. A spawn test needs the current offset below 34 while the Back offset
        // is above 34. So a wave fires when the current time has entered the first 34 ms of a
        // period but the Back time has not, not on every frame inside that window.
        BeatOffset = (int)(GameState.TotalRealTime % (60000f / (float)(GameState.Bpm / 2f)));
        BeatOffsetBack = (int)(GameState.TotalRealTimeBack % (60000f / (float)(GameState.Bpm / 2f)));
        BeatOffset2 = (int)(GameState.TotalRealTime % (60000f / (float)(GameState.Bpm / 4f)));
        BeatOffsetBack2 = (int)(GameState.TotalRealTimeBack % (60000f / (float)(GameState.Bpm / 4f)));
        BeatOffset3 = (int)(GameState.TotalRealTime % (60000f / (float)(GameState.Bpm / 8f)));
        BeatOffsetBack3 = (int)(GameState.TotalRealTimeBack % (60000f / (float)(GameState.Bpm / 8f)));
        BeatOffset4 = (int)(GameState.TotalRealTime % (60000f / (float)(GameState.Bpm / 16f)));
        BeatOffsetBack4 = (int)(GameState.TotalRealTimeBack % (60000f / (float)(GameState.Bpm / 16f)));

        // Stage 5 sends tekimap4 enemies in from all four edges. Maps 0 and 1 use the 8-beat
        // period with spawn edges at chip 0 and 32. Maps 2 and up use the 4-beat period with edges
        // moved out to chip -3 and 35.
        if (GameState.stagemeter == 5)
        {
            if (GameState.mapmeter < 2)
            {
                if (BeatIndex >= GameState.sabitime && BeatIndex < 1145)
                {
                    //最初の押し出す的たち
                    if (BeatOffset3 < 34 && BeatOffsetBack3 > 34)
                    {
                        //左
                        if ((GameState.stagetimemeter / 10) % 4 == 0)
                        {
                            // The coordinate along the edge is (stagetimemeter * prime) % (28
                            // chips) + 2 chips, which keeps it between 2 chips and just under 30
                            // chips. Each branch uses a different prime so the edges do not line
                            // up. In the last two arguments, one is 0 and the other has a size of
                            // 0.06 plus up to 0.024. It is negative for spawns on the 32 edge and
                            // positive for spawns on the 0 edge.
                            GameState.Settekit(GameState.tekimap4, ((GameState.stagetimemeter * 17) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * 32, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, -0f, -(0.06f + (GameState.stagetimemeter % 19) / 1000f));
                        }
                        //右
                        if ((GameState.stagetimemeter / 10) % 4 == 1)
                        {
                            GameState.Settekit(GameState.tekimap4, ((GameState.stagetimemeter * 37) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * 00, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, -0f, 0.06f + (GameState.stagetimemeter % 21) / 1000f);
                        }
                        //上
                        if ((GameState.stagetimemeter / 10) % 4 == 2)
                        {
                            GameState.Settekit(GameState.tekimap4, 0 + GameState.CHIP_SIZE * 00, ((GameState.stagetimemeter * 19) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, 0.06f + (GameState.stagetimemeter % 20) / 1000f, 0f);
                        }
                        //下
                        if ((GameState.stagetimemeter / 10) % 4 == 3)
                        {
                            GameState.Settekit(GameState.tekimap4, 0 + GameState.CHIP_SIZE * 32, ((GameState.stagetimemeter * 23) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, -(0.06f + (GameState.stagetimemeter % 18) / 1000f), 0f);
                        }
                    }
                    //左右方向ニ管直進が飛んで来るたち
                    if (BeatOffset4 < 34 && BeatOffsetBack4 > 34)
                    {
                        //ー＞
                        GameState.Settekit(GameState.tekimap4, ((GameState.stagetimemeter * 27) % (GameState.CHIP_SIZE * (28))) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * 32, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, -0f, -(0.06f + (GameState.stagetimemeter % 22) / 1000f));
                        //＜ー
                        GameState.Settekit(GameState.tekimap4, ((GameState.stagetimemeter * 47) % (GameState.CHIP_SIZE * (28))) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * 00, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, -0f, 0.06f + (GameState.stagetimemeter % 23) / 1000f);
                        //上から下
                        GameState.Settekit(GameState.tekimap4, 0 + GameState.CHIP_SIZE * 00, ((GameState.stagetimemeter * 29) % (GameState.CHIP_SIZE * (28))) + GameState.CHIP_SIZE * 2, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, 0.06f + (GameState.stagetimemeter % 25) / 1000f, 0f);
                        //下から上
                        GameState.Settekit(GameState.tekimap4, 0 + GameState.CHIP_SIZE * 32, ((GameState.stagetimemeter * 33) % (GameState.CHIP_SIZE * (28))) + GameState.CHIP_SIZE * 2, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, -(0.06f + (GameState.stagetimemeter % 24) / 1000f), 0f);
                    }
                }
            }
            else
            {
                // This branch matches the map 0–1 pattern, except that the pushing spawns come
                // every 4 beats instead of 8. All coordinates on the far side of the edge use -3
                // or 35 chips instead of 0 or 32.
                if (BeatIndex >= GameState.sabitime && BeatIndex < 1145)
                {
                    //最初の押し出す的たち
                    if (BeatOffset2 < 34 && BeatOffsetBack2 > 34)
                    {
                        //左
                        if ((GameState.stagetimemeter / 10) % 4 == 0)
                        {
                            GameState.Settekit(GameState.tekimap4, ((GameState.stagetimemeter * 17) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * 35, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, -0f, -(0.06f + (GameState.stagetimemeter % 19) / 1000f));
                        }
                        //右
                        if ((GameState.stagetimemeter / 10) % 4 == 1)
                        {
                            GameState.Settekit(GameState.tekimap4, ((GameState.stagetimemeter * 37) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * -3, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, -0f, 0.06f + (GameState.stagetimemeter % 21) / 1000f);
                        }
                        //上
                        if ((GameState.stagetimemeter / 10) % 4 == 2)
                        {
                            GameState.Settekit(GameState.tekimap4, 0 + GameState.CHIP_SIZE * -3, ((GameState.stagetimemeter * 19) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, 0.06f + (GameState.stagetimemeter % 20) / 1000f, 0f);
                        }
                        //下
                        if ((GameState.stagetimemeter / 10) % 4 == 3)
                        {
                            GameState.Settekit(GameState.tekimap4, 0 + GameState.CHIP_SIZE * 35, ((GameState.stagetimemeter * 23) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, -(0.06f + (GameState.stagetimemeter % 18) / 1000f), 0f);
                        }
                    }
                    //左右方向ニ管直進が飛んで来るたち
                    if (BeatOffset4 < 34 && BeatOffsetBack4 > 34)
                    {
                        //ー＞
                        GameState.Settekit(GameState.tekimap4, ((GameState.stagetimemeter * 27) % (GameState.CHIP_SIZE * (28))) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * 35, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, -0f, -(0.06f + (GameState.stagetimemeter % 22) / 1000f));
                        //＜ー
                        GameState.Settekit(GameState.tekimap4, ((GameState.stagetimemeter * 47) % (GameState.CHIP_SIZE * (28))) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * -3, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, -0f, 0.06f + (GameState.stagetimemeter % 23) / 1000f);
                        //上から下
                        GameState.Settekit(GameState.tekimap4, 0 + GameState.CHIP_SIZE * -3, ((GameState.stagetimemeter * 29) % (GameState.CHIP_SIZE * (28))) + GameState.CHIP_SIZE * 2, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, 0.06f + (GameState.stagetimemeter % 25) / 1000f, 0f);
                        //下から上
                        GameState.Settekit(GameState.tekimap4, 0 + GameState.CHIP_SIZE * 35, ((GameState.stagetimemeter * 33) % (GameState.CHIP_SIZE * (28))) + GameState.CHIP_SIZE * 2, 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(-90), 1.4f, 1.4f, 6000, -(0.06f + (GameState.stagetimemeter % 24) / 1000f), 0f);
                    }
                }
            }
        }

        // Stage 3 launches tekimap3 enemies from two fixed columns, facing opposite ways:
        // rotations -90/180/0 on the right column and 90/0/0 on the left. Only the column pair
        // changes from map to map: 24.5/12.5 on map 0, 26.5/5.5 on map 1 and 28.5/3.5 on map 2.
        if (GameState.stagemeter == 3)
        {
            // Map 0 starts four quarter-beats before sabitime and stops at 1110.
            if (GameState.mapmeter == 0 && BeatIndex >= GameState.sabitime - 4 && BeatIndex < 1110)//最初の回転ミサイルが出てくるとこ
            {
                if (BeatOffset2 < 34 && BeatOffsetBack2 > 34)
                {
                    // Every 4 beats a single enemy appears. The side is chosen by BeatIndex % 11:
                    // values 7 to 10 pick the 24.5 column and 0 to 6 pick the 12.5 column.
                    if (BeatIndex % 11 > 6)//左
                    {
                        // The row is a whole chip index, 2 + (stagetimemeter*17+16) % 28, so it
                        // runs from 2 to 29. For stagetimemeter 3, 67 % 28 = 11 gives row 13. The
                        // row is then scaled by CHIP_SIZE.
                        GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 24.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 17) + 16) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(-90), MathHelper.ToRadians(180), MathHelper.ToRadians(0), 1.1f, 2.1f, 7000, 0, 0);
                    }
                    else
                    {
                        GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 12.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 23) + 16) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.1f, 2.1f, 7000, 0, 0);
                    }
                }
                // Every 16 beats one enemy comes from each column. These rows leave out the +16
                // shift, so they differ from the 4-beat spawns at the same time.
                if (BeatOffset4 < 34 && BeatOffsetBack4 > 34)
                {
                    GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 24.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 17)) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(-90), MathHelper.ToRadians(180), MathHelper.ToRadians(0), 1.1f, 2.1f, 7000, 0, 0);
                    GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 12.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 23)) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.1f, 2.1f, 7000, 0, 0);
                }
            }


            if (GameState.mapmeter == 1)//マップ２
            {
                // On map 1 a pair spawns every 8 beats, but only from BeatIndex 636. Before that,
                // only the 16-beat pair below can fire, and it starts at sabitime minus 4.
                if (BeatIndex >= 636 && BeatIndex < 1110 && BeatOffset3 < 34 && BeatOffsetBack3 > 34)
                {
                    GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 26.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 17) + 16) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(-90), MathHelper.ToRadians(180), MathHelper.ToRadians(0), 1.1f, 2.1f, 7000, 0, 0);
                    GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 5.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 23) + 16) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.1f, 2.1f, 7000, 0, 0);
                }

                if (BeatIndex >= GameState.sabitime - 4 && BeatIndex < 1110 && BeatOffset4 < 34 && BeatOffsetBack4 > 34)//最初の回転ミサイルが出てくるとこ
                {
                    GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 26.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 17)) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(-90), MathHelper.ToRadians(180), MathHelper.ToRadians(0), 1.1f, 2.1f, 7000, 0, 0);
                    GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 5.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 23)) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.1f, 2.1f, 7000, 0, 0);
                }
            }

            if (GameState.mapmeter == 2)//マップ３
            {
                if (BeatIndex >= 636 && BeatIndex < 1110 && BeatOffset3 < 34 && BeatOffsetBack3 > 34)
                {
                    GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 28.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 17) + 16) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(-90), MathHelper.ToRadians(180), MathHelper.ToRadians(0), 1.1f, 2.1f, 7000, 0, 0);
                    GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 3.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 23) + 16) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.1f, 2.1f, 7000, 0, 0);
                }

                // On map 2 the 16-beat boundary adds a second pair with a +18 row shift. This pair
                // passes 2000 where the others pass 7000. Its right-hand x is 28 chips rather than
                // 28.5.
                if (BeatIndex >= GameState.sabitime - 4 && BeatIndex < 1110 && BeatOffset4 < 34 && BeatOffsetBack4 > 34)//最初の回転ミサイルが出てくるとこ
                {
                    GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 28.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 17)) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(-90), MathHelper.ToRadians(180), MathHelper.ToRadians(0), 1.1f, 2.1f, 7000, 0, 0);
                    GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 3.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 23)) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.1f, 2.1f, 7000, 0, 0);

                    GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 28f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 17) + 18) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(-90), MathHelper.ToRadians(180), MathHelper.ToRadians(0), 1.1f, 2.1f, 2000, 0, 0);
                    GameState.Settekit(GameState.tekimap3, GameState.CHIP_SIZE * 3.5f, GameState.CHIP_SIZE * (2 + ((GameState.stagetimemeter * 23) + 18) % 28), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(1f, 1f, 1f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.1f, 2.1f, 2000, 0, 0);
                }
            }
        }
        //すいっちステージ
        if (GameState.stagemeter == 2)
        {
            float h;
            // h moves the spawn line from chip 28 to chip 32 on map 2 only.
            if (GameState.mapmeter == 2)
            {
                h = 4;
            }
            else
            {
                h = 0;
            }

            if (BeatIndex >= GameState.sabitime && BeatIndex < 1145)
            {
                // Map 2 adds a second 4-beat spawn with a different prime, so it places twice as
                // many enemies per 4-beat period as maps 0 and 1.
                if (GameState.mapmeter == 2)
                {
                    if (BeatOffset2 < 34 && BeatOffsetBack2 > 34)
                    {
                        GameState.Settekit(GameState.tekimap2, ((GameState.stagetimemeter * 23) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * (28 + h), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.1f, 2.1f, 2000, 0f, -(0.07f + (GameState.stagetimemeter % 29) / 1000f));
                    }
                }
                if (BeatOffset2 < 34 && BeatOffsetBack2 > 34)
                {
                    GameState.Settekit(GameState.tekimap2, ((GameState.stagetimemeter * 17) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * (28 + h), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.1f, 2.1f, 2000, 0f, -(0.07f + (GameState.stagetimemeter % 29) / 1000f));
                }
                // Every 16 beats three more enemies spawn with fixed values of -0.14, -0.125 and
                // -0.11 instead of the varying value used above.
                if (BeatOffset4 < 34 && BeatOffsetBack4 > 34)
                {
                    GameState.Settekit(GameState.tekimap2, ((GameState.stagetimemeter * 23) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * (28 + h), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.1f, 2.1f, 2000, 0f, -0.14f);
                    GameState.Settekit(GameState.tekimap2, ((GameState.stagetimemeter * 29) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * (28 + h), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.1f, 2.1f, 2000, 0f, -0.125f);
                    GameState.Settekit(GameState.tekimap2, ((GameState.stagetimemeter * 77) % (GameState.CHIP_SIZE * 28)) + GameState.CHIP_SIZE * 2, 0 + GameState.CHIP_SIZE * (28 + h), 0.4f, 0.0f, 0.0f, 1f, 1f, 0f, new Vector3(0.01f, 0.01f, 0.01f), MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.1f, 2.1f, 2000, 0f, -0.11f);
                }
            }
        }
    }



    //実際に文字列を表示するメソッド
    private void DrawString(string str, int x, int y)
    {
        // Draws str in white with the shared font, with its position set by (x, y). spriteBatch
        // must already be between Begin and End when this is called.
        spriteBatch.DrawString(GameState.font, str, new Vector2(x, y), Color.White);
    }



}
