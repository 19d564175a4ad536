using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// 3Dモデル表示用: a model placed in the world. The same class is the stage, a floor tile (its flag is
/// the chip value: 0 a hole, 1 bare floor, 2 to 5 the paint colours), the fighter and its arrow, and
/// an enemy slot.
/// </summary>
public class Figure
{
    const int STEP_FRAMES = 6;//1マス進むフレーム数
    const int MUTEKI_FRAMES = 90;//敵に当たった後の無敵フレーム数

    // Tile tints by chip value.
    static readonly Vector3[] ChipColors = { new Vector3(0, 0, 0), new Vector3(0.8f, 0.8f, 0.8f),
        new Vector3(1, 0.2f, 0.2f), new Vector3(0.2f, 1, 0.2f), new Vector3(0.2f, 0.4f, 1), new Vector3(1, 1, 0.2f) };

    Model model;
    public float PositionX, PositionY, PositionZ;
    public float RotateX, RotateY, RotateZ;
    public Vector3 Scale = new Vector3(1, 1, 1);
    public int mutekimeter;
    int OnFlag;

    // Enemy: spawn point, swing (chips, speed per beat in radians, phase of Y in degrees), hit box, score, drift.
    float spx, spy, ssx, ssy, scx, scy, SCType, colx, coly, vx, vy;
    int tekiscore;
    int settime;

    // Fighter: the step under way, its facing, and the next enemy explosion to start.
    int stepmeter;
    float stepx, stepy;
    float facing;
    int tekibombnum;

    public Figure(Model model)
    {
        this.model = model;
    }

    public void SetOnFlag(int sof)
    {
        OnFlag = sof;
    }

    public int GetOnFlag()
    {
        return OnFlag;
    }

    // mode 1 is a floor tile, tinted by its chip value.
    public void Draw(Camera camera, Graphics canvas, int mode, int value)
    {
        if (OnFlag == 0) return;
        Matrix world = Matrix.CreateScale(Scale) * Matrix.CreateRotationX(RotateX) * Matrix.CreateRotationY(RotateY)
            * Matrix.CreateRotationZ(RotateZ) * Matrix.CreateTranslation(new Vector3(PositionX, PositionY, PositionZ));
        foreach (ModelMesh mesh in model.Meshes)
        {
            foreach (BasicEffect effect in mesh.Effects)
            {
                effect.EnableDefaultLighting();
                effect.World = world;
                effect.View = camera.View;
                effect.Projection = camera.Projection;
                if (mode == 1) effect.DiffuseColor = ChipColors[value];
            }
            mesh.Draw();
        }
    }

    public void JikiReset()
    {
        stepmeter = 0;
        facing = 0;
        RotateZ = 0;
        PositionZ = 0;
    }

    //敵の設定
    public void Setteki(Model smodel, float spx, float spy, float spz, float ssx, float ssy, float scx, float scy, float SCType, Vector3 sscale, float srotatex, float srotatey, float srotatez, float scolx, float scoly, int stekiscore, float svx, float svy)
    {
        model = smodel;
        this.spx = spx; this.spy = spy; PositionZ = spz;
        this.ssx = ssx; this.ssy = ssy; this.scx = scx; this.scy = scy; this.SCType = SCType;
        Scale = sscale; RotateX = srotatex; RotateY = srotatey; RotateZ = srotatez;
        colx = scolx; coly = scoly; tekiscore = stekiscore; vx = svx; vy = svy;
        settime = GameState.TotalRealTime;
        OnFlag = 1;
        Moveteki();
    }

    //敵の移動
    public void Moveteki()
    {
        if (OnFlag == 0) return;
        float beats = GameState.TotalRealTime * GameState.Bpm / 60000f;
        float drift = (GameState.TotalRealTime - settime) / 16f;
        PositionX = spx + vx * drift + ssx * GameState.CHIP_SIZE * (float)Math.Sin(beats * scx);
        PositionY = spy + vy * drift + ssy * GameState.CHIP_SIZE * (float)Math.Sin(beats * scy + MathHelper.ToRadians(SCType));
        if (PositionX < -4 * GameState.CHIP_SIZE || PositionX > (GameState.MAPCHIPX + 4) * GameState.CHIP_SIZE
            || PositionY < -4 * GameState.CHIP_SIZE || PositionY > (GameState.MAPCHIPY + 4) * GameState.CHIP_SIZE)
        {
            OnFlag = 0;
        }
    }

    bool Holds(Figure teki, float x, float y)
    {
        return teki.OnFlag == 1 && Math.Abs(teki.PositionX - x) <= teki.colx && Math.Abs(teki.PositionY - y) <= teki.coly;
    }

    static bool Pushed(ButtonState now, ButtonState back)
    {
        return now == ButtonState.Pressed && back != ButtonState.Pressed;
    }

