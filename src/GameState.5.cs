public partial class GameState
{
	// 文字表示
	public static void DrawMoji() {
		// モード確認
		if(stagemeter==0){
			// 筆に切り替えるか確認
			// ゲームパッドが押された時に変更
			// Ｘボタン
			if(CurrentPad.Buttons.X == Microsoft.Xna.Framework.Input.ButtonState.Pressed){
				// 前回にＸボタンが押されていなかったなら
				if(gpback.Buttons.X != Microsoft.Xna.Framework.Input.ButtonState.Pressed){
					// 筆を消して、チュートリアルを表示
					if(JpenFlag==0){
						// Only reached in stage 0, on a frame where X is down in CurrentPad but
						// not in gpback. A held button therefore flips the flag once rather than
						// on every frame, as long as gpback carries the earlier pad state. The
						// flip happens before any drawing, so the new choice shows on this same
						// frame.
						JpenFlag=1;
					}
					else{
						// Any value other than 0 comes here and is set to 0, so after one press
						// the flag is always 0 or 1. The flag does two jobs below: it indexes
						// PenTextures for the pen image, and it picks gtext when it is 0 and
						// gtexte otherwise. The toggle leaves TotalRealTime alone, so the swapped
						// message picks up at the same point and alpha of its timeline.
						JpenFlag=0;
					}
				}
			}
			
			// 筆の表示制御
			// フェードイン
			if(TotalRealTime / 16 <= 60){
				// Every draw in this method opens its own batch in AlphaBlend mode. The fades work
				// only through the alpha of the tint colour, and that alpha becomes transparency
				// only when blending is on.
				spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
				// Fade-in runs while TotalRealTime / 16 is at most 60, a raw span of 60 × 16 =
				// 960, which equals the divisor. The alpha therefore climbs linearly:
				// TotalRealTime 0 gives 0, 480 gives 0.5 and 960 gives 1.
				spriteBatch.Draw(GameState.PenTextures[JpenFlag],new Microsoft.Xna.Framework.Vector2(980, 175), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)TotalRealTime / 960));
				// The pen batch ends before any message batch begins, so a message drawn later in
				// the frame would cover the pen where the two overlap.
				spriteBatch.End();
			}
			// 表示
			else if(TotalRealTime / 16 <= 1740){
				// The pen stays fully visible from the end of its fade-in up to 1740 units of
				// TotalRealTime / 16. That spans the whole run of three messages, whose last full
				// hold also ends at 1740.
				spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
				// Full alpha is passed as 1f here. During the fades, the alpha is a float between 0
				// and 1 computed from the raw time.
				spriteBatch.Draw(GameState.PenTextures[JpenFlag],new Microsoft.Xna.Framework.Vector2(980, 175), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
				spriteBatch.End();
			}
			// フェードアウト
			else if(TotalRealTime / 16 <= 1740 + 60) {
				// This window, above 1740 up to 1800 units, is exactly the third message's
				// fade-out, so the pen and the last message fade together. Past 1800 no branch
				// matches and the pen is no longer drawn.
				spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
				// 27840 is 1740 × 16, the raw start of this fade-out, so the alpha falls from 1 to
				// 0 across 960 raw units. TotalRealTime 27840 gives 1, 28320 gives 0.5, and 28800
				// (1800 × 16) gives 0.
				spriteBatch.Draw(GameState.PenTextures[JpenFlag],new Microsoft.Xna.Framework.Vector2(980, 175), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 27840)/(float)960)));
				spriteBatch.End();
			}
			
			//文字の切り替え
			// 筆の種類の判定
			if(JpenFlag==0) {  // チュートリアル
				// ゲーム開始時のみ表示される文章
				// 1章
				if(mapmeter == 0){
					// １つ目
					// フェードイン
					if(TotalRealTime / 16 <= 60){
						// The message set comes from gtext in this branch and from gtexte in the
						// other. mapmeter picks three consecutive entries (0 uses 0 to 2, 1 uses 3
						// to 5, 2 uses 6 to 8), so the index is mapmeter × 3 plus the message
						// position. A mapmeter outside 0 to 2 draws no message, though the pen
						// above still shows.
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// All messages share the position (128, 50), and the else-if chain draws
						// at most one per frame, so each message takes the place of the previous
						// one. This fade-in uses the same 0 to 960 raw ramp as the pen.
						spriteBatch.Draw(GameState.gtext[0],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)TotalRealTime / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540){
						// The first message holds at full alpha from above 60 up to 540 units, a
						// 480-unit hold like each later message's hold.
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[0],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// 8640 is 540 × 16, where this message's hold ends: TotalRealTime 8640
						// gives alpha 1, 9120 gives 0.5 and 9600 gives 0.
						spriteBatch.Draw(GameState.gtext[0],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 8640)/(float)960)));
						spriteBatch.End();
					}
					// ２つ目
					// フェードイン
					else if(TotalRealTime / 16 <= 540 + 60 + 60){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// 9600 is 600 × 16, the raw moment the first message's fade-out reaches 0,
						// so this fade-in starts at 0 with no gap or overlap. TotalRealTime 9600
						// gives 0, 10080 gives 0.5 and 10560 gives 1.
						spriteBatch.Draw(GameState.gtext[1],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(TotalRealTime - 9600) / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480){
						// The second hold runs from above 660 up to 1140 units. Each test in the
						// chain raises its bound by one phase length, 60 for a fade and 480 for a
						// hold: 60, 540, 600, 660, 1140, 1200, 1260, 1740, 1800.
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[1],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// 18240 is 1140 × 16, the end of the second hold, so the alpha goes from 1
						// at 18240 to 0 at 19200.
						spriteBatch.Draw(GameState.gtext[1],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 18240)/(float)960)));
						spriteBatch.End();
					}
					// ３つ目
					// フェードイン
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// 19200 is 1200 × 16, where the second fade-out reaches 0: TotalRealTime
						// 19200 gives 0, 19680 gives 0.5 and 20160 gives 1.
						spriteBatch.Draw(GameState.gtext[2],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(TotalRealTime - 19200) / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60 + 480){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// The third hold runs from above 1260 up to 1740 units and ends on the
						// same bound as the pen's full-alpha span.
						spriteBatch.Draw(GameState.gtext[2],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60 + 480 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// 27840 is 1740 × 16, the same offset as the pen's fade-out, so both
						// alphas are equal on every frame of this last window and reach 0 together
						// at 28800.
						spriteBatch.Draw(GameState.gtext[2],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 27840)/(float)960)));
						spriteBatch.End();
					}
				}
				// 2章
				if(mapmeter == 1){
					// １つ目
					// フェードイン
					if(TotalRealTime / 16 <= 60){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// The second chapter repeats the first chapter's timings and formulas
						// exactly and only moves to gtext entries 3 to 5. A timing change must be
						// made in all six copies of this chain and in the pen block to keep them
						// aligned.
						spriteBatch.Draw(GameState.gtext[3],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)TotalRealTime / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[3],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[3],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 8640)/(float)960)));
						spriteBatch.End();
					}
					// ２つ目
					// フェードイン
					else if(TotalRealTime / 16 <= 540 + 60 + 60){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// The offsets 9600, 18240 and 19200 mark the same phase starts as in the
						// first chapter, since the chain is keyed only to TotalRealTime and never
						// to mapmeter.
						spriteBatch.Draw(GameState.gtext[4],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(TotalRealTime - 9600) / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[4],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// As in every chapter, the fade-out offset is the hold's end bound times
						// 16 (1140 × 16 = 18240), which makes the alpha exactly 1 on the first
						// fade-out frame.
						spriteBatch.Draw(GameState.gtext[4],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 18240)/(float)960)));
						spriteBatch.End();
					}
					// ３つ目
					// フェードイン
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[5],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(TotalRealTime - 19200) / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60 + 480){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[5],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60 + 480 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[5],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 27840)/(float)960)));
						spriteBatch.End();
					}
				}
				// 3章
				if(mapmeter == 2){
					// １つ目
					// フェードイン
					if(TotalRealTime / 16 <= 60){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// The third chapter uses gtext 6 to 8 on the same schedule. The mapmeter
						// tests are separate ifs rather than else-ifs, but they compare one value
						// against distinct constants, so at most one of them runs.
						spriteBatch.Draw(GameState.gtext[6],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)TotalRealTime / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[6],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[6],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 8640)/(float)960)));
						spriteBatch.End();
					}
					// ２つ目
					// フェードイン
					else if(TotalRealTime / 16 <= 540 + 60 + 60){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[7],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(TotalRealTime - 9600) / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[7],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// The same 18240 offset takes the second message of this chapter from 1
						// down to 0 by raw time 19200, where the third message's fade-in starts.
						spriteBatch.Draw(GameState.gtext[7],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 18240)/(float)960)));
						spriteBatch.End();
					}
					// ３つ目
					// フェードイン
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[8],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(TotalRealTime - 19200) / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60 + 480){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtext[8],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60 + 480 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// This is the last window of the gtext chains. Beyond 1800 units this
						// chapter draws nothing more, leaving the screen free of both pen and text
						// from this method.
						spriteBatch.Draw(GameState.gtext[8],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 27840)/(float)960)));
						spriteBatch.End();
					}
				}
			}
			else {  // 実践編
				// ゲーム開始時のみ表示される文章
				// 1章
				if(mapmeter == 0) {
					// １つ目
					// フェードイン
					if(TotalRealTime / 16 <= 60){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// This branch, taken whenever JpenFlag is not 0, mirrors the gtext chain
						// entry for entry but reads gtexte, so it needs gtexte entries 0 to 8 for
						// all three chapters.
						spriteBatch.Draw(GameState.gtexte[0],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)TotalRealTime / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[0],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[0],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 8640)/(float)960)));
						spriteBatch.End();
					}
					// ２つ目
					// フェードイン
					else if(TotalRealTime / 16 <= 540 + 60 + 60){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// Both branches share one clock, so pressing X during this fade-in
						// switches to gtext[1] at the same alpha with no restart of the sequence.
						spriteBatch.Draw(GameState.gtexte[1],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(TotalRealTime - 9600) / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[1],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[1],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 18240)/(float)960)));
						spriteBatch.End();
					}
					// ３つ目
					// フェードイン
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[2],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(TotalRealTime - 19200) / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60 + 480){
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[2],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60 + 480 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// This uses the same 27840 offset as the pen, so this message and the pen
						// fade out on the same frames.
						spriteBatch.Draw(GameState.gtexte[2],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 27840)/(float)960)));
						spriteBatch.End();
					}
				}
				// 2章
				if(mapmeter == 1) {
					// １つ目
					// フェードイン
					if(TotalRealTime / 16 <= 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// Chapter two of the gtexte set reads entries 3 to 5 on the identical
						// schedule, so the formulas and offsets below match the gtext chain line
						// for line.
						spriteBatch.Draw(GameState.gtexte[3],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)TotalRealTime / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[3],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[3],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 8640)/(float)960)));
						spriteBatch.End();
					}
					// ２つ目
					// フェードイン
					else if(TotalRealTime / 16 <= 540 + 60 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[4],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(TotalRealTime - 9600) / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[4],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// 18240 again marks the end of the second hold, so this message is fully
						// gone at raw time 19200 just as the next one begins.
						spriteBatch.Draw(GameState.gtexte[4],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 18240)/(float)960)));
						spriteBatch.End();
					}
					// ３つ目
					// フェードイン
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[5],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(TotalRealTime - 19200) / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60 + 480) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[5],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60 + 480 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[5],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 27840)/(float)960)));
						spriteBatch.End();
					}
				}
				// 3章
				if(mapmeter == 2){
					// １つ目
					// フェードイン
					if(TotalRealTime / 16 <= 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// Chapter three of the gtexte set reads entries 6 to 8, again on the
						// shared schedule.
						spriteBatch.Draw(GameState.gtexte[6],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)TotalRealTime / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[6],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[6],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 8640)/(float)960)));
						spriteBatch.End();
					}
					// ２つ目
					// フェードイン
					else if(TotalRealTime / 16 <= 540 + 60 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[7],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(TotalRealTime - 9600) / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[7],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// The same arithmetic as the other chapters applies: the alpha is 1 at
						// 18240, 0.5 at 18720 and 0 at 19200.
						spriteBatch.Draw(GameState.gtexte[7],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 18240)/(float)960)));
						spriteBatch.End();
					}
					// ３つ目
					// フェードイン
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[8],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(TotalRealTime - 19200) / 960));
						spriteBatch.End();
					}
					// 表示
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60 + 480) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						spriteBatch.Draw(GameState.gtexte[8],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, 1f));
						spriteBatch.End();
					}
					// フェードアウト
					else if(TotalRealTime / 16 <= 540 + 60 + 60 + 480 + 60 + 60 + 480 + 60) {
						spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend);
						// This is the final branch of the method. Once TotalRealTime / 16 passes
						// 1800, every chain falls through and DrawMoji draws nothing, and it draws
						// nothing at any time when stagemeter is not 0.
						spriteBatch.Draw(GameState.gtexte[8],new Microsoft.Xna.Framework.Vector2(128, 50), new Microsoft.Xna.Framework.Graphics.Color(Microsoft.Xna.Framework.Graphics.Color.White, (float)(1 - (TotalRealTime - 27840)/(float)960)));
						// Each Begin in this method is paired with an End inside the same branch,
						// so no batch stays open when the method returns.
						spriteBatch.End();
					}
				}
			}
		}
	}
}
