/*
 * Draws the title screen each frame and provides two helpers: one counts certain map tiles and one
 * places an enemy in a free pool slot. TitleDraw reads and advances static state shared across the
 * partial class: titlestate picks which layers appear, titlemeter slides the title art away as the
 * stage menu slides in, and titlefade drives page-change and manual fades. Pulsing effects are
 * timed from TotalRealTime, Bpm and BpmOffset, so they follow the music. ClearIndex and
 * ScratchCount are class fields, not locals, and all three methods use them as loop counters.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

public partial class GameState
{
    /// <summary>
    /// Runs in four stages. It first updates the menu animation counters, then draws the
    /// stage-select panel when titlestate is 2, then draws the title art, opening flash and menu
    /// items. Manual pages and the black fade overlays come last, on top. Each layer sits in its
    /// own spriteBatch Begin/End pair, so the blend mode can change between layers.
    /// </summary>
    public static void TitleDraw(GameTime gameTime , Player player )
    {
        // pointery pushes the title art up and the menu down, while muscolor offsets the stage
        // panel. Both stay 0 unless titlestate is 2.
        float pointery;
        float muscolor = 0;
        // sa picks the gstaget frame for the stage rows. sa2 scales star spacing during page
        // changes.
        int sa = 0;
        int sa2 = 0;
        //補正用
        int[,,] revisionnum = new int[6,3,5]{
{{100,30,30,50,0},{100,30,30,90,0},{100,110,70,100,50},},
{{150,120,100,130,100},{150,150,170,180,200},{150,250,340,300,300},},
{{450,200,140,190,210},{450,260,210,220,300},{450,360,300,320,350},},
{{300,190,190,180,230},{300,320,350,300,330},{300,390,410,370,360},},
{{200,180,210,250,250},{200,260,330,320,300},{200,380,400,400,410},},
{{350,280,240,290,330},{350,430,440,400,430},{350,500,480,450,520},},};



        //ここはスターの取得数
        int[,] starnum = new int[6, 3] { { 1, 1, 1, }, { 2, 3, 6, }, { 3, 5, 7 }, { 4, 7, 9, }, { 4, 6, 9 }, { 6, 10, 12 } };


        //メニュー部分用の拍の計測
        float count = 1.0f - ((float)TotalRealTime + (float)BpmOffset) / (60000.0f / (float)Bpm) % 1.0f;

        // Page 0 uses gstaget[1] and every other page uses gstaget[0].
        if (titlepage == 0)
        {

            sa = 1;
        }
        else
        {

            sa = 0;
        }

        //メインのメニューのみ　ステージ決定　選択を表示
        if (titlestate == 2)
        {
            // A pending change with titlemeter below 2 resets the whole title screen to 140 BPM
            // and restarts the music. titlestate becomes 0 here, so the rest of this block still
            // runs this frame but the panel drawing below is skipped.
            if (changestate == 1 && titlemeter < 2)
            {
                titlemeter = 1;
                changestate = 0;
                titlestate = 0;
                titlefade = 0;
                titlepointer = 0;
                titlebackmeter = 100000;

                Bpm = 140;
                BpmOffset = -20;

                // Sets SetTime to the current real time and TotalRealTime to 34 ms, so beat timing
                // restarts from a known point.
                SetTime = (int)gameTime.TotalRealTime.TotalMilliseconds;
                TotalRealTime = 34;
                player.SetVolume(volume*1.0f);
                player.PlayBGM("tek06");
            }

            // titlemeter reaching 49 with no change pending triggers SetMusic once, one step
            // before the clamp at 50.
            if (titlemeter == 49 && changestate == 0)
            {
                SetMusic(gameTime, player);
            }


            // Caps titlemeter at 50, where the squared offsets below end their slide.
            if (titlemeter > 50)
            {
                titlemeter = 50;
            }

            //titlemeterはメインのメニュー画面に表示する際の時間
            pointery = (float)Math.Pow((float)titlemeter / (float)1.10f, 2.0);
            // The two offsets mirror each other. At titlemeter 40, pointery is (40/1.1)² ≈ 1322
            // and muscolor is (10/1.1)² ≈ 83. At 50, muscolor is 0 and the panel rests in place
            // while the title art sits far above the screen.
            muscolor = (float)Math.Pow((50.0f - (float)titlemeter) / (float)1.10f, 2.0);
            // titlefade moves one step per frame toward 32, its rest value. Values above 32 run
            // the page change from one side, and values below run it from the other.
            if (titlefade < 32)
            {
                titlefade++;
                // SetMusic fires when titlefade passes 31 while rising or 33 while falling, one
                // frame before it settles.
                if (titlefade == 31) {
                    SetMusic(gameTime, player);
                }
            }
            else if (titlefade > 32)
            {
                titlefade--;
                if (titlefade == 33) {
                    SetMusic(gameTime, player);
                }
            }
            else
            {
                titlefade = 32;
            }

            //titlefadeはタイトルでエンターを押した際の演出
            sa2 = 20 - Math.Abs(titlefade - 32);


            //5種類の数値を徐々に増やす
            for (ClearIndex = 0; ClearIndex < 5; ClearIndex++)
            {
                // Each stat bar grows by 8 px per frame toward its target in revisionnum, indexed
                // by page, selected row and stat. For example, going from 0 to a target of 100
                // takes 13 frames: 96 after 12 frames, then 104 clamped to 100.
                datametert[ClearIndex] += (int)8;
                // A target lower than the current width snaps the bar down at once, so only growth
                // is animated. titlepage must stay in 0–5 and titlepointer in 0–2 to index
                // revisionnum.
                if (datametert[ClearIndex] > revisionnum[titlepage, titlepointer, ClearIndex])
                {
                    datametert[ClearIndex] = revisionnum[titlepage, titlepointer, ClearIndex];
                }
            }

        }
        //メインが選ばれていないならpointerを解除する
        else
        {
            // Outside the stage panel the title art rests at its base position and nothing is
            // offset.
            pointery = 0;
            muscolor = 0;
        }

        //背景の速さ変化
        if (BeatOffset < 34 && BeatOffsetBack > 34)
        {
            // titlebackv jumps to 100 only on a frame where BeatOffset has dropped below 34 while
            // BeatOffsetBack is still above it.
            titlebackv = 100;
        }

        // titlebackmeter gathers titlebackv every frame, including frames where the title screen
        // was just reset to 100000.
        titlebackmeter += titlebackv;
         
        float y,z,aa,ab,ac,ad,ae,af,ag;
        int pe;
        if (titlestate == 2)
        {
            // These are layout constants for the panel. y and aa are the x positions of a row
            // label and its digit, z is the first row's top and ab the row pitch, so rows sit at
            // 250, 320 and 390. ac and ad are the first star's x and star spacing. ae, af and ag
            // place the stat meters.
            y = 180;
            z = 250;
            aa = 390;
            ab = 70;
            ac = 440;
            ad =    60;
            ae = 230;
            af = 468;
            ag = 38;

            // pe is a star animation frame: 20 frames per beat, cycling through 40. At 140 BPM
            // (428.6 ms per beat) and 1000 ms, 2.333 beats give 46, and 46 % 40 = 6.
            pe = (int)(((float)TotalRealTime) / (60000.0f / (float)Bpm) * 20.0f) % 40;







            // Additive blending makes overlapping copies below brighten rather than cover each
            // other.
            spriteBatch.Begin(SpriteBlendMode.Additive);

            // At rest only the current genre image shows. In trial mode, pages 2 and up are tinted
            // gray and overlaid with gfullver.
            if (titlefade == 32)
            {
                if (!Guide.IsTrialMode || titlepage < 2)
                {
                    Canvas.DrawImage(ggenle[titlepage], (float)370, (float)(10 + muscolor), (float)512, (float)256, SpriteBlendMode.Additive, new Color(Color.White, 255));
                }
                else {
                    Canvas.DrawImage(ggenle[titlepage], (float)370, (float)(10 + muscolor), (float)512, (float)256, SpriteBlendMode.Additive, new Color(Color.Gray, 255));
                    Canvas.DrawImage(gfullver, (float)370, (float)(10 + muscolor), (float)512, (float)256, SpriteBlendMode.Additive, new Color(Color.White, 255));
                }
            }
            else if (titlefade > 32)
            {
                if (!Guide.IsTrialMode || titlepage < 2)
                {
                    // Above 32, titlepage slides in from the right as titlefade counts down. At 52
                    // it sits at x=970 with alpha 0; at 42 it sits at x=670 with alpha 0.5; at 32
                    // it reaches x=370 fully opaque.
                    Canvas.DrawImage(ggenle[titlepage], (float)(370 + (titlefade - 32) * 30), (float)(10 + 0), (float)512, (float)256, SpriteBlendMode.Additive, new Color(Color.White, ((float)1.0 * (float)(52.0 - titlefade) / 20.0f)));
                }
                else {
                    Canvas.DrawImage(ggenle[titlepage], (float)(370 + (titlefade - 32) * 30), (float)(10 + 0), (float)512, (float)256, SpriteBlendMode.Additive, new Color(Color.Gray, ((float)1.0 * (float)(52.0 - titlefade) / 20.0f)));
                }

                // (5 + titlepage) % 6 is the previous page, wrapping 0 to 5. It starts at x=370
                // and exits left, fading out as titlefade drops to 32.
                if (!Guide.IsTrialMode || ((5 + titlepage) % 6) < 2)
                {
                    Canvas.DrawImage(ggenle[(5 + titlepage) % 6], (float)(370 + (titlefade - 52) * 30), (float)(10 + 0), (float)512, (float)256, SpriteBlendMode.Additive, new Color(Color.White, ((float)1.0 * (float)(titlefade - 32.0) / 20.0f)));
                }
                else
                {
                    Canvas.DrawImage(ggenle[(5 + titlepage) % 6], (float)(370 + (titlefade - 52) * 30), (float)(10 + 0), (float)512, (float)256, SpriteBlendMode.Additive, new Color(Color.Gray, ((float)1.0 * (float)(titlefade - 32.0) / 20.0f)));
                }
            }
            else
            {
                if (!Guide.IsTrialMode || titlepage < 2)
                {
                    // Below 32, titlepage enters from the left. At 12 it is at x=-230 with alpha
                    // 0, and at 32 it is at x=370 with alpha 1.
                    Canvas.DrawImage(ggenle[titlepage], (float)(370 + (titlefade - 32) * 30), (float)(10 + 0), (float)512, (float)256, SpriteBlendMode.Additive, new Color(Color.White, ((float)1.0 * (float)(titlefade - 12.0) / 20.0f)));
                }
                else {
                    Canvas.DrawImage(ggenle[titlepage], (float)(370 + (titlefade - 32) * 30), (float)(10 + 0), (float)512, (float)256, SpriteBlendMode.Additive, new Color(Color.Gray, ((float)1.0 * (float)(titlefade - 12.0) / 20.0f)));
                }

                // (7 + titlepage) % 6 is the next page, wrapping 5 to 0. It sits at x=370 when
                // titlefade is 12 and exits right as titlefade rises.
                if (!Guide.IsTrialMode || ((7 + titlepage) % 6) < 2)
                {
                    Canvas.DrawImage(ggenle[(7 + titlepage) % 6], (float)(370 + (titlefade - 12) * 30), (float)(10 + 0), (float)512, (float)256, SpriteBlendMode.Additive, new Color(Color.White, ((float)1.0 * (float)(32.0 - titlefade) / 20.0f)));
                }
                else
                {
                    Canvas.DrawImage(ggenle[(7 + titlepage) % 6], (float)(370 + (titlefade - 12) * 30), (float)(10 + 0), (float)512, (float)256, SpriteBlendMode.Additive, new Color(Color.Gray, ((float)1.0 * (float)(32.0 - titlefade) / 20.0f)));
                }
            }

            // count is 1 minus the elapsed fraction of the current beat, so it falls from 1 toward
            // 0 over each beat. At 140 BPM with TotalRealTime 34 and offset -20, 14/428.6 ≈ 0.033
            // gives count ≈ 0.967. The arrows' alpha therefore rises from about 0.33 to 1 across
            // each beat.
            Canvas.DrawImage(gallow[0], (float)(280), (float)(111 + muscolor), (float)64, (float)64, SpriteBlendMode.Additive, new Color(Color.White, (float)(1.0 - count / 1.5)));
            Canvas.DrawImage(gallow[1], (float)(920), (float)(111 + muscolor), (float)64, (float)64, SpriteBlendMode.Additive, new Color(Color.White, (float)(1.0 - count / 1.5)));


            for (ClearIndex = 0; ClearIndex < 5; ClearIndex++)
            {
                // The meter labels slide in from the left by muscolor.
                Canvas.DrawImage(gmeter[ClearIndex], (float)(ae - muscolor), (float)(af + ag * (float)ClearIndex), (float)128, (float)(32), SpriteBlendMode.Additive, new Color(Color.White, 1.0f));
                // The colored bar's drawn width is datametert, so its growth animation shows
                // directly. The bar slides in vertically by muscolor.
                Canvas.DrawImage(gcolormeter[ClearIndex],(float)(ae+150), (float)(af + 10 + ag * (float)ClearIndex -muscolor), (float)(datametert[ClearIndex]), (float)(11), SpriteBlendMode.Additive, new Color(Color.White, 0.7f));
            }
           
            // The high-score banner slides in from the right by muscolor. nowrecord is passed to
            // Drawnum 54 px below the banner's top.
            Canvas.DrawImage(ghighscore[2], (float)(ae+640+muscolor), (float)(af -20), (float)(512), (float)64, SpriteBlendMode.Additive, new Color(Color.White, 1.0f));
            Drawnum(nowrecord, 32, (float)(ae+650+muscolor), (float)(af-20+ 54), 1, 7);

            //王冠演出
            if (STAGEHANNTEI[titlepage, titlepointer] != 0)
            {
                // A nonzero STAGEHANNTEI value picks a crown by reverse index: 1 maps to
                // ghannteim[3] and 4 to ghannteim[0]. The crown fades in with stagehannteifade,
                // reaching full alpha at 16.
                Canvas.DrawImage(ghannteim[4 - STAGEHANNTEI[titlepage, titlepointer]], (float)(ae+(737-20)+muscolor), (float)(af+(121-38)), (float)(128), (float)(128), SpriteBlendMode.Additive, new Color(Color.White, ((float)stagehannteifade / 16.0f)));
            }

            // The selected row is drawn opaque, then gets an echo that is 80·count px taller and
            // 40·count px higher. Its vertical center stays at z+32 while it shrinks onto the base
            // sprite and brightens as the beat ends.
            if (titlepointer == 0)
            {
                Canvas.DrawImage(gstaget[sa], (float)(y), (float)(z + muscolor), (float)(256), (float)(64), SpriteBlendMode.Additive, new Color(Color.White, 1.0f));
                Canvas.DrawImage(number[1], (float)(aa), (float)(z + muscolor), (float)(64), (float)(64), SpriteBlendMode.Additive, new Color(Color.White, 1.0f));
                Canvas.DrawImage(gstaget[sa], (float)(y), (float)(z + 0 * count - 40 * count + muscolor), (float)(256), (float)(64 + 80 * count), SpriteBlendMode.Additive, new Color(Color.White, 1.0f - count));
                Canvas.DrawImage(number[1], (float)(aa), (float)(z + 0 * count - 40 * count + muscolor), (float)(64), (float)(64 + 80 * count), SpriteBlendMode.Additive, new Color(Color.White, 1.0f - count));
                // The echo pair is drawn twice, and additive blending doubles its brightness.
                Canvas.DrawImage(gstaget[sa], (float)(y), (float)(z + 0 * count - 40 * count + muscolor), (float)(256), (float)(64 + 80 * count), SpriteBlendMode.Additive, new Color(Color.White, 1.0f - count));
                Canvas.DrawImage(number[1], (float)(aa), (float)(z + 0 * count - 40 * count + muscolor), (float)(64), (float)(64 + 80 * count), SpriteBlendMode.Additive, new Color(Color.White, 1.0f - count));
            }
            else
            {
                // Unselected rows are drawn once at 60% alpha.
                Canvas.DrawImage(gstaget[sa], (float)(y), (float)(z + muscolor), (float)(256), (float)(64), SpriteBlendMode.Additive, new Color(Color.White, 0.6f));
                Canvas.DrawImage(number[1], (float)(aa), (float)(z + muscolor), (float)(64), (float)(64), SpriteBlendMode.Additive, new Color(Color.White, 0.6f));
            }

            if (titlepointer == 1)
            {
                Canvas.DrawImage(gstaget[sa], (float)(y), (float)(z + ab * 1 + muscolor), (float)(256), (float)(64), SpriteBlendMode.Additive, new Color(Color.White, 1.0f));
                Canvas.DrawImage(number[2], (float)(aa), (float)(z + ab * 1 + muscolor), (float)(64), (float)(64), SpriteBlendMode.Additive, new Color(Color.White, 1.0f));
                Canvas.DrawImage(gstaget[sa], (float)(y), (float)(z + ab * 1 - 40 * count + muscolor), (float)(256), (float)(64 + 80 * count), SpriteBlendMode.Additive, new Color(Color.White, 1.0f - count));
                Canvas.DrawImage(number[2], (float)(aa), (float)(z + ab * 1 - 40 * count + muscolor), (float)(64), (float)(64 + 80 * count), SpriteBlendMode.Additive, new Color(Color.White, 1.0f - count));
                Canvas.DrawImage(gstaget[sa], (float)(y), (float)(z + ab * 1 - 40 * count + muscolor), (float)(256), (float)(64 + 80 * count), SpriteBlendMode.Additive, new Color(Color.White, 1.0f - count));
                Canvas.DrawImage(number[2], (float)(aa), (float)(z + ab * 1 - 40 * count + muscolor), (float)(64), (float)(64 + 80 * count), SpriteBlendMode.Additive, new Color(Color.White, 1.0f - count));
            }
            else
            {
                Canvas.DrawImage(gstaget[sa], (float)(y), (float)(z + ab * 1 + muscolor), (float)(256), (float)(64), SpriteBlendMode.Additive, new Color(Color.White, 0.6f));
                Canvas.DrawImage(number[2], (float)(aa), (float)(z + ab * 1 + muscolor), (float)(64), (float)(64), SpriteBlendMode.Additive, new Color(Color.White, 0.6f));
            }

            if (titlepointer == 2)
            {
                Canvas.DrawImage(gstaget[sa], (float)(y), (float)(z + ab * 2 + muscolor), (float)(256), (float)(64), SpriteBlendMode.Additive, new Color(Color.White, 1.0f));
                Canvas.DrawImage(number[3], (float)(aa), (float)(z + ab * 2 + muscolor), (float)(64), (float)(64), SpriteBlendMode.Additive, new Color(Color.White, 1.0f));
                Canvas.DrawImage(gstaget[sa], (float)(y), (float)(z + ab * 2 - 40 * count + muscolor), (float)(256), (float)(64 + 80 * count), SpriteBlendMode.Additive, new Color(Color.White, 1.0f - count));
                Canvas.DrawImage(number[3], (float)(aa), (float)(z + ab * 2 - 40 * count + muscolor), (float)(64), (float)(64 + 80 * count), SpriteBlendMode.Additive, new Color(Color.White, 1.0f - count));
                Canvas.DrawImage(gstaget[sa], (float)(y), (float)(z + ab * 2 - 40 * count + muscolor), (float)(256), (float)(64 + 80 * count), SpriteBlendMode.Additive, new Color(Color.White, 1.0f - count));
                Canvas.DrawImage(number[3], (float)(aa), (float)(z + ab * 2 - 40 * count + muscolor), (float)(64), (float)(64 + 80 * count), SpriteBlendMode.Additive, new Color(Color.White, 1.0f - count));
            }
            else
            {
                Canvas.DrawImage(gstaget[sa], (float)y, (float)(z + ab * 2 + muscolor), (float)(256), (float)(64), SpriteBlendMode.Additive, new Color(Color.White, 0.6f));
                Canvas.DrawImage(number[3], (float)aa, (float)(z + ab * 2 + muscolor), (float)(64), (float)(64), SpriteBlendMode.Additive, new Color(Color.White, 0.6f));
            }


            // The outer counter is the row and the inner one is the star. Both are shared class
            // fields, so nothing called inside these loops may reuse them.
            for (ScratchCount = 0; ScratchCount < 3; ScratchCount++)
            {
                // starnum[page, row] gives how many stars the row shows. For example, page 5 shows
                // 6, 10 and 12.
                for (ClearIndex = 0; ClearIndex < starnum[titlepage, ScratchCount]; ClearIndex++)
                {
                    if (!Guide.IsTrialMode || titlepage < 2)
                    {
                        // Each star lags the one before it by one frame of the 40-frame cycle.
                        // Spacing is ad·sa2/20: 60 px at rest, and 30 px when titlefade is 42 or
                        // 22, so the stars gather toward x=440 during page changes.
                        Canvas.DrawImage(gstar[(40 + pe - ClearIndex) % 40], (float)(ac + (ad * ClearIndex) * (float)sa2 / 20.0f), (float)((z - 7) + ab * ScratchCount + muscolor), (float)64, (float)64, SpriteBlendMode.Additive, new Color(Color.White, 1.0f));
                    }
                    else {
                        // In trial mode, pages 2 and up show gray stars.
                        Canvas.DrawImage(gstar[(40 + pe - ClearIndex) % 40], (float)(ac + (ad * ClearIndex) * (float)sa2 / 20.0f), (float)((z - 7) + ab * ScratchCount + muscolor), (float)64, (float)64, SpriteBlendMode.Additive, new Color(Color.Gray, 1.0f));
                    }
                }
            }



            spriteBatch.End();
        }


        //タイトルの写真とかはpushtartなら常にそれを強制表示

        spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

        // The title art is always drawn. pointery lifts it off screen as the stage panel opens,
        // and an int alpha of 255 keeps it opaque.
        Canvas.DrawImage(gtitle, (float)(370), (float)(30 - pointery), (float)(500), (float)(414), SpriteBlendMode.AlphaBlend,
            new Color(Color.White, 255));

        spriteBatch.End();




        //オープニング時のフラッシュ
        spriteBatch.Begin(SpriteBlendMode.Additive);


        // The opening flash plays 30 frames per beat and loops each beat, so it stays in time with
        // the music at any Bpm.
        Canvas.DrawImage(OpeningFrames[(int)(((float)TotalRealTime) / (60000.0f / (float)Bpm) * 30.0f) % 30], 0, 0,
            (float)(1280), (float)(720), SpriteBlendMode.Additive,
            new Color(Color.White, 255));


        spriteBatch.End();

        //メニュー画面を描く

        spriteBatch.Begin(SpriteBlendMode.Additive);

        //メニューならpushtartを強制表示にする
        if (titlestate == -1)
        {
            // In state -1 only the press-start prompt shows, with the same beat echo as the
            // selected row.
            spriteBatch.Draw(gpushstart, new Vector2(390, 480 + pointery), new Color(Color.White, 1.0f));

            // The echo grows 80·count px taller while moving up 37·count px, so it stays roughly
            // centered on the base sprite.
            Canvas.DrawImage(gpushstart,
            (float)(390), (float)(480 - 37 * count + pointery),
            (float)(512), (float)(64 + 80 * count), SpriteBlendMode.Additive,
            new Color(Color.White, (float)(1.0 - count)));

            Canvas.DrawImage(gpushstart,
            (float)(390), (float)(480 - 37 * count + pointery),
            (float)(512), (float)(64 + 80 * count), SpriteBlendMode.Additive,
            new Color(Color.White, (float)(1.0 - count)));
        }
        else
        {
            // The three menu items sit 60 px apart from y=480. All of them move down by pointery
            // when the stage panel opens. The item matching titlepointer pulses and the others are
            // dimmed.
            if (titlepointer == 0)
            {
                spriteBatch.Draw(gtitlemenu[0], new Vector2(470, 480 + pointery), new Color(Color.White, 1.0f));

                Canvas.DrawImage(gtitlemenu[0],
                (float)(470), (float)(480 - 37 * count + pointery),
                (float)(384), (float)(64 + 80 * count), SpriteBlendMode.Additive,
                new Color(Color.White, (float)(1.0 - count)));

                Canvas.DrawImage(gtitlemenu[0],
                (float)(470), (float)(480 - 37 * count + pointery),
                (float)(384), (float)(64 + 80 * count), SpriteBlendMode.Additive,
                new Color(Color.White, (float)(1.0 - count)));
            }
            else
            {
                spriteBatch.Draw(gtitlemenu[0], new Vector2(470, 480 + pointery), new Color(Color.White, 0.6f));
            }

            if (titlepointer == 1)
            {
                spriteBatch.Draw(gtitlemenu[1], new Vector2(470, 540 + pointery), new Color(Color.White, 1.0f));

                Canvas.DrawImage(gtitlemenu[1],
                    (float)(470), (float)(540 - 37 * count + pointery),
                    (float)(384), (float)(64 + 80 * count), SpriteBlendMode.Additive,
                    new Color(Color.White, (float)(1.0 - count)));

                Canvas.DrawImage(gtitlemenu[1],
                    (float)(470), (float)(540 - 37 * count + pointery),
                    (float)(384), (float)(64 + 80 * count), SpriteBlendMode.Additive,
                    new Color(Color.White, (float)(1.0 - count)));
            }
            else
            {
                spriteBatch.Draw(gtitlemenu[1], new Vector2(470, 540 + pointery), new Color(Color.White, 0.6f));
            }

            if (titlepointer == 2)
            {
                //通常モード

                spriteBatch.Draw(gtitlemenu[2], new Vector2(470, 600 + pointery), new Color(Color.White, 1.0f));

                Canvas.DrawImage(gtitlemenu[2],
                (float)(470), (float)(600 - 37 * count + pointery),
                (float)(384), (float)(64 + 80 * count), SpriteBlendMode.Additive,
                new Color(Color.White, (float)(1.0 - count)));

                Canvas.DrawImage(gtitlemenu[2],
                (float)(470), (float)(600 - 37 * count + pointery),
                (float)(384), (float)(64 + 80 * count), SpriteBlendMode.Additive,
                new Color(Color.White, (float)(1.0 - count)));
            }
            else
            {
                spriteBatch.Draw(gtitlemenu[2], new Vector2(470, 600 + pointery), new Color(Color.White, 0.6f));
            }

        }
        //メニューの描写終わり


        spriteBatch.End();

        //ゲームの説明書
        if (titlestate == 0 && titlefade > 0)
        {
            // titlefade·8/256 reaches full alpha at 32; at 16 it gives 0.5. Page 0 shows the first
            // manual and every other page shows the second.
            if (titlepage == 0)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                spriteBatch.Draw(gmanual1, new Vector2(0, 0),
                   new Color(Color.White, titlefade * (float)8.0 / 256.0f));
                spriteBatch.End();
            }
            else
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                spriteBatch.Draw(gmanual2, new Vector2(0, 0),
                   new Color(Color.White, titlefade * (float)8.0 / 256.0f));
                spriteBatch.End();
            }
        }

        // In state 1 the first manual fades in over 32 steps of titlemeter. After that it stays
        // opaque while the second fades in over it with titlefade.
        if (titlestate == 1)
        {
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            if (titlemeter < 32)
            {
                spriteBatch.Draw(gmanual1, new Vector2(0, 0),
                   new Color(Color.White, titlemeter * (float)8.0 / 256.0f));
            }
            else
            {
                spriteBatch.Draw(gmanual1, new Vector2(0, 0),
                   new Color(Color.White, 255));
                spriteBatch.Draw(gmanual2, new Vector2(0, 0),
                   new Color(Color.White, titlefade * (float)8.0 / 256.0f));
            }
            spriteBatch.End();
        }

        //ゲームを始める時のフラッシュ
        if (titlestagefade >= 1)
        {
            // titlestagefade darkens the screen toward black, reaching full black at 16.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            Canvas.DrawImage(gblack, 0, 0, (float)(1280), (float)(720), SpriteBlendMode.AlphaBlend,
            new Color(Color.White, titlestagefade / 16.0f));
            spriteBatch.End();
        }

        //タイトルの時に描く画面
        if( titleallstartmeter < 16)
        {
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            // On entry the screen starts black at titleallstartmeter 0 and clears as the meter
            // climbs. At 12 the overlay alpha is 0.25, and at 16 it is no longer drawn.
            Canvas.DrawImage(gblack, 0, 0, (float)(1280), (float)(720), SpriteBlendMode.AlphaBlend,
            new Color(Color.White, (float)( 16-  titleallstartmeter )/16.0f));
            spriteBatch.End();
        }
    }



    //squarenumをリセットし条件を満たした分を追加する
    public static void Countsquare()
    {

        // Recounts from scratch on every call, so stale totals never carry over. squarenum needs
        // at least 4 elements.
        for (ClearIndex = 0; ClearIndex < squarenum.Length; ClearIndex++)
        {
            squarenum[ClearIndex] = 0;
        }
        // MAPCHIP is indexed [row, column] over MAPCHIPY rows and MAPCHIPX columns.
        for (ScratchCount = 0; ScratchCount < MAPCHIPY; ScratchCount++)
        {
            for (ClearIndex = 0; ClearIndex < MAPCHIPX; ClearIndex++)
            {
                // Tile values 2 through 5 are tallied into squarenum[0] through [3], and all other
                // values are ignored.
                if (MAPCHIP[ScratchCount, ClearIndex] == 2)
                {
                    squarenum[0]++;
                }
                if (MAPCHIP[ScratchCount, ClearIndex] == 3)
                {
                    squarenum[1]++;
                }
                if (MAPCHIP[ScratchCount, ClearIndex] == 4)
                {
                    squarenum[2]++;
                }
                if (MAPCHIP[ScratchCount, ClearIndex] == 5)
                {
                    squarenum[3]++;
                }
            }
        }

    }


    //敵出現
    public static void Settekit(Model smodel, float spx, float spy, float spz, float ssx, float ssy, float scx, float scy, float SCType/*色変化の時の条件*/, Vector3 sscale, float srotatex, float srotatey, float srotatez, float scolx, float scoly, int stekiscore, float svx, float svy)
    {
        //使っていない配列を探し　出た奴に情報を入れる
        for (ClearIndex = 1; ClearIndex < teki.Length; ClearIndex++)
        {
            // The free-slot search is round-robin, starting one past the last used slot and
            // wrapping. With 10 slots and tekinum 8, it checks 9, 0, 1 and so on. The slot at
            // tekinum itself is not checked.
            if (teki[(tekinum + ClearIndex) % teki.Length].GetOnFlag() == 0)
            {
                // The first free slot becomes the new tekinum. If no slot is free, tekinum stays
                // as it was.
                tekinum = (tekinum + ClearIndex) % teki.Length;
                break;
            }
        }
        // All arguments pass unchanged to the chosen slot's Setteki, which fills in the enemy's
        // model, position, scale, rotation, score and velocity.
        teki[tekinum].Setteki(smodel, spx, spy, spz, ssx, ssy, scx, scy, SCType, sscale, srotatex, srotatey, srotatez, scolx, scoly, stekiscore, svx, svy);

    }
}
