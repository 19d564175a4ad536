/*
 * Draws an animated background effect for the current stage by picking frames from the gmapeffect
 * texture array. The frame index is derived from stagetimemeter, and BeatIndex selects how fast
 * the frames advance. Stages 3, 4 and 5 draw one opaque full-screen 1280x720 frame per call. Stage
 * 2 instead stacks sixteen translucent, additively blended 1280x213 strips. Any other stagemeter
 * value draws nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

public partial class GameState
{
    /// <summary>
    /// Reads only shared static state, so it must run after stagemeter, BeatIndex, stagetimemeter,
    /// sabitime and gmapeffect are set for the frame. It relies on stagetimemeter being
    /// non-negative, because C# % keeps the sign of the dividend and a negative value would give a
    /// negative array index.
    /// </summary>
    public static void Drawhaik()
    {
        // The stage checks are separate ifs, but stagemeter can equal only one value, so at most
        // one branch runs.
        if (GameState.stagemeter == 5)
        {
            // There are three speed phases: before beat 384, from 384 up to sabitime, and from
            // sabitime on. If sabitime is 384 or less, the middle phase never occurs.
            if (GameState.BeatIndex < 384)
            {
                // Dividing by 2.0f and truncating advances one frame every two ticks. For example,
                // stagetimemeter 75 gives 37.5, then 37, and 37 % 30 = 7. Blend mode None makes
                // each frame fully replace what is behind it.
                Canvas.DrawImage(gmapeffect[(int)(GameState.stagetimemeter / 2.0f) % 30], 0, 0, 1280, 720, SpriteBlendMode.None, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 255));
            } else if (GameState.BeatIndex < GameState.sabitime)
            {
                // Integer division by 4 slows the animation to one frame every four ticks, so 75
                // gives 18.
                Canvas.DrawImage(gmapeffect[GameState.stagetimemeter / 4 % 30], 0, 0, 1280, 720, SpriteBlendMode.None, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 255));

            } else
            {
                // Division by 1 advances one frame per tick, the fastest rate, so 75 gives 75 % 30
                // = 15.
                Canvas.DrawImage(gmapeffect[GameState.stagetimemeter / 1 % 30], 0, 0, 1280, 720, SpriteBlendMode.None, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 255));
            }
        }
        // Stage 4 cycles through only 20 frames, so gmapeffect needs at least 20 entries here, and
        // at least 30 for the other stages.
        if (GameState.stagemeter == 4)
        {
            if (GameState.BeatIndex < 384)
            {
                // Dividing by 1.5f gives two frames every three ticks; for example, 75 gives 50,
                // and 50 % 20 = 10.
                Canvas.DrawImage(gmapeffect[(int)(GameState.stagetimemeter / 1.5f) % 20], 0, 0, 1280, 720, SpriteBlendMode.None, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 255));
            }
            else if (GameState.BeatIndex < GameState.sabitime)
            {
                Canvas.DrawImage(gmapeffect[GameState.stagetimemeter / 4 % 20], 0, 0, 1280, 720, SpriteBlendMode.None, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 255));

            }
            else
            {
                Canvas.DrawImage(gmapeffect[GameState.stagetimemeter / 1 % 20], 0, 0, 1280, 720, SpriteBlendMode.None, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 255));
            }
        }
        // Stage 3 has a longer first phase, up to beat 640, and its middle phase runs at one frame
        // per three ticks.
        if (GameState.stagemeter == 3)
        {
            if (GameState.BeatIndex < 640)
            {
                Canvas.DrawImage(gmapeffect[(int)(GameState.stagetimemeter / 1.5f) % 30], 0, 0, 1280, 720, SpriteBlendMode.None, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 255));
            }
            else if (GameState.BeatIndex < GameState.sabitime)
            {
                Canvas.DrawImage(gmapeffect[GameState.stagetimemeter / 3 % 30], 0, 0, 1280, 720, SpriteBlendMode.None, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 255));

            }
            else
            {
                Canvas.DrawImage(gmapeffect[GameState.stagetimemeter / 1 % 30], 0, 0, 1280, 720, SpriteBlendMode.None, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 255));
            }
        }
        // Sixteen strips overlap down the screen at y from -20 to 680, each with its own frame
        // cycle and alpha between 30 and 150. Additive blending brightens where the strips cross.
        if (GameState.stagemeter == 2)
        {
            // Each index wraps twice. The outer modulus restarts the strip's cycle, and the final
            // % 30 keeps the index in range. For example, t % 500 / 5 runs 0 to 99, so at t = 480
            // the index is 96 % 30 = 6, and at t = 500 it jumps back to 0.
            var frameA = GameState.stagetimemeter % 500 / 5 % 30;
            var frameB = GameState.stagetimemeter % 400 / 3 % 30;
            var frameC = GameState.stagetimemeter % 740 / 4 % 30;
            // The alpha in the Color constructor scales how strongly each strip adds light.
            Canvas.DrawImage(GameState.gmapeffect[frameA], 0, -20, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 130));
            Canvas.DrawImage(GameState.gmapeffect[frameB], 0, 20, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 80));
            Canvas.DrawImage(GameState.gmapeffect[frameC], 0, 60, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 140));
            // Each group reuses the three variables with new moduli and divisors. This keeps the
            // strips from sharing the same cycle length.
            frameA = GameState.stagetimemeter % 600 / 5 % 30;
            frameB = GameState.stagetimemeter % 510 / 3 % 30;
            frameC = GameState.stagetimemeter % 740 / 4 % 30;
            Canvas.DrawImage(GameState.gmapeffect[frameA], 0, 180, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 80));
            Canvas.DrawImage(GameState.gmapeffect[frameB], 0, 120, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 30));
            Canvas.DrawImage(GameState.gmapeffect[frameC], 0, 230, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 130));
            frameA = GameState.stagetimemeter % 570 / 5 % 30;
            frameB = GameState.stagetimemeter % 580 / 3 % 30;
            frameC = GameState.stagetimemeter % 970 / 4 % 30;
            Canvas.DrawImage(GameState.gmapeffect[frameA], 0, 270, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 80));
            Canvas.DrawImage(GameState.gmapeffect[frameB], 0, 230, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 140));
            Canvas.DrawImage(GameState.gmapeffect[frameC], 0, 370, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 80));
            frameA = GameState.stagetimemeter % 720 / 5 % 30;
            frameB = GameState.stagetimemeter % 600 / 3 % 30;
            frameC = GameState.stagetimemeter % 430 / 4 % 30;
            Canvas.DrawImage(GameState.gmapeffect[frameA], 0, 320, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 80));
            Canvas.DrawImage(GameState.gmapeffect[frameB], 0, 430, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 130));
            Canvas.DrawImage(GameState.gmapeffect[frameC], 0, 520, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 80));
            // The divisors are reordered here, so frameA now advances fastest.
            frameA = GameState.stagetimemeter % 600 / 3 % 30;
            frameB = GameState.stagetimemeter % 550 / 4 % 30;
            frameC = GameState.stagetimemeter % 400 / 5 % 30;
            Canvas.DrawImage(GameState.gmapeffect[frameA], 0, 560, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 150));
            Canvas.DrawImage(GameState.gmapeffect[frameB], 0, 680, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 90));
            Canvas.DrawImage(GameState.gmapeffect[frameC], 0, 620, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 140));
            // The last strip is drawn alone, reusing only frameA.
            frameA = GameState.stagetimemeter % 730 / 3 % 30;
            Canvas.DrawImage(GameState.gmapeffect[frameA], 0, 650, 1280, 213, SpriteBlendMode.Additive, new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 130));

        }
    }
}