    // Where the fighter stands on the screen.
    Vector3 Screen(Camera camera)
    {
        return GameState.game.GraphicsDevice.Viewport.Project(new Vector3(PositionX, PositionY, PositionZ),
            camera.Projection, camera.View, Matrix.Identity);
    }

    // The enemy goes off for its score, with an explosion where the fighter stands on the screen.
    void Destroy(Figure teki, Vector3 screen)
    {
        teki.OnFlag = 0;
        GameState.scoremeter += teki.tekiscore;
        GameState.tekibombt[tekibombnum % 4].Setbombteki(screen.X - 128, screen.Y - 128);
        tekibombnum++;
    }

    //自機の移動: judging a note by a push, stepping, painting, bombs and enemies
    public void Move(GamePadState pad, Mapchip maps, Camera camera, Figure yaji, Objects note, Objects cool, int cooltnum, Objects bombt, Player player)
    {
        GamePadState back = GameState.gpback;
        int dx = 0, dy = 0;
        if (Pushed(pad.DPad.Up, back.DPad.Up) || (pad.ThumbSticks.Left.Y > 0 && back.ThumbSticks.Left.Y == 0)) dy = 1;
        else if (Pushed(pad.DPad.Down, back.DPad.Down) || (pad.ThumbSticks.Left.Y < 0 && back.ThumbSticks.Left.Y == 0)) dy = -1;
        else if (Pushed(pad.DPad.Right, back.DPad.Right) || (pad.ThumbSticks.Left.X > 0 && back.ThumbSticks.Left.X == 0)) dx = 1;
        else if (Pushed(pad.DPad.Left, back.DPad.Left) || (pad.ThumbSticks.Left.X < 0 && back.ThumbSticks.Left.X == 0)) dx = -1;

        if ((dx != 0 || dy != 0) && GameState.Timing != 0 && note.GetHannteiFlag() == 0)
        {
            note.SetHannteiFlag(1);
            // Timing 1 is COOL, 2 GOOD, 3 and 4 BAD; the label is thrown up and falls.
            int grade = GameState.Timing == 1 ? 0 : GameState.Timing == 2 ? 1 : 2;
            cool.SetOnFlag(grade, GameState.HANNTEIX, 470, -5);
            if (grade < 2)
            {
                note.SetOnFlag(0);
                facing = (float)Math.Atan2(-dx, dy);
                if (stepmeter > 0)
                {
                    PositionX = stepx; PositionY = stepy; stepmeter = 0;
                }
                int i = maps.GetChip(PositionX) + dx, j = maps.GetChip(PositionY) + dy;
                stepx = PositionX; stepy = PositionY;
                if (maps.IsFloor(i, j))
                {
                    stepx = i * GameState.CHIP_SIZE; stepy = j * GameState.CHIP_SIZE;
                    stepmeter = STEP_FRAMES;
                    maps.Paint(i, j, note.Getgr() + 2);
                }
                GameState.ComboInc();
                GameState.jikiattackt.Setjikiattack(GameState.HANNTEIX, 515);
                foreach (Figure teki in GameState.teki)
                {
                    if (Holds(teki, stepx, stepy))
                    {
                        Destroy(teki, Screen(camera));
                        player.PlaySE("se_bomb");
                    }
                }
            }
            else
            {
                GameState.combometer = 0;
            }
        }

        //ボム
        if (Pushed(pad.Buttons.B, back.Buttons.B) && GameState.bombnum > 0)
        {
            GameState.bombnum--;
            Vector3 screen = Screen(camera);
            bombt.SetBombOnFlag(0, screen.X - 64, screen.Y - 64);
            player.PlaySE("se_bomb");
            foreach (Figure teki in GameState.teki)
            {
                if (teki.OnFlag == 1) Destroy(teki, screen);
            }
        }

        // The step under way moves a share of what is left each frame, with a hop.
        if (stepmeter > 0)
        {
            PositionX += (stepx - PositionX) / stepmeter;
            PositionY += (stepy - PositionY) / stepmeter;
            stepmeter--;
            PositionZ = 0.6f * (float)Math.Sin(Math.PI * stepmeter / STEP_FRAMES);
        }

        //敵との当たり判定: the combo breaks, then the fighter is untouchable for a while.
        if (mutekimeter > 0) mutekimeter--;
        else
        {
            foreach (Figure teki in GameState.teki)
            {
                if (Holds(teki, PositionX, PositionY))
                {
                    GameState.combometer = 0;
                    mutekimeter = MUTEKI_FRAMES;
                    player.PlaySE("se_damage");
                    break;
                }
            }
        }

        camera.PositionX = PositionX;
        camera.PositionY = PositionY - 17.0f;
        yaji.PositionX = PositionX;
        yaji.PositionY = PositionY;
        yaji.RotateZ = facing;
    }
}
