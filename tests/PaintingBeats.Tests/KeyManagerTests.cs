/*
 * Checks that KeyManager, polled through Update, calls its down or up callback only when a key of
 * a pad changes; Play leaves pad One disconnected and all input goes to pad Two.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class KeyManagerTests
{
    [Fact]
    public void PadsAfterADisconnectedOneRaiseTheirChangesOnly()
    {
        Play play = new Play();
        List<string> events = new List<string>();
        KeyManager keys = new KeyManager((index, key) => events.Add(index + " down " + key), (index, key) => events.Add(index + " up " + key));

        play.Hold(PlayerIndex.Two, new Vector2(), new Vector2(), Buttons.A);
        keys.Update();
        keys.Update();
        play.Hold(PlayerIndex.Two, new Vector2(0.5f, 0), new Vector2());
        keys.Update();
        keys.Update();
        GamePad.SetState(PlayerIndex.Two, new GamePadState(new Vector2(), new Vector2(), 0.3f, 0));
        keys.Update();
        keys.Update();
        play.Hold(PlayerIndex.Two, new Vector2(0.5f, 0), new Vector2(), Buttons.A);
        keys.Update();
        play.Hold(PlayerIndex.Two, new Vector2(-0.5f, 0), new Vector2(), Buttons.A);
        keys.Update();
        GamePad.SetState(PlayerIndex.Two, new GamePadState());
        keys.Update();
        keys.Update();
        // Key numbers as the list shows them: A is 0, left stick X at +0.5 is 15 and at -0.5 is
        // 14, a left trigger of 0.3 is 22. Within one Update, events come in ascending key order,
        // a repeated Update adds nothing, and a disconnect releases every key still held, here 0
        // and 14.
        Assert.Equal(new[] { "Two down 0", "Two up 0", "Two down 15", "Two up 15", "Two down 22",
            "Two down 0", "Two down 15", "Two up 22", "Two down 14", "Two up 15", "Two up 0", "Two up 14" }, events);
    }
}
