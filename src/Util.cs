/*
 * Static helpers: fixing the frame time, showing a one-button message box when no guide is open,
 * and drawing random integers from one shared generator.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
public class Util{
	private static Random random = new Random();
	public static void setFrameRate(Game game, int frameRate){
		game.IsFixedTimeStep = true;
		// A tick is 100 ns, so the argument is milliseconds per frame; 16 gives 16 ms, about 62
		// frames per second.
		game.TargetElapsedTime = new TimeSpan(frameRate * 10000);
	}
	public static void ShowMessageDialog(string title, string text)
	{
		if (!Guide.IsVisible)
		{
			Guide.BeginShowMessageBox(PlayerIndex.One, title, text,
				new string[] { "OK" }, 0,
				MessageBoxIcon.None, null, null);
		}
	}
	public static Int32 rand(Int32 num){
		// The result runs from 0 to num minus 1.
		return random.Next(num);
	}
}
