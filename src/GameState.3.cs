/*
 * Sets up one stage for play. It switches off every enemy slot and object, resets both player
 * figures, the camera and the combo values, then runs one of six stage branches picked by the
 * stage number and the static field mapmeter. A branch loads a stage model, cuts an overlay sheet
 * into frames for stages 2 to 5, places enemies through Settekit and sets the stage's timing
 * fields and bomb stock. After the branches, score counters are cleared, ResetMap runs, the model
 * is placed and each floor tile's on-flag is copied from MAPCHIP. The static fields ClearIndex and
 * ScratchCount act as loop counters, with ScratchCount always the outer one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

public partial class GameState
{
	/// <summary>
	/// The model and enemy layout depend on the stage argument together with the static field
	/// mapmeter; the map argument is used only by ResetMap near the end. A stage outside 0..5
	/// matches no branch. GameState.stage, the timing fields and bombnum then keep what the
	/// previous call left, and Settekit is never called. The shared resets and the final model
	/// placement still run, on that older model.
	/// </summary>
	public static void Setstage(ContentManager Content, int stage, int map, Figure fighter, Figure yaji, Camera camera, Objects[] objet)
	{
		// tekinum is zeroed here, whatever the stage number, and zeroed again inside each stage
		// branch just before that branch's Settekit calls.
		tekinum = 0;
		//COMUシステムの敵を表示しない
		for (ClearIndex = 0; ClearIndex < teki.Length; ClearIndex++)
		{
			// Each teki slot gets flag 0, the same value used below for objects, so no enemy from
			// an earlier stage is left on. The loop leaves ClearIndex equal to teki.Length, which
			// does no harm because the next loop assigns it again before reading it.
			teki[ClearIndex].SetOnFlag(0);
		}
		for (ClearIndex = 0; ClearIndex < objet.Length; ClearIndex++)
		{
			// Objects in objet are switched off the same way; an empty array skips the loop
			// entirely.
			objet[ClearIndex].SetOnFlag(0);
		}
		//自機リセット
		fighter.JikiReset();
		// Both figures are reset before any field below is written, so the rotations, positions
		// and mutekimeter values assigned afterwards are the ones the stage starts with, whatever
		// JikiReset sets.
		yaji.JikiReset();
		//自機設定
		fighter.RotateX = MathHelper.ToRadians(-90);
		// MathHelper.ToRadians turns -90 and 180 degrees into about -1.5708 and 3.1416 radians,
		// for the X and Y rotations.
		fighter.RotateY = MathHelper.ToRadians(180);
		// Both figures start at chip 16 on X and Y: with a CHIP_SIZE of c, each coordinate becomes
		// 16c. The 0.0f + prefix adds nothing here and in every later position in this method.
		fighter.PositionX = 0.0f + CHIP_SIZE * 16;
		fighter.PositionY = 0.0f + CHIP_SIZE * 16;
		//やじろべ設定
		yaji.PositionX = 0.0f + CHIP_SIZE * 16;
		yaji.PositionY = 0.0f + CHIP_SIZE * 16;
		// Only yaji gets an explicit Z, 0.2. The fighter's Z is not written in this method, so it
		// keeps whatever JikiReset left.
		yaji.PositionZ = 0.2f;
		//無敵解除
		yaji.mutekimeter = 0;
		// Zeroing mutekimeter on both figures stops either one from carrying a nonzero value into
		// the new stage.
		fighter.mutekimeter = 0;
		//自機の作動
		fighter.SetOnFlag(1);
		// Flag 1 switches both figures on, the opposite of the 0 used for the enemies and objects
		// above.
		yaji.SetOnFlag(1);
		//カメラ作動
		camera.PositionZ = 16.0f;
		// The camera shares the players' X of 16 chips, sits 17 units lower in Y and stands 16
		// units up in Z. For CHIP_SIZE c it ends at (16c, 16c - 17, 16).
		camera.PositionY = -17.0f + CHIP_SIZE * 16;
		camera.PositionX = 0.0f + CHIP_SIZE * 16;
		// 0.7853982 radians is π/4, a 45 degree pitch, which tilts the camera toward the players
		// from its offset position.
		camera.Pitch = 0.7853982F;
		//コンボ初期化
		maxcombo = 0;
		// maxcombo is also set to 0 inside every stage branch, so it is zero whichever branch
		// runs.
		combometer = 0;
		//ステージ設定
		if (stage == 0)
		{
			tekinum = 0;
			// mapmeter picks variant 0, 1 or 2 of the stage. Any other value loads no model and
			// places nothing, but the timing fields and bombnum at the end of the branch are still
			// set.
			if (mapmeter == 0)
			{
				// ContentManager.Unload disposes every asset loaded through mapcontent, including
				// the previous stage model and overlay sheet. Every variant of every stage calls
				// it before loading its own assets.
				mapcontent.Unload();
				// The model is wrapped in a new Figure and stored in the static field
				// GameState.stage. The type name is needed here because the int parameter stage
				// hides that field inside this method.
				GameState.stage = new Figure(mapcontent.Load<Model>("stage0a"));
			}
			if (mapmeter == 1)
			{
				mapcontent.Unload();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage0b"));
			}
			if (mapmeter == 2)
			{
				mapcontent.Unload();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage0c"));
				// Variant 2 is the only stage 0 variant with enemies: two teki0 placements at
				// chips (11, 16) and (22, 18). Variants 0 and 1 only load their model. The two
				// calls differ in the two float pairs after Z: 3/3 with 0.2/0.2, and 0/5 with
				// 0.3/0.3.
				Settekit(teki0, 0.0f + CHIP_SIZE * 11, 0.0f + CHIP_SIZE * 16, 0.4f, 3.0f, 3.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 22, 0.0f + CHIP_SIZE * 18, 0.4f, 0.0f, 5.0f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
			}
			// Stage 0 timing is Bpm 90, sabitime 256, endtime 388 and endtime2 415. In all six
			// stages sabitime < endtime < endtime2; here endtime2 is 27 above endtime.
			Bpm = 90;
			sabitime = 256;
			endtime = 388;
			endtime2 = 415;
			// endmeter and EndFlag are cleared in every branch, so their values from the previous
			// stage do not carry over.
			endmeter = 0;
			EndFlag = 0;
			maxcombo = 0;
			// bombnum is set to 3 in every stage branch.
			bombnum = 3;
		}
		if (stage == 1)
		{
			tekinum = 0;
			if (mapmeter == 0)
			{
				mapcontent.Unload();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage1a"));
				// Stage 1 variant 0 places one teki0 at chip (26, 15) and one tekia0/tekia1 pair.
				Settekit(teki0, 0.0f + CHIP_SIZE * 26, 0.0f + CHIP_SIZE * 15, 0.4f, 0.0f, 4.0f, 0.4f, 0.4f, 0, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// tekia0 and tekia1 are placed in pairs with identical arguments: chip X 11.5
				// (halfway between chips 11 and 12), Y 16, Z -3.5, scale 0.8, a 90 degree first
				// rotation, and 4000 where teki0 calls pass 1000. Every tekia and tekib call in
				// this method follows this pattern.
				Settekit(tekia0, 0.0f + CHIP_SIZE * 11.5f, 0.0f + CHIP_SIZE * 16, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				// The partner call repeats every coordinate exactly. Changing one call of a pair
				// without the other places the two halves at different points.
				Settekit(tekia1, 0.0f + CHIP_SIZE * 11.5f, 0.0f + CHIP_SIZE * 16, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
			}
			if (mapmeter == 1)
			{
				mapcontent.Unload();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage1b"));
				// Variant 1 places three teki0 placements, then two tekia pairs.
				Settekit(teki0, 0.0f + CHIP_SIZE * 12, 0.0f + CHIP_SIZE * 26, 0.4f, 4.0f, 4.0f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 6, 0.0f + CHIP_SIZE * 13, 0.4f, 5.0f, 4.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 8, 0.0f + CHIP_SIZE * 5, 0.4f, 4.0f, 5.0f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// The two tekia pairs sit at chips (13.5, 12) and (21.5, 17).
				Settekit(tekia0, 0.0f + CHIP_SIZE * 13.5f, 0.0f + CHIP_SIZE * 12, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekia1, 0.0f + CHIP_SIZE * 13.5f, 0.0f + CHIP_SIZE * 12, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekia0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 17, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekia1, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 17, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
			}
			if (mapmeter == 2)
			{
				mapcontent.Unload();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage1c"));
				// Variant 2 places four tekia pairs first, at chips (11.5, 11), (21.5, 17), (16.5,
				// 11) and (7.5, 23), then seven teki0.
				Settekit(tekia0, 0.0f + CHIP_SIZE * 11.5f, 0.0f + CHIP_SIZE * 11, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekia1, 0.0f + CHIP_SIZE * 11.5f, 0.0f + CHIP_SIZE * 11, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekia0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 17, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekia1, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 17, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekia0, 0.0f + CHIP_SIZE * 16.5f, 0.0f + CHIP_SIZE * 11, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekia1, 0.0f + CHIP_SIZE * 16.5f, 0.0f + CHIP_SIZE * 11, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekia0, 0.0f + CHIP_SIZE * 7.5f, 0.0f + CHIP_SIZE * 23, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekia1, 0.0f + CHIP_SIZE * 7.5f, 0.0f + CHIP_SIZE * 23, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				// These teki0 placements use 6/6, 4/4, -4/-4 or 4/0 for the first float pair after
				// Z, and 0.2 or 0.3 for the second pair.
				Settekit(teki0, 0.0f + CHIP_SIZE * 22, 0.0f + CHIP_SIZE * 13, 0.4f, 6.0f, 6.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 10, 0.0f + CHIP_SIZE * 20, 0.4f, 4.0f, 4.0f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21, 0.0f + CHIP_SIZE * 27, 0.4f, 4.0f, 4.0f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// Same settings as the call above but at chip Y 23 instead of 27, with both values
				// of the first pair negated.
				Settekit(teki0, 0.0f + CHIP_SIZE * 21, 0.0f + CHIP_SIZE * 23, 0.4f, -4.0f, -4.0f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 13.5f, 0.0f + CHIP_SIZE * 5, 0.4f, 6.0f, 6.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 3.5f, 0.0f + CHIP_SIZE * 12, 0.4f, 4.0f, 0.0f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 3.5f, 0.0f + CHIP_SIZE * 26, 0.4f, 4.0f, 0.0f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
			}
			// Stage 1 timing is Bpm 100, sabitime 512, endtime 772 and endtime2 799, again 27
			// above endtime.
			Bpm = 100;
			sabitime = 512;
			endtime = 772;//ここまで
			endtime2 = 799;
			endmeter = 0;
			EndFlag = 0;
			maxcombo = 0;
			bombnum = 3;
		}
		if (stage == 2)
		{
			tekinum = 0;
			if (mapmeter == 0)
			{
				mapcontent.Unload();
				// Stages 2 to 5 allocate a new gmapeffect array in every variant, so no frame from
				// an earlier stage remains in it. Stages 0 and 1 leave gmapeffect untouched.
				gmapeffect = new Texture2D[30];
				gmapeffectb = mapcontent.Load<Texture2D>("thunder");
				// The sheet is cut as 15 rows of 2 frames. Row ScratchCount and column ClearIndex
				// go to index ClearIndex + ScratchCount * 2, filling indices 0 to 29 in row order.
				// For example, row 3, column 1 lands at index 7.
				for (ScratchCount = 0; ScratchCount < 15; ScratchCount++)
				{
					for (ClearIndex = 0; ClearIndex < 2; ClearIndex++)
					{
						// Each frame is a 384 by 64 rectangle. Row 3, column 1 reads from source
						// (384, 192), and the 30 rectangles together cover 768 by 960 pixels of
						// the sheet.
						gmapeffect[ClearIndex + ScratchCount * 2] = Canvas.CreateImage(gmapeffectb, ClearIndex * 384, ScratchCount * 64, 384, 64);
					}
				}
				// The sheet is disposed once all 30 frames are cut, and the model is loaded after
				// that. Later code reaches the overlay only through gmapeffect.
				gmapeffectb.Dispose();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage2a"));
				Settekit(teki0, 0.0f + CHIP_SIZE * 25.5f, 0.0f + CHIP_SIZE * 14.5f, 0.4f, 5.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 6.5f, 0.0f + CHIP_SIZE * 13.5f, 0.4f, 5.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
			}
			if (mapmeter == 1)
			{
				mapcontent.Unload();
				gmapeffect = new Texture2D[30];
				gmapeffectb = mapcontent.Load<Texture2D>("thunderb");
				for (ScratchCount = 0; ScratchCount < 15; ScratchCount++)
				{
					for (ClearIndex = 0; ClearIndex < 2; ClearIndex++)
					{
						gmapeffect[ClearIndex + ScratchCount * 2] = Canvas.CreateImage(gmapeffectb, ClearIndex * 384, ScratchCount * 64, 384, 64);
					}
				}
				gmapeffectb.Dispose();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage2b"));
				// Stage 2 variant 1 places six teki0. The angle argument is 90 or -90, and the
				// second float pair alternates between 0.15/0.15 and 0.2/0.2.
				Settekit(teki0, 0.0f + CHIP_SIZE * 11.5f, 0.0f + CHIP_SIZE * 16.5f, 0.4f, 5.0f, 5.0f, 0.15f, 0.15f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 20.5f, 0.0f + CHIP_SIZE * 15.5f, 0.4f, 5.0f, 5.0f, 0.2f, 0.2f, -90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 28, 0.0f + CHIP_SIZE * 16, 0.4f, 5.0f, 5.0f, 0.15f, 0.15f, -90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 4.5f, 0.0f + CHIP_SIZE * 6.5f, 0.4f, 5.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 12.5f, 0.0f + CHIP_SIZE * 6.5f, 0.4f, 5.0f, 5.0f, 0.15f, 0.15f, -90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 7.5f, 0.4f, 5.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
			}
			if (mapmeter == 2)
			{
				mapcontent.Unload();
				// Variants 1 and 2 repeat the same 15 by 2 cutting with the sheets thunderb and
				// thunderc.
				gmapeffect = new Texture2D[30];
				gmapeffectb = mapcontent.Load<Texture2D>("thunderc");
				for (ScratchCount = 0; ScratchCount < 15; ScratchCount++)
				{
					for (ClearIndex = 0; ClearIndex < 2; ClearIndex++)
					{
						gmapeffect[ClearIndex + ScratchCount * 2] = Canvas.CreateImage(gmapeffectb, ClearIndex * 384, ScratchCount * 64, 384, 64);
					}
				}
				gmapeffectb.Dispose();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage2c"));
				// Variant 2 places eight teki0. Four use 0 as the first value after Z and four use
				// 5; all use 5 as the second value.
				Settekit(teki0, 0.0f + CHIP_SIZE * 4.5f, 0.0f + CHIP_SIZE * 6.5f, 0.4f, 0.0f, 5.0f, 0.15f, 0.15f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 9.5f, 0.0f + CHIP_SIZE * 8, 0.4f, 5.0f, 5.0f, 0.2f, 0.2f, -90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 8, 0.4f, 5.0f, 5.0f, 0.15f, 0.15f, -90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 24.5f, 0.0f + CHIP_SIZE * 15, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 10, 0.0f + CHIP_SIZE * 16, 0.4f, 5.0f, 5.0f, 0.15f, 0.15f, -90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 3, 0.0f + CHIP_SIZE * 24, 0.4f, 5.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 13, 0.0f + CHIP_SIZE * 25, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 25, 0.0f + CHIP_SIZE * 25, 0.4f, 0.0f, 5.0f, 0.15f, 0.15f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
			}
			// Stage 2 timing is Bpm 170, sabitime 640, endtime 1156 and endtime2 1279, 123 above
			// endtime. Stage 3 uses the same two end values with a different Bpm and sabitime.
			Bpm = 170;
			sabitime = 640;
			endtime = 1156;//ここまで
			endtime2 = 1279;
			endmeter = 0;
			EndFlag = 0;
			maxcombo = 0;
			bombnum = 3;
		}
		if (stage == 3)
		{
			tekinum = 0;
			if (mapmeter == 0)
			{
				mapcontent.Unload();
				gmapeffect = new Texture2D[30];
				// Stage 3 fills the same 30-slot array from a cloud sheet, using a different grid
				// from stage 2.
				gmapeffectb = mapcontent.Load<Texture2D>("cloud");
				// The grid is 6 rows of 5 frames, stored at ClearIndex + ScratchCount * 5. Row 2,
				// column 4 lands at index 14, and row 5, column 4 gives 29, the last slot of the
				// 30-slot array.
				for (ScratchCount = 0; ScratchCount < 6; ScratchCount++)
				{
					for (ClearIndex = 0; ClearIndex < 5; ClearIndex++)
					{
						// Frames are 640 by 360. Row 2, column 4 reads from source (2560, 720),
						// and the whole grid covers 3200 by 2160 pixels of the sheet.
						gmapeffect[ClearIndex + ScratchCount * 5] = Canvas.CreateImage(gmapeffectb, ClearIndex * 640, ScratchCount * 360, 640, 360);
					}
				}
				// The sheet is disposed after cutting, as in stage 2.
				gmapeffectb.Dispose();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage3a"));
				// Variant 0 places seven teki0. Four sit on chip column 18.5 at Y 4, 12, 20 and 28
				// with 0/5 as the first pair. Three more use 5/0 instead.
				Settekit(teki0, 0.0f + CHIP_SIZE * 18.5f, 0.0f + CHIP_SIZE * 4, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// The placements at Y 12 and 28 use 0.2/0.22 as the second pair; those at Y 4 and
				// 20 use 0.2/0.2.
				Settekit(teki0, 0.0f + CHIP_SIZE * 18.5f, 0.0f + CHIP_SIZE * 12, 0.4f, 0.0f, 5.0f, 0.2f, 0.22f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 18.5f, 0.0f + CHIP_SIZE * 20, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 18.5f, 0.0f + CHIP_SIZE * 28, 0.4f, 0.0f, 5.0f, 0.2f, 0.22f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 15.5f, 0.0f + CHIP_SIZE * 8, 0.4f, 5.0f, 0.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 15.5f, 0.0f + CHIP_SIZE * 24, 0.4f, 5.0f, 0.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 16, 0.4f, 5.0f, 0.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
			}
			if (mapmeter == 1)
			{
				mapcontent.Unload();
				gmapeffect = new Texture2D[30];
				gmapeffectb = mapcontent.Load<Texture2D>("cloudb");
				for (ScratchCount = 0; ScratchCount < 6; ScratchCount++)
				{
					for (ClearIndex = 0; ClearIndex < 5; ClearIndex++)
					{
						gmapeffect[ClearIndex + ScratchCount * 5] = Canvas.CreateImage(gmapeffectb, ClearIndex * 640, ScratchCount * 360, 640, 360);
					}
				}
				gmapeffectb.Dispose();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage3b"));
				// Variant 1 has four teki0 at the chip corners (11.5 or 20.5, 3.5 or 27.5), then
				// four whose second pair has the second value twice the first.
				Settekit(teki0, 0.0f + CHIP_SIZE * 11.5f, 0.0f + CHIP_SIZE * 3.5f, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 11.5f, 0.0f + CHIP_SIZE * 27.5f, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 20.5f, 0.0f + CHIP_SIZE * 3.5f, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 20.5f, 0.0f + CHIP_SIZE * 27.5f, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// The doubled pairs are 0.19/0.38, 0.21/0.42 and 0.2/0.4, each with 6/6 as the
				// first pair.
				Settekit(teki0, 0.0f + CHIP_SIZE * 10.5f, 0.0f + CHIP_SIZE * 15.5f, 0.4f, 6.0f, 6.0f, 0.19f, 0.38f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 15.5f, 0.4f, 6.0f, 6.0f, 0.21f, 0.42f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 16, 0.0f + CHIP_SIZE * 8, 0.4f, 6.0f, 6.0f, 0.2f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 16, 0.0f + CHIP_SIZE * 23, 0.4f, 6.0f, 6.0f, 0.2f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
			}
			if (mapmeter == 2)
			{
				mapcontent.Unload();
				gmapeffect = new Texture2D[30];
				gmapeffectb = mapcontent.Load<Texture2D>("cloudc");
				for (ScratchCount = 0; ScratchCount < 6; ScratchCount++)
				{
					for (ClearIndex = 0; ClearIndex < 5; ClearIndex++)
					{
						gmapeffect[ClearIndex + ScratchCount * 5] = Canvas.CreateImage(gmapeffectb, ClearIndex * 640, ScratchCount * 360, 640, 360);
					}
				}
				gmapeffectb.Dispose();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage3c"));
				// Variant 2 places 16 teki0. Six are on chip columns 10 and 22 with 0/5, four are
				// on columns 7.5 and 24.5 with 5/0 and 0.4/0.4, and six are on column 16.
				Settekit(teki0, 0.0f + CHIP_SIZE * 10, 0.0f + CHIP_SIZE * 15.5f, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 10, 0.0f + CHIP_SIZE * 5.5f, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 10.0f, 0.0f + CHIP_SIZE * 25.5f, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 22, 0.0f + CHIP_SIZE * 15.5f, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 22, 0.0f + CHIP_SIZE * 5.5f, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 22, 0.0f + CHIP_SIZE * 25.5f, 0.4f, 0.0f, 5.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 7.5f, 0.0f + CHIP_SIZE * 11, 0.4f, 5.0f, 0.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 7.5f, 0.0f + CHIP_SIZE * 20.0f, 0.4f, 5.0f, 0.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 24.5f, 0.0f + CHIP_SIZE * 11, 0.4f, 5.0f, 0.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 24.5f, 0.0f + CHIP_SIZE * 20.0f, 0.4f, 5.0f, 0.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// On column 16, each of chip rows 16, 4 and 27 gets two calls. The two differ only
				// in the first value after Z, 7 in one call and -7 in the other.
				Settekit(teki0, 0.0f + CHIP_SIZE * 16, 0.0f + CHIP_SIZE * 16, 0.4f, 7.0f, 7.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 16, 0.0f + CHIP_SIZE * 16, 0.4f, -7.0f, 7.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 16, 0.0f + CHIP_SIZE * 4, 0.4f, 7.0f, 7.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 16, 0.0f + CHIP_SIZE * 4, 0.4f, -7.0f, 7.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 16, 0.0f + CHIP_SIZE * 27, 0.4f, 7.0f, 7.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 16, 0.0f + CHIP_SIZE * 27, 0.4f, -7.0f, 7.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
			}
			// Stage 3 timing is Bpm 140, sabitime 896, endtime 1156 and endtime2 1279. Its
			// sabitime is the highest of the six stages.
			Bpm = 140;
			sabitime = 896;
			endtime = 1156;//ここまで
			endtime2 = 1279;
			endmeter = 0;
			EndFlag = 0;
			maxcombo = 0;
			bombnum = 3;
		}
		if (stage == 4)
		{
			tekinum = 0;
			if (mapmeter == 0)
			{
				mapcontent.Unload();
				// Stage 4 allocates only 20 slots, matching its 4 by 5 grid.
				gmapeffect = new Texture2D[20];
				gmapeffectb = mapcontent.Load<Texture2D>("magma");
				// Four rows of five frames are stored at ClearIndex + ScratchCount * 5, filling
				// indices 0 to 19. Row 3, column 4 lands at index 19, the last slot.
				for (ScratchCount = 0; ScratchCount < 4; ScratchCount++)
				{
					for (ClearIndex = 0; ClearIndex < 5; ClearIndex++)
					{
						// Frames are 640 by 360. Row 3, column 4 reads from source (2560, 1080),
						// and the grid covers 3200 by 1440 pixels of the sheet.
						gmapeffect[ClearIndex + ScratchCount * 5] = Canvas.CreateImage(gmapeffectb, ClearIndex * 640, ScratchCount * 360, 640, 360);
					}
				}
				gmapeffectb.Dispose();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage4a"));
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 12, 0.4f, 6.0f, 6.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 10.5f, 0.0f + CHIP_SIZE * 7, 0.4f, 5.0f, 5.0f, 0.22f, 0.22f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 10.5f, 0.0f + CHIP_SIZE * 15, 0.4f, 0.0f, 5.0f, 0.21f, 0.21f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 9.5f, 0.0f + CHIP_SIZE * 24, 0.4f, 5.0f, 5.0f, 0.19f, 0.19f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21, 0.0f + CHIP_SIZE * 25, 0.4f, 7.0f, 7.0f, 0.19f, 0.19f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// This mirrors the call above at chip (21, 25): the first value after Z is negated
				// to -7, and the angle argument becomes -90.
				Settekit(teki0, 0.0f + CHIP_SIZE * 21, 0.0f + CHIP_SIZE * 25, 0.4f, -7.0f, 7.0f, 0.19f, 0.19f, -90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// Stage 4 uses tekib0/tekib1 pairs laid out like the tekia pairs of stage 1.
				// Variant 0 has one pair at chip (14, 11).
				Settekit(tekib0, 0.0f + CHIP_SIZE * 14.0f, 0.0f + CHIP_SIZE * 11.0f, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib1, 0.0f + CHIP_SIZE * 14.0f, 0.0f + CHIP_SIZE * 11.0f, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
			}
			if (mapmeter == 1)
			{
				mapcontent.Unload();
				gmapeffect = new Texture2D[20];
				gmapeffectb = mapcontent.Load<Texture2D>("magmab");
				for (ScratchCount = 0; ScratchCount < 4; ScratchCount++)
				{
					for (ClearIndex = 0; ClearIndex < 5; ClearIndex++)
					{
						gmapeffect[ClearIndex + ScratchCount * 5] = Canvas.CreateImage(gmapeffectb, ClearIndex * 640, ScratchCount * 360, 640, 360);
					}
				}
				gmapeffectb.Dispose();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage4b"));
				// Variant 1 places ten teki0, ending with a mirrored pair at chip (21, 26), then
				// four tekib pairs.
				Settekit(teki0, 0.0f + CHIP_SIZE * 7.5f, 0.0f + CHIP_SIZE * 24.5f, 0.4f, 6.0f, 6.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 11.5f, 0.0f + CHIP_SIZE * 14, 0.4f, 0.0f, 5.0f, 0.22f, 0.22f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 20.0f, 0.0f + CHIP_SIZE * 14, 0.4f, 0.0f, 5.0f, 0.22f, 0.22f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 15.5f, 0.0f + CHIP_SIZE * 4.5f, 0.4f, 5.0f, 5.0f, 0.21f, 0.21f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 25.5f, 0.0f + CHIP_SIZE * 4.5f, 0.4f, 5.0f, 5.0f, 0.21f, 0.21f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 26.0f, 0.0f + CHIP_SIZE * 13, 0.4f, 5.0f, 5.0f, 0.19f, 0.19f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 25.0f, 0.0f + CHIP_SIZE * 21, 0.4f, 5.0f, 0.0f, 0.19f, 0.19f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 16.0f, 0.0f + CHIP_SIZE * 11, 0.4f, 5.0f, 0.0f, 0.19f, 0.19f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21, 0.0f + CHIP_SIZE * 26, 0.4f, 7.0f, 7.0f, 0.19f, 0.19f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21, 0.0f + CHIP_SIZE * 26, 0.4f, -7.0f, 7.0f, 0.19f, 0.19f, -90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// The tekib pairs sit at chips (8, 5), (20, 8), (21, 26) and (11, 18). The (21,
				// 26) pair shares its chip with the mirrored teki0 calls just above.
				Settekit(tekib0, 0.0f + CHIP_SIZE * 8, 0.0f + CHIP_SIZE * 5, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib1, 0.0f + CHIP_SIZE * 8, 0.0f + CHIP_SIZE * 5, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib0, 0.0f + CHIP_SIZE * 20, 0.0f + CHIP_SIZE * 8, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib1, 0.0f + CHIP_SIZE * 20, 0.0f + CHIP_SIZE * 8, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib0, 0.0f + CHIP_SIZE * 21, 0.0f + CHIP_SIZE * 26, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib1, 0.0f + CHIP_SIZE * 21, 0.0f + CHIP_SIZE * 26, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib0, 0.0f + CHIP_SIZE * 11, 0.0f + CHIP_SIZE * 18, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib1, 0.0f + CHIP_SIZE * 11, 0.0f + CHIP_SIZE * 18, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
			}
			if (mapmeter == 2)
			{
				mapcontent.Unload();
				gmapeffect = new Texture2D[20];
				gmapeffectb = mapcontent.Load<Texture2D>("magmac");
				for (ScratchCount = 0; ScratchCount < 4; ScratchCount++)
				{
					for (ClearIndex = 0; ClearIndex < 5; ClearIndex++)
					{
						gmapeffect[ClearIndex + ScratchCount * 5] = Canvas.CreateImage(gmapeffectb, ClearIndex * 640, ScratchCount * 360, 640, 360);
					}
				}
				gmapeffectb.Dispose();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage4c"));
				// Variant 2 places 19 teki0, then four tekib pairs.
				Settekit(teki0, 0.0f + CHIP_SIZE * 4.5f, 0.0f + CHIP_SIZE * 25.5f, 0.4f, 4.0f, 4.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 8.5f, 0.0f + CHIP_SIZE * 24.5f, 0.4f, 4.0f, 4.0f, 0.23f, 0.23f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 8, 0.0f + CHIP_SIZE * 17, 0.4f, 5.0f, 5.0f, 0.2f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 11.5f, 0.0f + CHIP_SIZE * 18, 0.4f, 5.0f, 5.0f, 0.4f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 18.5f, 0.0f + CHIP_SIZE * 18, 0.4f, -5.0f, 5.0f, 0.4f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 11.5f, 0.0f + CHIP_SIZE * 13, 0.4f, 5.0f, -5.0f, 0.4f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 18.5f, 0.0f + CHIP_SIZE * 13, 0.4f, -5.0f, -5.0f, 0.4f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 4.5f, 0.0f + CHIP_SIZE * 9.5f, 0.4f, 4.0f, 4.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// Two calls share chip (18.5, 2.5) and differ only in the first pair, 3.5/3.5
				// versus 5.1/5.1. Chip (25.5, 4.5) repeats this below with 0.22/0.22 as the second
				// pair.
				Settekit(teki0, 0.0f + CHIP_SIZE * 18.5f, 0.0f + CHIP_SIZE * 2.5f, 0.4f, 3.5f, 3.5f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 18.5f, 0.0f + CHIP_SIZE * 2.5f, 0.4f, 5.1f, 5.1f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 25.5f, 0.0f + CHIP_SIZE * 4.5f, 0.4f, 3.5f, 3.5f, 0.22f, 0.22f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 25.5f, 0.0f + CHIP_SIZE * 4.5f, 0.4f, 5.1f, 5.1f, 0.22f, 0.22f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// At chips (22, 17.5) and (21.5, 26) the first pair is uneven, 6/9 and 9/6. Each
				// has a partner with the first value negated and the angle set to -90.
				Settekit(teki0, 0.0f + CHIP_SIZE * 22.0f, 0.0f + CHIP_SIZE * 17.5f, 0.4f, 6.0f, 9.0f, 0.21f, 0.21f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 22.0f, 0.0f + CHIP_SIZE * 17.5f, 0.4f, -6.0f, 9.0f, 0.21f, 0.21f, -90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 26, 0.4f, 9.0f, 6.0f, 0.2f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 26, 0.4f, -9.0f, 6.0f, 0.2f, 0.2f, -90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 26, 0.0f + CHIP_SIZE * 15, 0.4f, 5.0f, 5.0f, 0.4f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 6, 0.0f + CHIP_SIZE * 1, 0.4f, 5.0f, 5.0f, 0.4f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 6, 0.0f + CHIP_SIZE * 1, 0.4f, -5.0f, 5.0f, 0.4f, 0.2f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// The four tekib pairs sit at chips (21, 26), (12, 18), (20, 7) and (7, 6).
				Settekit(tekib0, 0.0f + CHIP_SIZE * 21.0f, 0.0f + CHIP_SIZE * 26.0f, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib1, 0.0f + CHIP_SIZE * 21.0f, 0.0f + CHIP_SIZE * 26.0f, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib0, 0.0f + CHIP_SIZE * 12.0f, 0.0f + CHIP_SIZE * 18.0f, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib1, 0.0f + CHIP_SIZE * 12.0f, 0.0f + CHIP_SIZE * 18.0f, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib0, 0.0f + CHIP_SIZE * 20.0f, 0.0f + CHIP_SIZE * 7.0f, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib1, 0.0f + CHIP_SIZE * 20.0f, 0.0f + CHIP_SIZE * 7.0f, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib0, 0.0f + CHIP_SIZE * 7.0f, 0.0f + CHIP_SIZE * 6.0f, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
				Settekit(tekib1, 0.0f + CHIP_SIZE * 7.0f, 0.0f + CHIP_SIZE * 6.0f, -3.5f, 0.0f, 0.0f, 1.0f, 1.0f, 0, new Vector3(0.8f, 0.8f, 0.8f), MathHelper.ToRadians(90), MathHelper.ToRadians(0), MathHelper.ToRadians(0), 1.2f, 1.2f, 4000, 0, 0);
			}
			// Stage 4 timing is Bpm 120, sabitime 512 and endtime 772, as in stage 1, but endtime2
			// is 831, 59 above endtime.
			Bpm = 120;
			sabitime = 512;
			endtime = 772;//ここまで
			endtime2 = 831;
			endmeter = 0;
			EndFlag = 0;
			maxcombo = 0;
			bombnum = 3;
		}
		if (stage == 5)
		{
			tekinum = 0;
			if (mapmeter == 0)
			{
				mapcontent.Unload();
				// Stage 5 uses the same 30-slot, 6 by 5 cutting as stage 3, with the sheets lines,
				// linesb and linesc.
				gmapeffect = new Texture2D[30];
				gmapeffectb = mapcontent.Load<Texture2D>("lines");
				for (ScratchCount = 0; ScratchCount < 6; ScratchCount++)
				{
					for (ClearIndex = 0; ClearIndex < 5; ClearIndex++)
					{
						gmapeffect[ClearIndex + ScratchCount * 5] = Canvas.CreateImage(gmapeffectb, ClearIndex * 640, ScratchCount * 360, 640, 360);
					}
				}
				gmapeffectb.Dispose();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage5a"));
				// Variant 0 starts with two teki0 at chips (10.5, 16) and (20.5, 16), first pairs
				// 4/7 and -4/7, with an angle of 45. These are the only 45 values in this method.
				// Eight teki0 follow in two rows of four at Y 7.5 and 24.5.
				Settekit(teki0, 0.0f + CHIP_SIZE * 10.5f, 0.0f + CHIP_SIZE * 16, 0.4f, 4.0f, 7.0f, 0.6f, 0.3f, 45, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 20.5f, 0.0f + CHIP_SIZE * 16, 0.4f, -4.0f, 7.0f, 0.6f, 0.3f, 45, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 9.5f, 0.0f + CHIP_SIZE * 7.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 13.5f, 0.0f + CHIP_SIZE * 7.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 17.5f, 0.0f + CHIP_SIZE * 7.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 7.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 9.5f, 0.0f + CHIP_SIZE * 24.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 13.5f, 0.0f + CHIP_SIZE * 24.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 17.5f, 0.0f + CHIP_SIZE * 24.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 24.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
			}
			if (mapmeter == 1)
			{
				mapcontent.Unload();
				gmapeffect = new Texture2D[30];
				gmapeffectb = mapcontent.Load<Texture2D>("linesb");
				for (ScratchCount = 0; ScratchCount < 6; ScratchCount++)
				{
					for (ClearIndex = 0; ClearIndex < 5; ClearIndex++)
					{
						gmapeffect[ClearIndex + ScratchCount * 5] = Canvas.CreateImage(gmapeffectb, ClearIndex * 640, ScratchCount * 360, 640, 360);
					}
				}
				gmapeffectb.Dispose();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage5b"));
				// Variant 1 places 22 teki0. Many of them come in pairs whose second value after Z
				// flips sign, 5 and -5, 4 and -4, or 3.5 and -3.5.
				Settekit(teki0, 0.0f + CHIP_SIZE * 10.5f, 0.0f + CHIP_SIZE * 18, 0.4f, 4.0f, 5.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 10.5f, 0.0f + CHIP_SIZE * 14, 0.4f, 4.0f, -5.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 20.5f, 0.0f + CHIP_SIZE * 18, 0.4f, 4.0f, 5.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 20.5f, 0.0f + CHIP_SIZE * 14, 0.4f, 4.0f, -5.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 5.5f, 0.0f + CHIP_SIZE * 10, 0.4f, 4.0f, 4.0f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 25.5f, 0.0f + CHIP_SIZE * 10, 0.4f, 4.0f, 4.0f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 5.5f, 0.0f + CHIP_SIZE * 21, 0.4f, 4.0f, 4.0f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 25.5f, 0.0f + CHIP_SIZE * 21, 0.4f, 4.0f, 4.0f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// The points (15.5, 13.5) and (15.5, 18.5) differ only in position and in the sign
				// of that second value.
				Settekit(teki0, 0.0f + CHIP_SIZE * 15.5f, 0.0f + CHIP_SIZE * 13.5f, 0.4f, 3.5f, 3.5f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 15.5f, 0.0f + CHIP_SIZE * 18.5f, 0.4f, 3.5f, -3.5f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 9.5f, 0.0f + CHIP_SIZE * 10.5f, 0.4f, 4.0f, -4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 9.5f, 0.0f + CHIP_SIZE * 7.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 13.5f, 0.0f + CHIP_SIZE * 7.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 17.5f, 0.0f + CHIP_SIZE * 7.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 7.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 10.5f, 0.4f, 4.0f, -4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 9.5f, 0.0f + CHIP_SIZE * 21.5f, 0.4f, 4.0f, -4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 9.5f, 0.0f + CHIP_SIZE * 24.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 13.5f, 0.0f + CHIP_SIZE * 24.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 17.5f, 0.0f + CHIP_SIZE * 24.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 24.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 21.5f, 0.4f, 4.0f, -4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
			}
			if (mapmeter == 2)
			{
				mapcontent.Unload();
				gmapeffect = new Texture2D[30];
				gmapeffectb = mapcontent.Load<Texture2D>("linesc");
				for (ScratchCount = 0; ScratchCount < 6; ScratchCount++)
				{
					for (ClearIndex = 0; ClearIndex < 5; ClearIndex++)
					{
						gmapeffect[ClearIndex + ScratchCount * 5] = Canvas.CreateImage(gmapeffectb, ClearIndex * 640, ScratchCount * 360, 640, 360);
					}
				}
				gmapeffectb.Dispose();
				GameState.stage = new Figure(mapcontent.Load<Model>("stage5c"));
				// Variant 2 places 28 teki0, the most of any variant. Chips (11, 16), (20, 16) and
				// (15.5, 15.5) each get two calls with different first pairs.
				Settekit(teki0, 0.0f + CHIP_SIZE * 6.5f, 0.0f + CHIP_SIZE * 18, 0.4f, 4.0f, 5.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 6.5f, 0.0f + CHIP_SIZE * 14, 0.4f, 4.0f, -5.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 24.5f, 0.0f + CHIP_SIZE * 18, 0.4f, 4.0f, 5.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 24.5f, 0.0f + CHIP_SIZE * 14, 0.4f, 4.0f, -5.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 11, 0.0f + CHIP_SIZE * 16, 0.4f, 3.5f, 3.5f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 11, 0.0f + CHIP_SIZE * 16, 0.4f, 6.0f, 6.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 20, 0.0f + CHIP_SIZE * 16, 0.4f, 3.5f, 3.5f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 20, 0.0f + CHIP_SIZE * 16, 0.4f, 6.0f, 6.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// At the central chip (15.5, 15.5), one call uses 7.5/7.5 with 0.3/0.3 and the
				// other uses 5/-5 with 0.4/0.4.
				Settekit(teki0, 0.0f + CHIP_SIZE * 15.5f, 0.0f + CHIP_SIZE * 15.5f, 0.4f, 7.5f, 7.5f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 15.5f, 0.0f + CHIP_SIZE * 15.5f, 0.4f, 5.0f, -5.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 5.5f, 0.0f + CHIP_SIZE * 4.5f, 0.4f, 4.0f, -4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 9.5f, 0.0f + CHIP_SIZE * 6.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 13.5f, 0.0f + CHIP_SIZE * 7.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 17.5f, 0.0f + CHIP_SIZE * 7.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 6.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 25.5f, 0.0f + CHIP_SIZE * 4.5f, 0.4f, 4.0f, -4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 15.5f, 0.0f + CHIP_SIZE * 4.5f, 0.4f, 4.0f, -4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 5.5f, 0.0f + CHIP_SIZE * 27.5f, 0.4f, 4.0f, -4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 9.5f, 0.0f + CHIP_SIZE * 25.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 13.5f, 0.0f + CHIP_SIZE * 24.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 17.5f, 0.0f + CHIP_SIZE * 24.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 21.5f, 0.0f + CHIP_SIZE * 25.5f, 0.4f, 4.0f, 4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 25.5f, 0.0f + CHIP_SIZE * 27.5f, 0.4f, 4.0f, -4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 15.5f, 0.0f + CHIP_SIZE * 27.5f, 0.4f, 4.0f, -4.0f, 0.4f, 0.4f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				// Four corner calls at X 3.5 or 27.5 and Y 10.5 or 21.5 share the values 6.4/3.5
				// and 0.3/0.3.
				Settekit(teki0, 0.0f + CHIP_SIZE * 3.5f, 0.0f + CHIP_SIZE * 10.5f, 0.4f, 6.4f, 3.5f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 27.5f, 0.0f + CHIP_SIZE * 10.5f, 0.4f, 6.4f, 3.5f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 3.5f, 0.0f + CHIP_SIZE * 21.5f, 0.4f, 6.4f, 3.5f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
				Settekit(teki0, 0.0f + CHIP_SIZE * 27.5f, 0.0f + CHIP_SIZE * 21.5f, 0.4f, 6.4f, 3.5f, 0.3f, 0.3f, 90, new Vector3(0.5f, 0.5f, 0.5f), 0, 0, 0, 1.3f, 1.3f, 1000, 0, 0);
			}
			// Stage 5 timing is Bpm 150, sabitime 704, endtime 1156 and endtime2 1215, 59 above
			// endtime, the same gap as stage 4.
			Bpm = 150;
			sabitime = 704;
			endtime = 1156;//ここまで
			endtime2 = 1215;
			endmeter = 0;
			EndFlag = 0;
			maxcombo = 0;
			bombnum = 3;
		}
		//数値とかリセット

		stagetimemeter = 0;
		// The score values are cleared after the stage branches, so this happens whichever branch
		// ran, or none.
		scoremeter = 0;
		scoremeterreal = 0;
		// The loop runs to squarenum.Length, so an array of any size is fully zeroed, and an empty
		// one is skipped.
		for (ClearIndex = 0; ClearIndex < squarenum.Length; ClearIndex++)
		{
			squarenum[ClearIndex] = 0;
		}
		//マップ設定
		ResetMap(stage, map);
		// The stage model is placed at chip 15.5 on both axes, half a chip short of the players'
		// start at 16. With CHIP_SIZE c that is 15.5c. A model kept from an earlier call is moved
		// here too.
		GameState.stage.PositionX = 0.0f + CHIP_SIZE * 15.5f;
		GameState.stage.PositionY = 0.0f + CHIP_SIZE * 15.5f;
		GameState.stage.PositionZ = 0.0f;
		// The model is switched on with flag 1, like the player figures.
		GameState.stage.SetOnFlag(1);
		// Scale 7.7 on all axes and a 90 degree X rotation are set on every call, so a Figure
		// built fresh in a branch above gets them as well.
		GameState.stage.Scale = new Vector3(7.7f, 7.7f, 7.7f);
		GameState.stage.RotateX = MathHelper.ToRadians(90.0f);
		//ヘイメン設定
		for (ScratchCount = 0; ScratchCount < MAPCHIPY; ScratchCount++)
		{
			// ScratchCount runs over the MAPCHIPY rows and ClearIndex over the MAPCHIPX columns,
			// matching the MAPCHIP[row, column] and heimenn[row][column] indexing. The loop runs
			// after ResetMap, so it reads whatever MAPCHIP holds once that call returns.
			for (ClearIndex = 0; ClearIndex < MAPCHIPX; ClearIndex++)
			{
				// Each floor tile's on-flag is the chip value itself: 0 switches the tile off, 1
				// switches it on, and any other value goes to SetOnFlag unchanged.
				heimenn[ScratchCount][ClearIndex].SetOnFlag(MAPCHIP[ScratchCount, ClearIndex]);
			}
		}
	}
}
