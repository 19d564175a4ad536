using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// 描画用クラス: loads and cuts textures, and draws a texture stretched over a rectangle in its own
/// sprite batch, so it may be called inside or outside GameState.spriteBatch's Begin and End.
/// </summary>
public class Graphics
{
    Game game;
    SpriteBatch sprite;
    Color color;

    public Graphics(Game game)
    {
        this.game = game;
    }

    // Makes the sprite batch again on the game's graphics device.
    public void LoadContent()
    {
        sprite = new SpriteBatch(game.GraphicsDevice);
    }

    public Texture2D LoadImage(string name)
    {
        return game.Content.Load<Texture2D>(name);
    }

    // A new texture holding the given rectangle of the image.
    public Texture2D CreateImage(Texture2D image, int x, int y, int width, int height)
    {
        Color[] data = new Color[width * height];
        image.GetData(0, new Rectangle(x, y, width, height), data, 0, data.Length);
        Texture2D texture = new Texture2D(game.GraphicsDevice, width, height, 1, TextureUsage.None, SurfaceFormat.Color);
        texture.SetData(data);
        return texture;
    }

    public void DrawImage(Texture2D image, float x, float y, float width, float height, SpriteBlendMode mode, Color color)
    {
        sprite.Begin(mode);
        sprite.Draw(image, new Rectangle((int)x, (int)y, (int)width, (int)height), color);
        sprite.End();
    }

    // The colour that Clear fills the screen with.
    public void SetColor(int r, int g, int b)
    {
        color = new Color((byte)r, (byte)g, (byte)b);
    }

    public void Clear()
    {
        game.GraphicsDevice.Clear(color);
    }
}
