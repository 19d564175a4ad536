/*
 * Each instance is one reusable on-screen item: a scrolling note, a falling sprite, a combo digit
 * or a short explosion animation, with OnFlag marking the slot active. The Set and SetOnFlag
 * overloads place and activate an item, a Move variant advances it each frame, and a matching Draw
 * variant renders it through the shared GameState.spriteBatch. timemeter drives the animation
 * frames and fades, and several draws clear OnFlag when their sequence ends so the slot can be
 * reused. The four-argument Move also writes the judged timing into the static GameState fields
 * and reports the object's index through a ref argument.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

public class Objects
{

    const float coolx = 574;
    /// <summary>
    /// Move(Objects) starts fading a falling item once py passes this height.
    /// </summary>
    const float cooly = 510;
    /// <summary>
    /// Horizontal step per 16 units of GameState.DTime, so at DTime 16 a note moves 5 pixels.
    /// </summary>
    const float v = 5;

    /// <summary>
    /// 1 means active; every Draw method skips the item unless it is 1.
    /// </summary>
    public int OnFlag;

    /// <summary>
    /// Texture group index that Drawcool and Draw(Texture2D[][]) use to choose their textures.
    /// </summary>
    int gr;
    float px = 1280;
    float py = 535;
    /// <summary>
    /// Opacity on a 0 to 255 scale, divided down to a 0 to 1 fraction when drawn.
    /// </summary>
    private float alpha = 255;
    private float vy;
    System.Random random = new System.Random();
    /// <summary>
    /// Frame counter for the Draw animations and fades; most Set methods reset it.
    /// </summary>
    int timemeter;
    /// <summary>
    /// Move records a timing result for this item only while this is 0.
    /// </summary>
    int HannteiFlag;

    public int Getgr()
    {
        return gr;
    }
    public int GetHannteiFlag()
    {
        return HannteiFlag;
    }
    public void SetHannteiFlag(int shf)
    {
        HannteiFlag = shf;
    }

    public Objects()
    {
        px = 1280;
        py = 535;
        alpha = 255;
        OnFlag = 0;
        gr = 0;
        HannteiFlag = 0;
        timemeter = 0;
    }
    /// <summary>
    /// The timing bands scale with DTime; at DTime 16 they are ±15 pixels around HANNTEIX for
    /// Timing 1 and ±50 for Timing 2. Past the 50-pixel band, an item that is still active gets 3
    /// if it is left of HANNTEIX and 4 if it is up to 100 pixels right of it. For example, px =
    /// HANNTEIX - 20 gives Timing 2. TimingObjeFlag lets only the first qualifying item claim the
    /// result until something clears it.
    /// </summary>
    public void Move(Objects cool, ref int cooltnum, ref int nowobjetnum, int nowi)
    {
        if (OnFlag == 1)
        {
            px -= v * GameState.DTime / 16;

            if (px < GameState.HANNTEIX)
            {
                // The item loses 2 alpha per pixel past the line, so after about 125 pixels alpha
                // drops below 5 and the slot is freed.
                alpha = 255 - ((GameState.HANNTEIX - px) * 2);
            }
            if (HannteiFlag == 0 && GameState.TimingObjeFlag == 0)
            {
                if (px < GameState.HANNTEIX + 15 * GameState.DTime / 16 && px >= GameState.HANNTEIX - 15 * GameState.DTime / 16)
                {
                    GameState.Timing = 1;
                    nowobjetnum = nowi;
                    GameState.TimingObjeFlag = 1;
                }
                else if (px < GameState.HANNTEIX + 50 * GameState.DTime / 16 && px >= GameState.HANNTEIX - 50 * GameState.DTime / 16)
                {
                    GameState.Timing = 2;
                    nowobjetnum = nowi;
                    GameState.TimingObjeFlag = 1;
                }
                else if (px < GameState.HANNTEIX + 100 * GameState.DTime / 16)
                {
                    if (px < GameState.HANNTEIX)
                    {
                        GameState.Timing = 3;
                        nowobjetnum = nowi;
                    }
                    else
                    {
                        GameState.Timing = 4;
                        nowobjetnum = nowi;
                    }
                    GameState.TimingObjeFlag = 1;

                }
            }

            if (alpha < 5)
            {
                OnFlag = 0;
            }
        }
    }
    /// <summary>
    /// Gravity adds 0.24 to vy on each call. Below cooly, alpha falls by 5 per pixel, so the item
    /// turns off roughly 51 pixels under that line.
    /// </summary>
    public void Move(Objects cool)
    {
        if (OnFlag == 1)
        {

            vy += (float)0.24;
            py += vy;
        }
        if (py > cooly)
        {
            alpha = 255 - ((py - cooly) * 5);
        }
        if (alpha < 4)
        {
            OnFlag = 0;
        }
    }
    /// <summary>
    /// Only position, activity, alpha and the counters are reset; gr and vy keep their earlier
    /// values.
    /// </summary>
    public void Setjikiattack(float spx, float spy)
    {
        px = spx;
        py = spy;
        OnFlag = 1;
        alpha = 255;
        timemeter = 0;
        HannteiFlag = 0;
    }
    public void Setbombteki(float spx, float spy)
    {
        px = spx;
        py = spy;
        OnFlag = 1;
        alpha = 255;
        timemeter = 0;
        HannteiFlag = 0;
    }

    public void SetOnFlag(int sgr, float spx, float spy, float svy)
    {
        px = spx;
        py = spy;
        gr = sgr;
        vy = svy;
        OnFlag = 1;
        alpha = 255;
        timemeter = 0;
        HannteiFlag = 0;
    }

    public void SetOnFlag(int sof)
    {
        OnFlag = sof;
    }
    /// <summary>
    /// 60000/(Bpm*4) is the length of a sixteenth note in milliseconds, and 5/16 is the same v/16
    /// factor Move applies to DTime, so each term is a distance in pixels. At Bpm 120 a sixteenth
    /// is 39.0625 pixels and the 60000/(Bpm/8) term is 1250, so times = 1 puts px near HANNTEIX +
    /// 1231.8. timemeter is not reset here.
    /// </summary>
    public void SetOnFlag(int sgr, int sof, float times)
    {
        py = 515;
        px = -1 * (times - 0.1f) * (60000f / (GameState.Bpm * 4f) * 5f / 16f) + GameState.HANNTEIX + 17 + 60000f / (GameState.Bpm / 8f) * 5f / 16f;
        gr = sgr;
        OnFlag = sof;
        alpha = 255;
        HannteiFlag = 0;
    }

    public void SetOnFlag(int sgr, float spx, float spy)
    {
        px = spx;
        py = spy;
        gr = sgr;
        OnFlag = 1;
        alpha = 255;
        // Starting at 4 skips early frames; for example, Draw(Texture2D[]) would show bomb[2]
        // first.
        timemeter = 4;
        HannteiFlag = 0;
    }
    public void SetBombOnFlag(int sgr, float spx, float spy)
    {
        px = spx;
        py = spy;
        gr = sgr;
        OnFlag = 1;
        alpha = 255;
        timemeter = 4;
        HannteiFlag = 0;
    }

    public void SetOnFlag(float spx, float spy, float svy)
    {
        px = spx;
        py = spy;
        vy = svy;
        OnFlag = 1;
        alpha = 255;
        timemeter = 0;
        HannteiFlag = 0;
    }

    /// <summary>
    /// The three digit slots start falling once combotimemeter reaches 0, 5 and 10, and vy grows by
    /// 1 per call. Only slot 0 increments the counter, so it must be moved every frame for the
    /// stagger to work. Once a slot passes COMBOY it is pinned at COMBOY + 1.
    /// </summary>
    public void MoveCombo(int num)
    {
        if (OnFlag == 1)
        {
            if (num == 0)
            {
                if (GameState.combotimemeter >= 0 && py <= GameState.COMBOY)
                {
                    py += vy;
                    vy += 1;
                }
                else
                {
                    py = GameState.COMBOY + 1;
                }
            }

            if (num == 1)
            {
                if (GameState.combotimemeter >= 5 && py <= GameState.COMBOY)
                {
                    py += vy;
                    vy += 1;
                }
                else if (GameState.combotimemeter >= 5)
                {
                    py = GameState.COMBOY + 1;
                }
            }
            if (num == 2)
            {
                if (GameState.combotimemeter >= 10 && py <= GameState.COMBOY)
                {
                    py += vy;
                    vy += 1;
                }
                else if (GameState.combotimemeter >= 10)
                {
                    py = GameState.COMBOY + 1;
                }
            }

            if (num == 0)
            {
                GameState.combotimemeter++;
            }
        }
    }


    /// <summary>
    /// timemeter rises before it is used, so alpha fades in as 64, 128, 192 and then drops by 8 per
    /// call from 224, reaching 0 at a count of 32. That last call still draws, with zero opacity.
    /// </summary>
    public void Drawjikiattack()
    {
        if (OnFlag == 1)
        {
            timemeter++;
            if (timemeter < 4)
            {
                alpha = timemeter * 64;
            }
            else
            {
                alpha = 256 - (timemeter * 8);
                if (alpha <= 0)
                {
                    OnFlag = 0;
                }
            }

            GameState.spriteBatch.Begin(SpriteBlendMode.Additive);

            GameState.spriteBatch.Draw(GameState.jikiattack, new Microsoft.Xna.Framework.Vector2(px, py), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, alpha / 255));
            GameState.spriteBatch.End();
        }
    }


    public void DrawCombo(int num, Texture2D[] cool)
    {
        if (OnFlag == 1)
        {

            if (num == 0)
            {
                // The ones digit is drawn from a combo of 2 up, tens from 10, hundreds from 100.
                // Each digit is taken % 10, so a combo of 1000 or more shows its last three digits.
                if (GameState.combometer >= 2)
                {
                    GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                    GameState.spriteBatch.Draw(GameState.number[GameState.combometer % 10], new Microsoft.Xna.Framework.Vector2(px, py - 10), Microsoft.Xna.Framework.Graphics.Color.White);
                    // Only the ones-digit slot draws cool[6], 56 pixels to its right.
                    GameState.spriteBatch.Draw(cool[6], new Microsoft.Xna.Framework.Vector2(px + 56, py - 10), Microsoft.Xna.Framework.Graphics.Color.White);
                    GameState.spriteBatch.End();
                    timemeter++;
                }
            }

            if (num == 1)
            {
                if (GameState.combometer >= 10)
                {
                    GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                    GameState.spriteBatch.Draw(GameState.number[(GameState.combometer / 10) % 10], new Microsoft.Xna.Framework.Vector2(px, py - 10), Microsoft.Xna.Framework.Graphics.Color.White);
                    GameState.spriteBatch.End();
                    timemeter++;
                }
            }
            if (num == 2)
            {
                if (GameState.combometer >= 100)
                {
                    GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    GameState.spriteBatch.Draw(GameState.number[(GameState.combometer / 100) % 10], new Microsoft.Xna.Framework.Vector2(px, py - 10), Microsoft.Xna.Framework.Graphics.Color.White);
                    GameState.spriteBatch.End();
                    timemeter++;
                }

            }
        }
    }

    /// <summary>
    /// Each of the 16 frames is held for two calls; after 32 calls the counter is reset and the
    /// slot freed.
    /// </summary>
    public void Drawtekibomb()
    {
        if (OnFlag == 1)
        {
            GameState.spriteBatch.Begin(SpriteBlendMode.Additive);

            GameState.spriteBatch.Draw(GameState.tekibomb[(timemeter / 2) % 16], new Microsoft.Xna.Framework.Vector2(px, py), Microsoft.Xna.Framework.Graphics.Color.White);
            GameState.spriteBatch.End();
            timemeter++;
            if (timemeter / 2 >= 16)
            {
                timemeter = 0;
                OnFlag = 0;
            }
        }

    }
    public void Drawcool(Texture2D[] cool)
    {
        if (OnFlag == 1)
        {
            GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // Each gr owns two consecutive textures that alternate every two calls, so cool needs
            // 2 × (gr + 1) entries.
            GameState.spriteBatch.Draw(cool[gr * 2 + (timemeter / 2) % 2], new Microsoft.Xna.Framework.Vector2(px, py), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, alpha / 230));
            GameState.spriteBatch.End(); timemeter++;
        }
    }

    /// <summary>
    /// Frames timemeter/2 run up to index 10, so bomb needs at least 11 entries. Opacity starts at
    /// 1.4 - timemeter/16 and ends near 0.09 on the last draw, at a count of 21.
    /// </summary>
    public void Draw(Texture2D[] bomb)
    {
        if (OnFlag == 1)
        {
            GameState.spriteBatch.Begin(SpriteBlendMode.Additive);

            GameState.spriteBatch.Draw(bomb[timemeter / 2], new Microsoft.Xna.Framework.Vector2(px, py - 20), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1.4f - (timemeter / 16f)));
            GameState.spriteBatch.End();
            timemeter++;
            if (timemeter / 2 >= 11)
            {
                timemeter = 0;
                OnFlag = 0;
            }
        }
    }
    public void Draw(Texture2D[][] obje)
    {
        if (OnFlag == 1)
        {
            GameState.spriteBatch.Begin(SpriteBlendMode.Additive);

            // The frame comes from global time rather than timemeter, so all notes animate in
            // step. With 16 frames per beat, at Bpm 120 each frame lasts 31.25 milliseconds.
            GameState.spriteBatch.Draw(obje[gr][(int)(GameState.TotalRealTime / (60000f / (GameState.Bpm * 16f))) % 16], new Microsoft.Xna.Framework.Vector2(px, py), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, alpha / 255));
            GameState.spriteBatch.End();
        }
    }
}
