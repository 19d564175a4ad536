using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// 按鍵管理器
/// </summary>
/// <example>
/// //使用範例
/// inputManager = new KeyManager(keyDown, keyUp);
/// inputManager.Update();
/// 
/// void keyDown(PlayerIndex index, int keyType){
///if (index == PlayerIndex.One) {
/// 	switch (keyType) {
///			case KeyManager.A:
///				break;
///			case KeyManager.DPAD_LEFT:
///				break;
///			case KeyManager.RPAD_RIGHT:
///				break;
///			case KeyManager.LEFT_TRIGGER:
///				break;
///		}
///	} else if (index == PlayerIndex.Two) {
///	}
///}
///
///void keyUp(PlayerIndex index, int keyType)
///	}
///}
/// </example>
public class KeyManager{
	public delegate void KeyDown(PlayerIndex index, int keyType);
	public delegate void KeyUp(PlayerIndex index, int keyType);
	/// <value>
	/// (0) A
	/// </value>
	/// <value>
	/// 
	/// (1) B
	/// </value>
	/// <value>
	/// 
	/// (2) BACK 
	/// </value>
	/// <value>
	/// 
	/// (3) LEFT_SHOULDER
	/// </value>
	/// <value>
	/// 
	/// (4) LEFT_STICK
	/// </value>
	/// <value>
	/// 
	/// (5) RIGHT_SHOULDER
	/// </value>
	/// <value>
	/// 
	/// (6) RIGHT_STICK
	/// </value>
	/// <value>
	/// 
	/// (7) START
	/// </value>
	/// <value>
	/// 
	/// (8) X
	/// </value>
	/// <value>
	/// 
	/// (9) Y
	/// </value>
	/// <value>
	///
	/// (10) DPAD_LEFT		//+
	/// </value>
	/// <value>
	/// 
	/// (11) DPAD_RIGHT 	//+
	/// </value>
	/// <value>
	/// 
	/// (12) DPAD_UP		//+
	/// </value>
	/// <value>
	/// 
	/// (13) DPAD_DOWN		//+
	/// </value>
	/// <value>
	/// 
	/// (14) LPAD_LEFT		//-
	/// </value>
	/// <value>
	/// 
	/// (15) LPAD_RIGHT		//-
	/// </value>
	/// <value>
	/// 
	/// (16) LPAD_UP		//+
	/// </value>
	/// <value>
	/// 
	/// (17) LPAD_DOWN		//-
	/// </value>
	/// <value>
	/// 
	/// (18) RPAD_LEFT		//-
	/// </value>
	/// <value>
	/// 
	/// (19) RPAD_RIGHT		//+
	/// </value>
	/// <value>
	/// 
	/// (20) RPAD_UP		//+
	/// </value>
	/// <value>
	/// 
	/// (21) RPAD_DOWN		//-
	/// </value>
	/// <value>
	/// 
	/// (22) LEFT_TRIGGER
	/// </value>
	/// <value>
	/// 
	/// (23) RIGHT_TRIGGER
	/// </value>
	public const int A = 0;
	public const int B = 1;
	public const int BACK = 2;
	public const int LEFT_SHOULDER = 3;
	public const int LEFT_STICK = 4;
	public const int RIGHT_SHOULDER = 5;
	public const int RIGHT_STICK = 6;
	public const int START = 7;
	public const int X = 8;
	public const int Y = 9;
	public const int DPAD_LEFT = 10;
	public const int DPAD_RIGHT = 11;
	public const int DPAD_UP = 12;
	public const int DPAD_DOWN = 13;
	public const int LPAD_LEFT = 14;
	public const int LPAD_RIGHT = 15;
	public const int LPAD_UP = 16;
	public const int LPAD_DOWN = 17;
	public const int RPAD_LEFT = 18;
	public const int RPAD_RIGHT = 19;
	public const int RPAD_UP = 20;
	public const int RPAD_DOWN = 21;
	public const int LEFT_TRIGGER = 22;
	public const int RIGHT_TRIGGER = 23;
	private KeyDown keyDown;
	private KeyUp keyUp;
	private GamePadState[] keyStateP = new GamePadState[4]; //for save last state
	public KeyManager(KeyDown keyDown, KeyUp keyUp){
		this.keyDown = keyDown;
		this.keyUp = keyUp;
	}
	/// <summary>
	/// Compares each pad with its state from the last call and raises keyDown and keyUp only on
	/// changes. Stored states start at the default, all released and zero, so anything already held
	/// fires keyDown on the first call.
	/// </summary>
	public void Update(){
		PlayerIndex []indexs = { PlayerIndex.One, PlayerIndex.Two, PlayerIndex.Three, PlayerIndex.Four };
		for (int index = 0; index < 4; index++) {
			GamePadState keyState = GamePad.GetState(indexs[index]);
			// A pad that was already disconnected is skipped; the next pad is still polled. On the
			// poll where a pad disconnects, its released state raises keyUp for what was held.
			if(!keyState.IsConnected && !keyStateP[index].IsConnected){
				continue;
			}
			// The order must match constants A through DPAD_DOWN (0 to 13), since the array index
			// is reported as keyType.
			ButtonState []buttons = { 
				keyState.Buttons.A, keyState.Buttons.B, 
				keyState.Buttons.Back, keyState.Buttons.LeftShoulder, 
				keyState.Buttons.LeftStick, keyState.Buttons.RightShoulder, 
				keyState.Buttons.RightStick, keyState.Buttons.Start, 
				keyState.Buttons.X, keyState.Buttons.Y, 
				keyState.DPad.Left, keyState.DPad.Right, 
				keyState.DPad.Up, keyState.DPad.Down, 
			};
			ButtonState []buttonsP = {
				keyStateP[index].Buttons.A, keyStateP[index].Buttons.B, 
				keyStateP[index].Buttons.Back,keyStateP[index].Buttons.LeftShoulder, 
				keyStateP[index].Buttons.LeftStick, keyStateP[index].Buttons.RightShoulder, 
				keyStateP[index].Buttons.RightStick, keyStateP[index].Buttons.Start, 
				keyStateP[index].Buttons.X, keyStateP[index].Buttons.Y, 
				keyStateP[index].DPad.Left, keyStateP[index].DPad.Right, 
				keyStateP[index].DPad.Up, keyStateP[index].DPad.Down
			};
			// LPAD_LEFT, which is 14, is the number of digital buttons in the arrays.
			for (int i = 0; i < LPAD_LEFT; ++i) {
				if (buttons[i] != buttonsP[i]) {
					if (buttons[i] == ButtonState.Pressed) {
						if (keyDown != null)
							keyDown(indexs[index], i);
					}
					else {
						if (keyUp != null)
							keyUp(indexs[index], i);
					}
				}
			}
			// Each axis is split into two directions, negated where needed so the active direction
			// is positive. Slot i maps to keyType i + 14; for example, slot 4 (right stick pushed
			// left) gives RPAD_LEFT, 18.
			float[] keys = { -keyState.ThumbSticks.Left.X, keyState.ThumbSticks.Left.X, 
							keyState.ThumbSticks.Left.Y, -keyState.ThumbSticks.Left.Y,
							-keyState.ThumbSticks.Right.X, keyState.ThumbSticks.Right.X, 
							keyState.ThumbSticks.Right.Y, -keyState.ThumbSticks.Right.Y };
			float[] keysP = { -keyStateP[index].ThumbSticks.Left.X, keyStateP[index].ThumbSticks.Left.X, 
							keyStateP[index].ThumbSticks.Left.Y, -keyStateP[index].ThumbSticks.Left.Y,
							-keyStateP[index].ThumbSticks.Right.X, keyStateP[index].ThumbSticks.Right.X, 
							keyStateP[index].ThumbSticks.Right.Y, -keyStateP[index].ThumbSticks.Right.Y };
			for (int i = 0; i < 8; ++i) {
				// A direction is down while its value is positive. A stick that crosses from one
				// side to the other within one poll releases the old direction and presses the new.
				if (keys[i] > 0 && keysP[i] <= 0) {
					if (keyDown != null)
						keyDown(indexs[index], i + LPAD_LEFT);
				} else if (keys[i] <= 0 && keysP[i] > 0) {
					if (keyUp != null)
						keyUp(indexs[index], i + LPAD_LEFT);
				}
			}
			float[] trigger = { keyState.Triggers.Left, keyState.Triggers.Right };
			float[] triggerP = { keyStateP[index].Triggers.Left, keyStateP[index].Triggers.Right };
	        for (int i = 0; i < 2; ++i) {
				// Any nonzero trigger value counts as pressed, and there is no threshold.
				if (trigger[i] != 0 && triggerP[i] == 0) {
					if (keyDown != null) {
						keyDown(indexs[index], i + LEFT_TRIGGER);
					}
				} else if (trigger[i] == 0 && triggerP[i] != 0) {
					if (keyUp != null) {
						keyUp(indexs[index], i + LEFT_TRIGGER);
					}
				}
			}
			// Saved last, so the next call compares against this frame.
			keyStateP[index] = keyState;	
		}
	}
}
