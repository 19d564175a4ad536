// Stand-in for XNA Game Studio 3.1 (Microsoft.Xna.Framework.Input): game pads from a table.
// Own code, written from the callers in this repository. A pad never set is disconnected; while Game.Run
// runs in a terminal, each key pressed is held on pad One for one frame.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// Each pad reports whatever state was last stored for it in a static table of four, one per
    /// PlayerIndex, where XNA reads the connected controllers; the button and d-pad views all read
    /// one flag set kept in GamePadState.
    /// </summary>
    public enum ButtonState { Released, Pressed }

    [Flags]
    public enum Buttons
    {
        DPadUp = 1, DPadDown = 2, DPadLeft = 4, DPadRight = 8, Start = 16, Back = 32, LeftStick = 64, RightStick = 128,
        /// <summary>
        /// Unlike XNA's enum, this one has no BigButton and no flags for thumbstick directions or
        /// triggers.
        /// </summary>
        LeftShoulder = 256, RightShoulder = 512, A = 4096, B = 8192, X = 16384, Y = 32768
    }

    public struct GamePadButtons
    {
        readonly Buttons pressed;
        public GamePadButtons(Buttons buttons) { pressed = buttons; }
        internal static ButtonState State(Buttons pressed, Buttons button) { return (pressed & button) != 0 ? ButtonState.Pressed : ButtonState.Released; }
        ButtonState State(Buttons button) { return State(pressed, button); }
        public ButtonState A { get { return State(Buttons.A); } }
        public ButtonState B { get { return State(Buttons.B); } }
        public ButtonState Back { get { return State(Buttons.Back); } }
        public ButtonState Start { get { return State(Buttons.Start); } }
        public ButtonState X { get { return State(Buttons.X); } }
        public ButtonState Y { get { return State(Buttons.Y); } }
        public ButtonState LeftShoulder { get { return State(Buttons.LeftShoulder); } }
        public ButtonState RightShoulder { get { return State(Buttons.RightShoulder); } }
        public ButtonState LeftStick { get { return State(Buttons.LeftStick); } }
        public ButtonState RightStick { get { return State(Buttons.RightStick); } }
    }

    public struct GamePadDPad
    {
        readonly Buttons pressed;
        internal GamePadDPad(Buttons buttons) { pressed = buttons; }
        ButtonState State(Buttons button) { return GamePadButtons.State(pressed, button); }
        public ButtonState Up { get { return State(Buttons.DPadUp); } }
        public ButtonState Down { get { return State(Buttons.DPadDown); } }
        public ButtonState Left { get { return State(Buttons.DPadLeft); } }
        public ButtonState Right { get { return State(Buttons.DPadRight); } }
    }

    public struct GamePadThumbSticks
    {
        public GamePadThumbSticks(Vector2 leftThumbstick, Vector2 rightThumbstick) : this() { Left = leftThumbstick; Right = rightThumbstick; }
        public Vector2 Left { get; private set; }
        public Vector2 Right { get; private set; }
    }

    public struct GamePadTriggers
    {
        public GamePadTriggers(float leftTrigger, float rightTrigger) : this() { Left = leftTrigger; Right = rightTrigger; }
        public float Left { get; private set; }
        public float Right { get; private set; }
    }

    public struct GamePadState
    {
        readonly Buttons pressed;

        public GamePadState(Vector2 leftThumbStick, Vector2 rightThumbStick, float leftTrigger, float rightTrigger, params Buttons[] buttons) : this()
        {
            foreach (Buttons button in buttons) pressed |= button;
            ThumbSticks = new GamePadThumbSticks(leftThumbStick, rightThumbStick);
            Triggers = new GamePadTriggers(leftTrigger, rightTrigger);
            IsConnected = true;
        }

        public bool IsConnected { get; private set; }
        public GamePadButtons Buttons { get { return new GamePadButtons(pressed); } }
        public GamePadDPad DPad { get { return new GamePadDPad(pressed); } }
        public GamePadThumbSticks ThumbSticks { get; private set; }
        public GamePadTriggers Triggers { get; private set; }
    }

    public static class GamePad
    {
        static readonly GamePadState[] states = new GamePadState[4];
        static readonly Dictionary<ConsoleKey, Buttons> keys = new Dictionary<ConsoleKey, Buttons>
        {
            { ConsoleKey.Enter, Buttons.Start }, { ConsoleKey.UpArrow, Buttons.DPadUp }, { ConsoleKey.DownArrow, Buttons.DPadDown },
            { ConsoleKey.LeftArrow, Buttons.DPadLeft }, { ConsoleKey.RightArrow, Buttons.DPadRight }, { ConsoleKey.Z, Buttons.A },
            { ConsoleKey.X, Buttons.B }, { ConsoleKey.C, Buttons.X }, { ConsoleKey.V, Buttons.Y }, { ConsoleKey.Backspace, Buttons.Back }
        };

        public static GamePadState GetState(PlayerIndex playerIndex) { return states[(int)playerIndex]; }

        /// <summary>Sets what a pad reports from now on; a default state is a disconnected pad.</summary>
        public static void SetState(PlayerIndex playerIndex, GamePadState state) { states[(int)playerIndex] = state; }

        /// <summary>Pad One holds, for this frame, the keys pressed in the terminal since the last frame.</summary>
        internal static void ReadConsole()
        {
            if (Console.IsInputRedirected) return;
            List<Buttons> pressed = new List<Buttons>();
            Buttons button;
            while (Console.KeyAvailable)
            {
                if (keys.TryGetValue(Console.ReadKey(true).Key, out button)) pressed.Add(button);
            }
            SetState(PlayerIndex.One, new GamePadState(new Vector2(), new Vector2(), 0, 0, pressed.ToArray()));
        }
    }

    public struct KeyboardState { }

    public static class Keyboard
    {
        /// <summary>
        /// Always an empty state with no keys, whereas XNA reports the keys held on the keyboard.
        /// </summary>
        public static KeyboardState GetState() { return new KeyboardState(); }
    }
}
