/*
 * Runs a beat-timed note game on XNA: the constructor allocates texture arrays and object pools,
 * most of them held in the static GameState, and LoadContent cuts sprite sheets into frames and
 * builds the camera, fighter, enemy pool and a 32 × 32 floor of tiles. Each Update either hands
 * control to the title logic or, during a stage, turns real time since the music started into
 * quarter-beat steps, spawns notes from the NOTES table into a 32-slot ring and moves notes,
 * effects, enemies and the fighter. Draw advances the stage fade, starts the music when the
 * fade-in reaches 63, renders the 3D scene and HUD, and after the end shows an animated result
 * screen. Confirming that screen updates the rank and record tables, and SaveAll and LoadAll move
 * those tables to and from two files through StorageManager. A stage's clock depends on MusicStart
 * having set GameState.SetTime.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PaintingBeats
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Gamemain : Microsoft.Xna.Framework.Game
    {
        //ゲーム上の動作

        public const float CHIP_SIZE = 2.4f;//1マップチップの大きさ
        //ゲームの大きさ設定
        public const int MAPCHIPX = 32;
        /// <summary>
        /// The floor is a MAPCHIPX by MAPCHIPY grid of CHIP_SIZE tiles, so it spans 32 × 2.4 = 76.8
        /// world units on each axis.
        /// </summary>
        public const int MAPCHIPY = 32;
        /// <summary>
        /// Has no initializer and is never assigned, so it holds 0; LoadContent copies it into
        /// init, making 0 the first scene value Update picks up.
        /// </summary>
        public readonly int S_PLAY;//ゲームのシーン
        public readonly int S_GAMEOVER = 1;//ゲームオーバーのシーン

        public int[,] MAPCHIP = new int[MAPCHIPX, MAPCHIPY];

        Camera camera;
        Figure fighter;//fighter…戦闘機
        Figure yaji;//Yajirushi―矢印
        Mapchip maps;
        /// <summary>
        /// Four sprite sheets, each cut in LoadContent into 16 frames of 128 pixels; the whole set
        /// goes to each note object's Draw, and obje[3] also drives the beat-synchronised marker
        /// drawn at HANNTEIX.
        /// </summary>
        Texture2D[][] obje;//上下左右の矢印入り
        /// <summary>
        /// Holds the uncut sheets only while LoadContent slices them; each is disposed right after
        /// its frames are cut.
        /// </summary>
        Texture2D[] objeb;//上下左右の矢印入り
        Texture2D backt,
                  bombb,
                  coolb,
                  numberb,
                  numbermb,
                  hnumb,
                  bonusb,
                  highscoreb,
                  kigoub,
                  hannteib,
                  hannteimb,
                  jpenb,
                  textb,
                  texteb,
                  titlemenub,
                  opb,
                  starb,
                  stagetb,
                  allowb,
                  genleb,
                  meterb,
                  colormeterb;

        /// <summary>
        /// Sixteen 128-pixel frames cut from the bomb sheet, handed to bombt's Draw.
        /// </summary>
        Texture2D[] bomb;
        /// <summary>
        /// Eight 128 × 64 frames from the cool sheet, shared by the coolt effects and the combo
        /// displays.
        /// </summary>
        Texture2D[] cool;
        /// <summary>
        /// Ring of 32 note objects: Update writes a spawned note into slot objetnum % 32, so once
        /// 32 have been spawned the oldest slot is overwritten; MusicStart switches all 32 off.
        /// </summary>
        Objects[] objet = new Objects[32]{new Objects(),new Objects(),new Objects(),new Objects(),new Objects()
                                           ,new Objects(),new Objects(),new Objects(),new Objects(),new Objects()
                                           ,new Objects(),new Objects(),new Objects(),new Objects(),new Objects()
                                           ,new Objects(),new Objects(),new Objects(),new Objects(),new Objects()
                                           ,new Objects(),new Objects(),new Objects(),new Objects(),new Objects()
                                           ,new Objects(),new Objects(),new Objects(),new Objects(),new Objects()
                                           ,new Objects(),new Objects()};
        /// <summary>
        /// Four effect objects; cooltnum, passed by reference through the note moves, picks which
        /// one the next note move and fighter.Move receive.
        /// </summary>
        Objects[] coolt = new Objects[4]{new Objects(),new Objects(),new Objects(),new Objects()};

        /// <summary>
        /// A single object passed to fighter.Move each Update and drawn with the bomb frames in
        /// Draw.
        /// </summary>
        Objects bombt;

        string[] info;//昔の画面情報
        KeyboardState keyState = Keyboard.GetState();
        Player player;
        Random random = new Random();
        /// <summary>
        /// objetnum counts notes spawned since MusicStart reset it to 0; its value mod 32 is both
        /// the next slot to write and, in Update, the oldest slot to move first.
        /// </summary>
        int objetnum = 0; int cooltnum = 0;
        /// <summary>
        /// Set through ref by the note moves in Update and used right after them to choose which
        /// note fighter.Move receives.
        /// </summary>
        private int nowobjetnum;
        /// <summary>
        /// Every loop in this class runs on these shared fields rather than locals, so a loop must
        /// not call a method of this class that loops too before it finishes.
        /// </summary>
        private int i, j, k;
        /// <summary>
        /// How far past its step a note was actually spawned, measured in steps; set just before
        /// each spawn in Update.
        /// </summary>
        private float times;
        /// <summary>
        /// Scene waiting to be applied: LoadContent sets it, the first Update copies it into scene
        /// and then marks it consumed with -1.
        /// </summary>
        int init;
        int scene;

        /// <summary>
        /// Only allocates: the texture arrays sized here match the grids LoadContent cuts (for
        /// example 30 opening frames = 5 columns × 6 rows), and the note, effect and combo objects
        /// exist before any content is loaded.
        /// </summary>
        public Gamemain()
        {
            // GameState makes the GraphicsDeviceManager, which the game needs before it initializes.
            new GameState(this);
            //描画用クラスのインスタンスを生成する
            GameState.Canvas = new Graphics(this);
            GameState.Storage = new StorageManager();//セーブとロード
            info = new string[4];//昔の画面情報
            // Each array length equals the cell count of its sheet's grid in LoadContent; a larger
            // grid there would index past the end and throw.
            objeb = new Texture2D[4];
            bomb = new Texture2D[16];
            GameState.tekibomb = new Texture2D[16];
            GameState.number = new Texture2D[10];
            GameState.numberm = new Texture2D[10];
            GameState.hnum = new Texture2D[4];
            GameState.gkigou = new Texture2D[8];
            GameState.ghighscore = new Texture2D[3];
            GameState.gbonus = new Texture2D[4];
            GameState.ghanntei = new Texture2D[4];
            GameState.ghannteim = new Texture2D[4];
            GameState.PenTextures = new Texture2D[2];
            GameState.gtext = new Texture2D[9];
            GameState.gtexte = new Texture2D[9];
            GameState.gtitlemenu = new Texture2D[4];
            GameState.OpeningFrames = new Texture2D[30];
            cool = new Texture2D[8];
            GameState.gstar = new Texture2D[40];
            GameState.gstaget = new Texture2D[2];
            GameState.gallow = new Texture2D[2];
            GameState.ggenle = new Texture2D[6];
            GameState.gmeter = new Texture2D[5];
            GameState.gcolormeter = new Texture2D[5];
            // Jagged 4 × 16: one row per arrow sheet, 16 frames in each row.
            obje = new Texture2D[4][];
            for (i = 0; i < obje.Length; i++)
            {
                obje[i] = new Texture2D[16];
            }
            //Contentプロジェクトからコンテンツを読み込むのに
            //使われるContentManagerを作る
            GameState.mapcontent = new ContentManager(Services);
            maps = new Mapchip(this);
            bombt = new Objects();
            GameState.jikiattackt = new Objects();
            // One loop fills both combot and tekibombt, so tekibombt is filled only up to combot's
            // length.
            for (i = 0; i < GameState.combot.Length; i++)
            {
                GameState.combot[i] = new Objects();
                GameState.tekibombt[i] = new Objects();
            }
            //コンテントの場所を指定
            GameState.mapcontent.RootDirectory = "Content";
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Created here; Update and Draw both use it from the first frame on.
            player = new Player("sound");
            // With a variable time step Update runs once per frame, so all music timing below is
            // taken from gameTime.TotalRealTime rather than from a count of fixed ticks.
            IsFixedTimeStep = false;
            TargetElapsedTime = TimeSpan.FromMilliseconds(10d);
            Window.Title = "Painting Beats";
            // Runs before base.Initialize, which in XNA calls LoadContent; LoadContent reads
            // GameState.MAPCHIP to set each floor tile's flag.
            GameState.ResetMap(1, 0);
            //Gamerサービスを使用できるようにするコンポーネント
            Components.Add(new GamerServicesComponent(this));

            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            //テクスチャの読み込み
            GameState.spriteBatch = new SpriteBatch(GraphicsDevice);
            // Canvas content is loaded before any LoadImage call; Update calls Canvas.LoadContent
            // again when a stage starts.
            GameState.Canvas.LoadContent();
            backt = GameState.Canvas.LoadImage("backt");
            bombb = GameState.Canvas.LoadImage("bomb");
            GameState.tekibombb = GameState.Canvas.LoadImage("tekibomb");
            GameState.jikiattack = GameState.Canvas.LoadImage("jikibomb");
            coolb = GameState.Canvas.LoadImage("cool");
            numberb = GameState.Canvas.LoadImage("number");
            numbermb = GameState.Canvas.LoadImage("numberm");
            hnumb = GameState.Canvas.LoadImage("hnum");
            GameState.gscore = GameState.Canvas.LoadImage("gscore");
            GameState.gblack = GameState.Canvas.LoadImage("black");
            GameState.gmanual1 = GameState.Canvas.LoadImage("manual1");
            GameState.gmanual2 = GameState.Canvas.LoadImage("manual2");
            GameState.gtitle = GameState.Canvas.LoadImage("title");
            GameState.gfullver = GameState.Canvas.LoadImage("fullver");
            GameState.gpushstart = GameState.Canvas.LoadImage("pushstart");
            GameState.gbombnum = GameState.Canvas.LoadImage("bombnum");
            bonusb = GameState.Canvas.LoadImage("bonus");
            highscoreb = GameState.Canvas.LoadImage("highscore");
            kigoub = GameState.Canvas.LoadImage("kigou");
            hannteib = GameState.Canvas.LoadImage("hanntei");
            hannteimb = GameState.Canvas.LoadImage("hannteim");
            jpenb = GameState.Canvas.LoadImage("jpen");
            textb = GameState.Canvas.LoadImage("text");
            texteb = GameState.Canvas.LoadImage("texte");
            titlemenub = GameState.Canvas.LoadImage("titlemenu");
            opb = GameState.Canvas.LoadImage("op");
            starb = GameState.Canvas.LoadImage("star");
            stagetb = GameState.Canvas.LoadImage("staget");
            allowb = GameState.Canvas.LoadImage("allow");
            genleb = GameState.Canvas.LoadImage("genle");
            meterb = GameState.Canvas.LoadImage("meter");
            colormeterb = GameState.Canvas.LoadImage("colormeter");
            // Four arrow sheets, each cut into 4 × 4 cells of 128 pixels.
            objeb[0] = GameState.Canvas.LoadImage("obje0");
            objeb[1] = GameState.Canvas.LoadImage("obje1");
            objeb[2] = GameState.Canvas.LoadImage("obje2");
            objeb[3] = GameState.Canvas.LoadImage("obje3");

            // Every sheet below is walked row by row with frame index = column + row × columns, so
            // cell (column 2, row 1) of a 4-wide, 128-pixel sheet is frame 6 at x 256, y 128. Each
            // sheet is disposed once cut and not touched again.
            for (k = 0; k < 4; k++)
            {
                for (j = 0; j < 4; j++)
                {
                    for (i = 0; i < 4; i++)
                    {
                        obje[k][i + (j * 4)] = GameState.Canvas.CreateImage(objeb[k], i * 128, j * 128, 128, 128);
                    }
                }
                // Disposed inside the outer loop, right after that sheet's 16 frames are cut.
                objeb[k].Dispose();
            }

            for (j = 0; j < 4; j++)
            {
                for (i = 0; i < 4; i++)
                {
                    bomb[i + (j * 4)]
                        = GameState.Canvas.CreateImage(bombb, i * 128, j * 128, 128, 128);
                }
            }
            bombb.Dispose();

            // Enemy bomb frames are 256 pixels, twice the size of the player's, on the same 4 × 4
            // grid.
            for (j = 0; j < 4; j++)
            {
                for (i = 0; i < 4; i++)
                {
                    GameState.tekibomb[i + (j * 4)]
                        = GameState.Canvas.CreateImage(GameState.tekibombb, i * 256, j * 256, 256, 256);
                }
            }
            GameState.tekibombb.Dispose();

            // Two columns by four rows of 128 × 64 give cool[0] to cool[7].
            for (j = 0; j < 4; j++)
            {
                for (i = 0; i < 2; i++)
                {
                    cool[i + (j * 2)]
                        = GameState.Canvas.CreateImage(coolb, i * 128, j * 64, 128, 64);
                }
            }
            coolb.Dispose();

            for (j = 0; j < 2; j++)
            {
                for (i = 0; i < 2; i++)
                {
                    GameState.hnum[i + (j * 2)]
                        = GameState.Canvas.CreateImage(hnumb, i * 64, j * 64, 64, 64);
                }
            }
            hnumb.Dispose();

            for (j = 0; j < 1; j++)
            {
                for (i = 0; i < 8; i++)
                {
                    GameState.gkigou[i + (j * 8)]
                        = GameState.Canvas.CreateImage(kigoub, i * 64, j * 64, 64, 64);
                }
            }
            kigoub.Dispose();

            for (j = 0; j < 1; j++)
            {
                for (i = 0; i < 4; i++)
                {
                    GameState.ghanntei[i + (j * 4)]
                        = GameState.Canvas.CreateImage(hannteib, i * 256, j * 256, 256, 256);
                }
            }
            hannteib.Dispose();

            for (j = 0; j < 1; j++)
            {
                for (i = 0; i < 4; i++)
                {
                    GameState.ghannteim[i + (j * 4)]
                        = GameState.Canvas.CreateImage(hannteimb, i * 128, j * 128, 128, 128);
                }
            }
            hannteimb.Dispose();

            // With one column i is always 0, so i + j is just the row: PenTextures[1] comes from y
            // 64.
            for (j = 0; j < 2; j++)
            {
                for (i = 0; i < 1; i++)
                {
                    GameState.PenTextures[i + j]
                        = GameState.Canvas.CreateImage(jpenb, i * 256, j * 64, 256, 64);
                }
            }
            jpenb.Dispose();

            // Both text sheets share one layout of nine 1024 × 128 strips and are cut in the same
            // loop; strip 3 starts at y 384.
            for (j = 0; j < 9; j++)
            {
                for (i = 0; i < 1; i++)
                {
                    GameState.gtext[i + j]
                        = GameState.Canvas.CreateImage(textb, i * 1024, j * 128, 1024, 128);
                    GameState.gtexte[i + j]
                        = GameState.Canvas.CreateImage(texteb, i * 1024, j * 128, 1024, 128);
                }
            }
            textb.Dispose();
            texteb.Dispose();

            for (j = 0; j < 4; j++)
            {
                for (i = 0; i < 1; i++)
                {
                    GameState.gtitlemenu[i + j]
                        = GameState.Canvas.CreateImage(titlemenub, i * 384, j * 64, 384, 64);
                }
            }
            titlemenub.Dispose();

            // Ten columns by four rows of 64 pixels fill all 40 star frames.
            for (j = 0; j < 4; j++)
            {
                for (i = 0; i < 10; i++)
                {
                    GameState.gstar[i + (j * 10)]
                        = GameState.Canvas.CreateImage(starb, i * 64, j * 64, 64, 64);
                }
            }
            starb.Dispose();

            for (j = 0; j < 1; j++)
            {
                for (i = 0; i < 2; i++)
                {
                    GameState.gallow[i + (j * 2)]
                        = GameState.Canvas.CreateImage(allowb, i * 64, j * 64, 64, 64);
                }
            }
            allowb.Dispose();

            for (j = 0; j < 2; j++)
            {
                for (i = 0; i < 1; i++)
                {
                    GameState.gstaget[i + j]
                        = GameState.Canvas.CreateImage(stagetb, i * 256, j * 64, 256, 64);
                }
            }
            stagetb.Dispose();

            // Two columns by three rows of 512 × 256 give six frames; frame 5 is column 1, row 2,
            // at x 512, y 512.
            for (j = 0; j < 3; j++)
            {
                for (i = 0; i < 2; i++)
                {
                    GameState.ggenle[i + (j * 2)]
                        = GameState.Canvas.CreateImage(genleb, i * 512, j * 256, 512, 256);
                }
            }
            genleb.Dispose();

            for (j = 0; j < 5; j++)
            {
                for (i = 0; i < 1; i++)
                {
                    GameState.gmeter[i + j]
                        = GameState.Canvas.CreateImage(meterb, i * 128, j * 32, 128, 32);
                }
            }
            meterb.Dispose();

            // Five 2 × 2 pixel cells side by side at x 0, 2, 4, 6 and 8.
            for (j = 0; j < 1; j++)
            {
                for (i = 0; i < 5; i++)
                {
                    GameState.gcolormeter[i + (j * 5)]
                        = GameState.Canvas.CreateImage(colormeterb, i * 2, j * 2, 2, 2);
                }
            }
            colormeterb.Dispose();

            // Thirty 640 × 360 frames, five per row over six rows; frame 7 is column 2, row 1, at
            // x 1280, y 360.
            for (j = 0; j < 6; j++)
            {
                for (i = 0; i < 5; i++)
                {
                    GameState.OpeningFrames[i + (j * 5)]
                        = GameState.Canvas.CreateImage(opb, i * 640, j * 360, 640, 360);
                }
            }
            opb.Dispose();

            for (j = 0; j < 2; j++)
            {
                for (i = 0; i < 2; i++)
                {
                    GameState.gbonus[i + (j * 2)]
                        = GameState.Canvas.CreateImage(bonusb, i * 256, j * 64, 256, 64);
                }
            }
            bonusb.Dispose();

            for (j = 0; j < 3; j++)
            {
                for (i = 0; i < 1; i++)
                {
                    GameState.ghighscore[i + j]
                        = GameState.Canvas.CreateImage(highscoreb, i * 512, j * 64, 512, 64);
                }
            }
            highscoreb.Dispose();

            for (j = 0; j < 1; j++)
            {
                for (i = 0; i < 10; i++)
                {
                    GameState.number[i + (j * 10)]
                        = GameState.Canvas.CreateImage(numberb, i * 64, j * 64, 64, 64);
                }
            }
            numberb.Dispose();

            for (j = 0; j < 1; j++)
            {
                for (i = 0; i < 10; i++)
                {
                    GameState.numberm[i + (j * 10)]
                        = GameState.Canvas.CreateImage(numbermb, i * 64, j * 64, 64, 64);
                }
            }
            numbermb.Dispose();

            // Aspect ratio from the viewport; a 1280 × 720 viewport gives about 1.78.
            camera = new Camera(((float)GraphicsDevice.Viewport.Width) / ((float)GraphicsDevice.Viewport.Height));
            camera.PositionZ = 16f;
            camera.PositionY = 21.400002f;
            // Centred over the map's X span: 2.4 × 32 × 0.5 = 38.4.
            camera.PositionX = CHIP_SIZE * MAPCHIPX * 0.5f;
            camera.Pitch = MathHelper.ToRadians(45);//ピッチ角(寝返り)を45度に寝返り(仰角)
            fighter = new Figure(Content.Load<Model>("jiki"));
            yaji = new Figure(Content.Load<Model>("yaji"));

            GameState.teki0 = Content.Load<Model>("teki");
            GameState.tekia0 = Content.Load<Model>("tekia0");
            GameState.tekia1 = Content.Load<Model>("tekia1");
            GameState.tekib0 = Content.Load<Model>("stage4teki");
            GameState.tekib1 = Content.Load<Model>("stage4tekib");
            GameState.tekimap2 = Content.Load<Model>("tekimap2");
            GameState.tekimap3 = Content.Load<Model>("stage3teki");
            GameState.tekimap4 = Content.Load<Model>("stage5teki");
            GameState.tama = Content.Load<Model>("tama");
            // Enemy pool of MAX_TEKI figures, each starting with model teki0 at half scale; Update
            // moves and Draw draws every one of them each frame.
            GameState.teki = new Figure[GameState.MAX_TEKI];
            for (i = 0; i < GameState.teki.Length; i++)
            {
                GameState.teki[i] = new Figure(GameState.teki0);
                GameState.teki[i].Scale = new Vector3(0.5f, 0.5f, 0.5f);
            }


            Model heimen = Content.Load<Model>("heimenn");
            // Floor tiles are indexed [row][column], the same order as GameState.MAPCHIP[row,
            // column], which each tile's flag is seeded from.
            GameState.heimenn = new Figure[MAPCHIPY][];
            for (i = 0; i < GameState.heimenn.Length; i++)
            {
                GameState.heimenn[i] = new Figure[MAPCHIPX];
            }
            for (j = 0; j < MAPCHIPY; j++)
            {
                for (i = 0; i < MAPCHIPX; i++)
                {
                    GameState.heimenn[j][i] = new Figure(heimen);
                    GameState.heimenn[j][i].RotateX = MathHelper.ToRadians(-90);
                    GameState.heimenn[j][i].RotateY = MathHelper.ToRadians(180);
                    // Tile (row j, column i) sits at X = i × 2.4, Y = j × 2.4, so the last tile is
                    // at 74.4 on both axes.
                    GameState.heimenn[j][i].PositionY = 0.0f + (j * CHIP_SIZE);
                    GameState.heimenn[j][i].PositionX = 0.0f + (i * CHIP_SIZE);
                    GameState.heimenn[j][i].SetOnFlag(GameState.MAPCHIP[j, i]);
                }
            }

            // The fighter gets the same X and Y rotations as the floor tiles and starts at the map
            // centre (38.4, 38.4).
            fighter.RotateX = MathHelper.ToRadians(-90);
            fighter.RotateY = MathHelper.ToRadians(180);
            fighter.PositionX = CHIP_SIZE * MAPCHIPX * 0.5f;
            fighter.PositionY = CHIP_SIZE * MAPCHIPY * 0.5f;
            yaji.PositionX = CHIP_SIZE * MAPCHIPX * 0.5f;
            yaji.PositionY = CHIP_SIZE * MAPCHIPY * 0.5f;
            // Only yaji is given a Z of 0.2; the fighter keeps its default Z.
            yaji.PositionZ = 0.2f;
            fighter.SetOnFlag(1);
            yaji.SetOnFlag(1);

            // Read by the first Update, which copies it into scene.
            init = S_PLAY;
            // Draw sets the color to black again before clearing each frame.
            GameState.Canvas.SetColor(0, 0, 100);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        //ゲーム終了
        public void ExitGame()
        {
            Exit();
        }

        //セーブ　ロードマネージャー
        public void SaveAll()
        {
            // 72 bytes hold 6 stages × 3 entries × 4 bytes; the 73rd byte is never written and
            // stays 0.
            byte[] data = new byte[6 * 3 * 4 + 1];
            byte[, ,] kou = new byte[6, 3, 4];
            byte[, ,] han = new byte[6, 3, 4];

            kou = new byte[6, 3, 4];
            int index = 0;
            for (j = 0; j < 6; j++)
            {
                for (i = 0; i < 3; i++)
                {
                    // Each value is split low byte first: 70000 becomes 112, 17, 1, 0, since 112 +
                    // 17 × 256 + 1 × 65536 = 70000.
                    kou[j, i, 0] = (byte)(GameState.STAGERECORD[j, i] % 256);
                    kou[j, i, 1] = (byte)(GameState.STAGERECORD[j, i] / 256 % 256);
                    kou[j, i, 2] = (byte)(GameState.STAGERECORD[j, i] / (256 * 256) % 256);
                    kou[j, i, 3] = (byte)(GameState.STAGERECORD[j, i] / (256 * 256 * 256) % 256);
                }
            }
            index = 0;
            // Entry (j, i) lands at offset (j × 3 + i) × 4, the same order LoadComplete reads it
            // back in.
            for (j = 0; j < 6; j++)
            {
                for (i = 0; i < 3; i++)
                {
                    data[index] = kou[j, i, 0]; index++;
                    data[index] = kou[j, i, 1]; index++;
                    data[index] = kou[j, i, 2]; index++;
                    data[index] = kou[j, i, 3]; index++;
                }
            }
            // Writes data.dat in container Score; SaveComplete ignores the reported state.
            GameState.Storage.Save("Score", "data.dat",
            data, new StorageManager.SaveComplete(SaveComplete));

            // A fresh buffer, so the rank file does not reuse the array just handed to Save.
            data = new byte[6 * 3 * 4 + 1];
            han = new byte[6, 3, 4];

            han = new byte[6, 3, 4];
            index = 0;
            for (j = 0; j < 6; j++)
            {
                for (i = 0; i < 3; i++)
                {
                    // Same low-byte-first layout as the score file, applied to the rank table.
                    han[j, i, 0] = (byte)(GameState.STAGEHANNTEI[j, i] % 256);
                    han[j, i, 1] = (byte)(GameState.STAGEHANNTEI[j, i] / 256 % 256);
                    han[j, i, 2] = (byte)(GameState.STAGEHANNTEI[j, i] / (256 * 256) % 256);
                    han[j, i, 3] = (byte)(GameState.STAGEHANNTEI[j, i] / (256 * 256 * 256) % 256);
                }
            }
            index = 0;
            for (j = 0; j < 6; j++)
            {
                for (i = 0; i < 3; i++)
                {
                    data[index] = han[j, i, 0]; index++;
                    data[index] = han[j, i, 1]; index++;
                    data[index] = han[j, i, 2]; index++;
                    data[index] = han[j, i, 3]; index++;
                }
            }
            // Rank file; LoadCompleteh reads it back with the same layout.
            GameState.Storage.Save("Score", "datah.dat",
            data, new StorageManager.SaveComplete(SaveComplete));
        }
        /// <summary>
        /// Requests both files; each callback fills its table only when the load reports SUCCESS,
        /// so a failed load leaves that table as it was.
        /// </summary>
        public void LoadAll()
        {
            GameState.Storage.Load("Score", "data.dat", new StorageManager.LoadComplete(LoadComplete));
            GameState.Storage.Load("Score", "datah.dat", new StorageManager.LoadComplete(LoadCompleteh));
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        /// 
        protected override void Update(GameTime gameTime)
        {
            // The Back button only raises EndStageFlag; Draw then runs the fade-out and returns to
            // the title.
            GamePadState gps = GamePad.GetState(GameState.controllingPlayer);
            GamePadButtons gpb = gps.Buttons;
            if (gpb.Back == ButtonState.Pressed)
            {
                GameState.EndStageFlag = 1;
            }

            // If we are in title screen, allow user to change overall game options.
            if (GameState.TitleFlag == 1)
            {
                // titlestate is snapshotted before TitleUpdate so a change from 0 to 2 during this
                // call can be caught, which triggers loading the saved records.
                GameState.titlestateb = GameState.titlestate;
                GameState.TitleUpdate(gameTime, player);
                if (GameState.titlestateb == 0 && GameState.titlestate == 2)
                {
                    LoadAll();
                }
                if (GameState.ExitFlag == 1) Exit();


                // While the title stays up, only the audio player and base components update and
                // the rest of Update is skipped.
                if (GameState.TitleFlag != 0)
                {
                    player.Update();
                    base.Update(gameTime);
                    return;
                }
                // Reached on the frame TitleUpdate clears TitleFlag: the stage is set up, then the
                // same frame carries on into gameplay.
                GameState.Canvas.LoadContent();
                GameState.Setstage(Content, GameState.stagemeter, GameState.mapmeter, fighter, yaji, camera, objet);
            }

            // Runs once, since init becomes -1 after its value is copied.
            if (init >= 0)
            {
                scene = init;
                init = -1;
            }

            // One step is 60000 / (Bpm × 4) ms, a quarter of a beat; at Bpm 120 that is 125 ms, so
            // TotalRealTime 1000 gives beatmeter 8. TotalRealTime here still holds last frame's
            // value, because it is refreshed further down.
            GameState.beatmeter = (int)(GameState.TotalRealTime / (((60000f) / ((float)GameState.Bpm * 4f))));
            // Flags the end on the frame whose step first reaches endtime, even when a slow frame
            // skips over it; the combo bonus is then computed from maxcombo, e.g. maxcombo 100
            // gives 70 * 100^1.25, about 22135.
            if (GameState.beatmeter >= GameState.endtime && (int)(GameState.TotalRealTimeBack / (((60000f) / ((float)GameState.Bpm * 4f)))) < GameState.endtime)
            {
                GameState.EndFlag = 1;
                GameState.combobonus = (int)((int)(70d * Math.Pow(GameState.maxcombo, 1.25d)));
            }
            // endmeter counts Update frames from the end onward and paces the result screen in
            // Draw.
            if (GameState.EndFlag == 1)
            {
                GameState.endmeter++;
            }

            // Once the step reaches endtime2 the player is paused on this and every later frame.
            if (GameState.beatmeter >= GameState.endtime2)
            {
                player.Pause();
            }

            // Previous and current pad states are both kept so Draw can act only on the frame a
            // button goes down.
            GameState.gpback = GameState.CurrentPad;
            GameState.CurrentPad = GamePad.GetState(GameState.controllingPlayer);

            GameState.TotalRealTimeBack = GameState.TotalRealTime;
            // Time is counted from SetTime, which MusicStart sets when the music begins; DTime is
            // this frame's change.
            GameState.TotalRealTime = (int)(gameTime.TotalRealTime.TotalMilliseconds) - GameState.SetTime;
            GameState.DTime = GameState.TotalRealTime - GameState.TotalRealTimeBack;
            // During the stage fade-in, until stagetitlefade reaches 63, the clock is held at zero
            // so no note spawns and the end cannot trigger.
            if (GameState.EndStageFlag == 0 && GameState.stagetitlefade < 63)
            {
                GameState.TotalRealTime = 0; GameState.TotalRealTimeBack = 0; GameState.DTime = 0;
            }

            // True when the position inside a step wraps from its second half to its first half,
            // which happens once per crossed step boundary. At 125 ms steps, going from 120 to 130
            // gives remainders 120 then 5 and fires. A frame that spans several boundaries still
            // fires once, so notestime moves at most one step per Update.
            if ((int)(GameState.TotalRealTime % (((60000f) / ((float)GameState.Bpm * 4f)))) < ((60000f) / ((float)GameState.Bpm * 4f)) / 2
                      && (int)(GameState.TotalRealTimeBack % (((60000f) / ((float)GameState.Bpm * 4f)))) > ((60000f) / ((float)GameState.Bpm * 4f)) / 2)
            {
                // A NOTES value of 1 or more spawns a note whose type is the value minus 1; 0
                // spawns nothing but the step still advances.
                if (GameState.NOTES[GameState.stagemeter, GameState.mapmeter, GameState.notestime] >= 1)
                {
                    // Lateness in steps: at 125 ms steps, spawning step 1 at TotalRealTime 130
                    // gives 130 / 125 − 1 = 0.04.
                    times
                        = (float)(GameState.TotalRealTime / (((60000f) / ((float)GameState.Bpm * 4f))) - GameState.notestime);
                    objet[objetnum % 32]
                        .SetOnFlag(GameState.NOTES[GameState.stagemeter, GameState.mapmeter, GameState.notestime] - 1, 1, times);
                    objetnum++;
                }
                GameState.notestime++;
                // Clamped so the read index never passes 1535.
                if (GameState.notestime > 1535) GameState.notestime = 1535;
            }

            // Called every frame after note spawning and before the enemies move below.
            GameState.Setteki();

            // Both are reset to 0 every frame before the note moves run.
            GameState.Timing = 0; GameState.TimingObjeFlag = 0;
            // Visits the ring from slot objetnum % 32, the oldest, round to the newest.
            // coolt[cooltnum] is read before each call, so a move that changes cooltnum by ref
            // changes the argument the next note receives.
            for (i = 0; i < 32; i++)
            {
                objet[(objetnum + i) % 32].Move(coolt[cooltnum], ref cooltnum, ref nowobjetnum, (objetnum + i) % 32);
            }
            for (i = 0; i < 4; i++)
            {
                coolt[i].Move(coolt[i]);
            }
            for (i = 0; i < GameState.teki.Length; i++)
            {
                GameState.teki[i].Moveteki();
            }
            for (i = 0; i < 3; i++)
            {
                GameState.combot[i].MoveCombo(i);
            }
            // Runs after the note loop because it receives the note and effect chosen there
            // through nowobjetnum and cooltnum.
            fighter.Move(GameState.CurrentPad, maps, camera, yaji, objet[nowobjetnum], coolt[cooltnum], cooltnum, bombt, player);

            player.Update();
            base.Update(gameTime);
        }


        private void SaveComplete(int state)
        {
        }
        /// <summary>
        /// Rebuilds each score as b0 + b1 × 256 + b2 × 65536 + b3 × 16777216 from the first 72
        /// bytes in SaveAll's order; for example 112, 17, 1, 0 gives 70000. On any state other than
        /// SUCCESS the records are left as they were.
        /// </summary>
        private void LoadComplete(int state, byte[] data)
        {
            int index = 0;
            index = 0;
            if (state != StorageManager.SUCCESS)
            {
                return;
            }
            else
            {
                for (j = 0; j < 6; j++)
                {
                    for (i = 0; i < 3; i++)
                    {
                        // Reset first because the four bytes are added onto the entry.
                        GameState.STAGERECORD[j, i] = 0;
                        GameState.STAGERECORD[j, i] += data[index]; index++;
                        GameState.STAGERECORD[j, i] += data[index] * 256; index++;
                        GameState.STAGERECORD[j, i] += data[index] * 256 * 256; index++;
                        GameState.STAGERECORD[j, i] += data[index] * 256 * 256 * 256; index++;
                    }
                }
            }
        }
        /// <summary>
        /// Same byte layout as LoadComplete, filling STAGEHANNTEI from datah.dat instead.
        /// </summary>
        private void LoadCompleteh(int state, byte[] data)
        {
            int index = 0;
            index = 0;
            if (state != StorageManager.SUCCESS)
            {
                return;
            }
            else
            {
                for (j = 0; j < 6; j++)
                {
                    for (i = 0; i < 3; i++)
                    {
                        GameState.STAGEHANNTEI[j, i] = 0;
                        GameState.STAGEHANNTEI[j, i] += data[index]; index++;
                        GameState.STAGEHANNTEI[j, i] += data[index] * 256; index++;
                        GameState.STAGEHANNTEI[j, i] += data[index] * 256 * 256; index++;
                        GameState.STAGEHANNTEI[j, i] += data[index] * 256 * 256 * 256; index++;
                    }
                }
            }
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            //背景をクリアしてフレームバッファへ描画
            GameState.Canvas.SetColor(0, 0, 0);
            GameState.Canvas.Clear();

            // On the title only TitleDraw runs; everything in the else branch is the stage view.
            if (GameState.TitleFlag == 1) { GameState.TitleDraw(gameTime, player); }
            else
            {
                GameState.Drawhaik();

                // The stage counters below advance once per Draw call, not once per Update.
                GameState.stagetimemeter++;
                // stagetitlefade climbs by one per frame up to 64 while playing and falls by one
                // per frame once EndStageFlag is set; the dark overlay at the end of Draw follows
                // it.
                if (GameState.EndStageFlag == 0)
                {
                    GameState.stagetitlefade++;
                    // For the first three frames of a stage the cool effects are switched off.
                    if (GameState.stagetitlefade < 4)
                    {
                        for (i = 0; i < coolt.Length; i++)
                        {
                            coolt[i].SetOnFlag(0);
                        }
                    }
                    if (GameState.stagetitlefade < 63)
                    {
                        GameState.TotalRealTime = 0; GameState.TotalRealTimeBack = 0;
                    }
                    // Equality holds on exactly one frame per fade-in, because the counter then
                    // goes to 64 and is clamped there, so the music starts once.
                    if (GameState.stagetitlefade == 63)
                    {
                        MusicStart(gameTime);
                    }
                }
                else
                {
                    GameState.stagetitlefade--;
                    // When the fade-out passes 0 the game returns to the title with the stage
                    // flags reset, the stage music stopped and the title music chosen by SetMusic.
                    if (GameState.stagetitlefade < 0)
                    {
                        GameState.stagetitlefade = 0;
                        GameState.TitleFlag = 1; GameState.TitleStageFlag = 1;
                        GameState.titlestagefade = 17;
                        GameState.EndStageFlag = 0;
                        player.StopBGM();
                        GameState.SetMusic(gameTime, player);
                    }
                }
                if (GameState.stagetitlefade > 64)
                {
                    GameState.stagetitlefade = 64;
                }

                GameState.stage.Draw(camera, GameState.Canvas, 0, 10000);
                // Only tiles whose flag is 1 or more are drawn, each given its MAPCHIP value.
                for (j = 0; j < MAPCHIPY; j++)
                {
                    for (i = 0; i < MAPCHIPX; i++)
                    {
                        if (GameState.heimenn[j][i].GetOnFlag() >= 1)
                        {
                            GameState.heimenn[j][i].Draw(camera, GameState.Canvas, 1, GameState.MAPCHIP[j, i]);
                        }
                    }
                }
                fighter.Draw(camera, GameState.Canvas, 0, 0);
                yaji.Draw(camera, GameState.Canvas, 0, 0);
                for (i = 0; i < GameState.teki.Length; i++)
                {
                    GameState.teki[i].Draw(camera, GameState.Canvas, 0, 0);
                }

                GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                GameState.spriteBatch.Draw(backt, new Vector2(500, 530), new Color(Color.White, 190));
                GameState.spriteBatch.End();

                GameState.spriteBatch.Begin(SpriteBlendMode.Additive);
                // Frame = TotalRealTime / (60000 / (Bpm × 16)) mod 16, so the 16 frames of obje[3]
                // play once per beat: at Bpm 120 each lasts 31.25 ms and the loop takes 500 ms.
                GameState.spriteBatch.Draw(obje[3][(int)(GameState.TotalRealTime / ((60000f) / ((float)GameState.Bpm * 16f))) % 16],
                    new Vector2(GameState.HANNTEIX, 515), Color.White);
                GameState.spriteBatch.End();

                // The bound MAPCHIPX equals the 32 slots of objet.
                for (i = 0; i < MAPCHIPX; i++)
                {
                    objet[i].Draw(obje);
                }

                for (i = 0; i < 4; i++)
                {
                    coolt[i].Drawcool(cool);
                }
                GameState.spriteBatch.Begin(SpriteBlendMode.Additive);
                for (i = 0; i < GameState.hnum.Length; i++)
                {
                    GameState.spriteBatch.Draw(GameState.hnum[i], new Vector2((float)(i * 100 + 80), 535), new Color(Color.White, 0.6f));
                }
                GameState.spriteBatch.End();

                GameState.countsquaremeter++;
                // Countsquare runs only on every fourth Draw call.
                if ((GameState.countsquaremeter % 4) == 0) GameState.Countsquare();
                GameState.Drawnum(GameState.squarenum[0], 23, 90, 577, 0, 0);
                GameState.Drawnum(GameState.squarenum[1], 23, 190, 577, 0, 0);
                GameState.Drawnum(GameState.squarenum[2], 23, 290, 577, 0, 0);
                GameState.Drawnum(GameState.squarenum[3], 23, 390, 577, 0, 0);
                // The shown score eases toward the real one by 11 plus an eleventh of the gap: a
                // gap of 1100 adds 111. A gap of 5 adds 11 and overshoots by 6, and the else
                // branch snaps it back to scoremeter on the next frame.
                if (GameState.scoremeterreal < GameState.scoremeter)
                {
                    GameState.scoremeterreal += 11 + (GameState.scoremeter - GameState.scoremeterreal) / 11;
                }
                else GameState.scoremeterreal = GameState.scoremeter;
                GameState.Drawnum(GameState.scoremeterreal, 31, 230, 627, 1, 7);

                GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                GameState.spriteBatch.Draw(GameState.gscore, new Vector2(70, 627), new Color(Color.White, 1F));
                GameState.spriteBatch.End();

                bombt.Draw(bomb);

                GameState.jikiattackt.Drawjikiattack();

                for (i = 0; i < 4; i++)
                    GameState.tekibombt[i].Drawtekibomb();

                // One icon per remaining bomb, each 80 pixels further left: x 1100, 1020, 940 and
                // so on.
                for (i = 0; i < GameState.bombnum; i++)
                {
                    GameState.spriteBatch.Begin(SpriteBlendMode.Additive);
                    GameState.spriteBatch.Draw(GameState.gbombnum, new Vector2(1100 - (80 * i), 618), new Color(Color.White, 1f));
                    GameState.spriteBatch.End();
                }

                for (i = 0; i < 3; i++)
                {
                    GameState.combot[i].DrawCombo(i, cool);
                }

                GameState.DrawMoji();

                // The result screen is driven by endmeter: the black layer fades up to alpha
                // 180/255 by endmeter 90 and stays there.
                if (GameState.EndFlag == 1)
                {
                    if (GameState.endmeter <= 90)
                    {
                        GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                        GameState.Canvas.DrawImage(GameState.gblack, 0, 0, 1280, 720, SpriteBlendMode.AlphaBlend,
                            new Color(Color.White, (GameState.endmeter * 2) / 255f));
                        GameState.spriteBatch.End();
                    }
                    else
                    {
                        GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                        GameState.Canvas.DrawImage(GameState.gblack, 0, 0, 1280, 720, SpriteBlendMode.AlphaBlend,
                            new Color(Color.White, (180) / 255f));
                        GameState.spriteBatch.End();
                    }

                    float num1;
                    // Slide-in offset −((endmeter − 110) / 2)²: endmeter 90 gives −100 and
                    // endmeter 110 gives 0, so the score row arrives from the left. Each later row
                    // uses the same curve with a later end point, which staggers the entries.
                    if (GameState.endmeter < 110) { num1 = -(float)Math.Pow(((GameState.endmeter - 110) / 2f), 2); }
                    else { num1 = 0; }
                    GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    GameState.spriteBatch.Draw(GameState.gscore, new Vector2(340 + (num1), 50), new Color(Color.White, 1f));
                    GameState.spriteBatch.End();
                    GameState.Drawnum(GameState.scoremeter, 31, 500 + num1, 50, 1, 7);

                    float num2;
                    if (GameState.endmeter < 130) { num2 = -(float)Math.Pow(((GameState.endmeter - 130) / 2f), 2); }
                    else { num2 = 0; }
                    GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    GameState.spriteBatch.Draw(GameState.gbonus[0], new Vector2(65 + (num2) + 20, 150),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.gbonus[3], new Vector2(325 + (num2) + 20, 146),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.End();
                    GameState.Drawnum(GameState.combobonus, 31, 500 + num2, 150, 1, 7);

                    float num3;
                    if (GameState.endmeter < 150) { num3 = -(float)Math.Pow(((GameState.endmeter - 150) / 2f), 2); }
                    else { num3 = 0; }

                    float num4;
                    // These offsets are positive, so the four square rows come in from the right.
                    if (GameState.endmeter < 160) { num4 = (float)Math.Pow(((GameState.endmeter - 160) / 2f), 2); }
                    else { num4 = 0; }

                    float num5;
                    if (GameState.endmeter < 170) { num5 = (float)Math.Pow(((GameState.endmeter - 170) / 2f), 2); }
                    else { num5 = 0; }

                    float num6;
                    if (GameState.endmeter < 180) { num6 = (float)Math.Pow(((GameState.endmeter - 180) / 2f), 2); }
                    else { num6 = 0; }

                    float num7;
                    if (GameState.endmeter < 190) { num7 = (float)Math.Pow(((GameState.endmeter - 190) / 2f), 2); }
                    else { num7 = 0; }

                    GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    GameState.spriteBatch.Draw(GameState.gbonus[1], new Vector2(35 + (num3) + 20, 340),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.gbonus[3], new Vector2(190 + (num3) + 20, 336),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.End();

                    GameState.spriteBatch.Begin(SpriteBlendMode.Additive);
                    GameState.spriteBatch.Draw(GameState.hnum[0], new Vector2(380 + (num4), 270),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.hnum[1], new Vector2(790 + (num5), 270),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.hnum[2], new Vector2(380 + (num6), 410),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.hnum[3], new Vector2(790 + (num7), 410),
                        new Color(Color.White, 1f));

                    GameState.spriteBatch.Draw(GameState.gkigou[2], new Vector2(540 + (num4), 244),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.gkigou[5], new Vector2(520 + (num4), 292),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.gkigou[2], new Vector2(950 + (num5), 244),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.gkigou[5], new Vector2(930 + (num5), 292),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.gkigou[2], new Vector2(540 + (num6), 384),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.gkigou[5], new Vector2(520 + (num6), 432),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.gkigou[2], new Vector2(950 + (num7), 384),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.gkigou[5], new Vector2(930 + (num7), 432),
                        new Color(Color.White, 1f));

                    GameState.spriteBatch.End();
                    // Each row shows its per-square bonus, the square count and their product, at
                    // 500, 1000, 1500 and 2000 per square.
                    GameState.Drawnum(500, 22, 470 + num4, 246, 0, 0);
                    GameState.Drawnum(GameState.squarenum[0], 22, 620 + num4, 246, 0, 0);
                    GameState.Drawnum(500 * GameState.squarenum[0], 22, 640 + num4, 294, 0, 0);
                    GameState.Drawnum(1000, 22, 880 + num5, 246, 0, 0);
                    GameState.Drawnum(GameState.squarenum[1], 22, 1030 + num5, 246, 0, 0);
                    GameState.Drawnum(1000 * GameState.squarenum[1], 22, 1050 + num5, 294, 0, 0);
                    GameState.Drawnum(1500, 22, 470 + num6, 386, 0, 0);
                    GameState.Drawnum(GameState.squarenum[2], 22, 620 + num6, 386, 0, 0);
                    GameState.Drawnum(1500 * GameState.squarenum[2], 22, 640 + num6, 434, 0, 0);
                    GameState.Drawnum(2000, 22, 880 + num7, 386, 0, 0);
                    GameState.Drawnum(GameState.squarenum[3], 22, 1030 + num7, 386, 0, 0);
                    GameState.Drawnum(2000 * GameState.squarenum[3], 22, 1050 + num7, 434, 0, 0);

                    float num8;
                    if (GameState.endmeter < 210) { num8 = -(float)Math.Pow(((GameState.endmeter - 210) / 2f), 2); }
                    else { num8 = 0; }
                    GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    GameState.spriteBatch.Draw(GameState.gbonus[2], new Vector2(180 + (num8), 567),
                        new Color(Color.White, 1f));
                    GameState.spriteBatch.Draw(GameState.gscore, new Vector2(340 + (num8), 570), new Color(Color.White, 1f));
                    GameState.spriteBatch.End();

                    // Total = score + square bonuses + combo bonus. With squarenum 4, 2, 1, 0,
                    // score 50000 and combobonus 22135: 2000 + 2000 + 1500 + 0 = 5500, total
                    // 77635.
                    GameState.scoremeterall = GameState.scoremeter + 500 * GameState.squarenum[0]
                        + 1000 * GameState.squarenum[1] + 1500 * GameState.squarenum[2] + 2000 * GameState.squarenum[3] + GameState.combobonus;
                    GameState.Drawnum(GameState.scoremeterall, 31, 500 + num8, 570, 1, 7);

                    float num9;
                    if (GameState.endmeter < 230) { num9 = -(float)Math.Pow(((GameState.endmeter - 230) / 2f), 2); }
                    else { num9 = 0; }
                    // While the total beats the saved record for the selected title entry, the
                    // banner alternates between the first two highscore frames every 3 frames.
                    if (GameState.scoremeterall > GameState.STAGERECORD[GameState.titlepage, GameState.titlepointer])
                    {
                        GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                        GameState.spriteBatch.Draw(GameState.ghighscore[(GameState.endmeter / 3) % 2],
                            new Vector2(393 + (num9), 620), new Color(Color.White, 1f));
                        GameState.spriteBatch.End();
                    }

                    float num10;
                    if (GameState.endmeter < 250) { num10 = (float)Math.Pow(((GameState.endmeter - 250) / 2f), 2); }
                    else { num10 = 0; }

                    // Rank 0 is best and needs at least BORDER[..., 2]; rank 3 means the total is
                    // below BORDER[..., 0].
                    if (GameState.BORDER[GameState.stagemeter, GameState.mapmeter, 2] <= GameState.scoremeterall) GameState.hannteimeter = 0;
                    else if (GameState.BORDER[GameState.stagemeter, GameState.mapmeter, 1] <= GameState.scoremeterall) GameState.hannteimeter = 1;
                    else if (GameState.BORDER[GameState.stagemeter, GameState.mapmeter, 0] <= GameState.scoremeterall) GameState.hannteimeter = 2;
                    else GameState.hannteimeter = 3;

                    GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    GameState.spriteBatch.Draw(GameState.ghanntei[GameState.hannteimeter]
                        , new Vector2(830 + (num10), 456), new Color(Color.White, 1f));
                    GameState.spriteBatch.End();

                    // From endmeter 300 on, a fresh A press, pressed now but not in the previous
                    // pad state, confirms the result.
                    if (GameState.endmeter >= 300)
                    {
                        GamePadButtons buttons = GameState.CurrentPad.Buttons;
                        if (buttons.A == ButtonState.Pressed)
                        {
                            if (GameState.gpback.Buttons.A != ButtonState.Pressed)
                            {
                                // Ranks are stored as 4 − hannteimeter, so a higher stored value
                                // is better, and the stored value is only ever raised.
                                if (4 - GameState.hannteimeter > GameState.STAGEHANNTEI[GameState.titlepage, GameState.titlepointer])
                                {
                                    GameState.STAGEHANNTEI[GameState.titlepage, GameState.titlepointer] = 4 - GameState.hannteimeter;
                                }
                                // SaveAll writes both files, and here it is called only when the
                                // score record is beaten.
                                if (GameState.scoremeterall > GameState.STAGERECORD[GameState.titlepage, GameState.titlepointer])
                                {
                                    GameState.STAGERECORD[GameState.titlepage, GameState.titlepointer] = GameState.scoremeterall;
                                    SaveAll();
                                }
                                GameState.EndStageFlag = 1;
                            }
                        }
                    }
                }
                // Overlay alpha is (64 − stagetitlefade) / 64: 16 gives 0.75, and at 64 nothing is
                // drawn.
                if (GameState.stagetitlefade < 64)
                {
                    GameState.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    GameState.Canvas.DrawImage(GameState.gblack, 0, 0, 1280, 720, SpriteBlendMode.AlphaBlend,
                        new Color(Color.White, (64 - GameState.stagetitlefade) / 64f));
                    GameState.spriteBatch.End();
                }
            }
            base.Draw(gameTime);//←これが一番下でないと遅延がえらいことになる
        }

        /// <summary>
        /// Returns 0 up to num − 1 from the shared Random; Random.Next returns 0 when num is 0 and
        /// throws for a negative num.
        /// </summary>
        private int Rand(int num)
        {
            return random.Next(num);
        }

        /// <summary>
        /// Called by Draw when the fade-in reaches 63: starts the stage's track, clears the notes
        /// and restarts the clock.
        /// </summary>
        public void MusicStart(GameTime gameTime)
        {
            // stagemeter 0 to 5 selects tek00 to tek05; any other value starts no track, but the
            // resets below still run.
            if (GameState.stagemeter == 0)
            {
                player.PlayBGM("tek00");
                player.SetVolume(GameState.volume);
            }
            if (GameState.stagemeter == 1)
            {
                player.PlayBGM("tek01");
                player.SetVolume(GameState.volume);
            }
            if (GameState.stagemeter == 2)
            {
                player.PlayBGM("tek02");
                player.SetVolume(GameState.volume);
            }
            if (GameState.stagemeter == 3)
            {
                player.PlayBGM("tek03");
                player.SetVolume(GameState.volume);
            }
            if (GameState.stagemeter == 4)
            {
                player.PlayBGM("tek04");
                player.SetVolume(GameState.volume);
            }
            if (GameState.stagemeter == 5)
            {
                player.PlayBGM("tek05");
                player.SetVolume(GameState.volume);
            }
            // All 32 note slots are switched off so nothing from an earlier run is left in the
            // ring.
            for (i = 0; i < 32; i++)
            {
                objet[i].SetOnFlag(0);
            }
            // Update subtracts SetTime, so this moment becomes time zero.
            GameState.SetTime = (int)(gameTime.TotalRealTime.TotalMilliseconds);
            GameState.notestime = 0;
            objetnum = 0;
            // Preset to half a step plus 17 ms, for example 62 + 17 = 79 at 125 ms steps. The next
            // Update copies it to TotalRealTimeBack, and the fresh time (say 16) has a remainder
            // below half while 79 is above half, so step 0 fires at once.
            GameState.TotalRealTime = (int)((60000f) / ((float)GameState.Bpm * 4f)) / 2 + 17;
        }
    }
}
