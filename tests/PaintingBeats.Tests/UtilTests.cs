/*
 * Checks Util: a fixed step set in milliseconds, dialogs echoed unless Guide is visible, and rand
 * covering its range.
 */
using System;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

public class UtilTests
{
    [Fact]
    public void FrameRateMessageBoxAndRandomNumbers()
    {
        Play play = new Play();
        Util.setFrameRate(play.Game, 16);
        Assert.True(play.Game.IsFixedTimeStep);
        Assert.Equal(TimeSpan.FromMilliseconds(16), play.Game.TargetElapsedTime);

        Util.ShowMessageDialog("Save", "Saved.");
        Assert.Equal("[message] Save: Saved.", play.Output().Trim());
        Guide.IsVisible = true;
        Util.ShowMessageDialog("Save", "Saved again.");
        Assert.Equal("", play.Output());

        bool[] seen = new bool[3];
        // Across 300 draws of rand(3), each of 0, 1 and 2 must appear; an out-of-range value would
        // throw on the index.
        for (int i = 0; i < 300; i++) seen[Util.rand(3)] = true;
        Assert.All(seen, Assert.True);
    }
}
