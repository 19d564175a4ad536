// Stand-in for XNA Game Studio 3.1 (Microsoft.Xna.Framework.Graphics): a renderer that rasterises nothing.
// Own code, written from the callers in this repository. Textures keep their pixels in memory, sprite
// batches keep XNA's checks, and the device lists the sprites drawn since its last Clear.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Numerics = System.Numerics;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum SpriteBlendMode { None, AlphaBlend, Additive }
    public enum TextureUsage { None }
    public enum SurfaceFormat { Color }

    public struct Color
    {
        public byte R, G, B, A;
        public Color(byte r, byte g, byte b) { R = r; G = g; B = b; A = 255; }
        public Color(Color rgb, byte a) { this = rgb; A = a; }
        public Color(Color rgb, float a) { this = rgb; A = (byte)Math.Round(Math.Clamp(a, 0f, 1f) * 255); }
        public static Color White { get { return new Color(255, 255, 255); } }
        public static Color Gray { get { return new Color(128, 128, 128); } }
    }

    /// <summary>One sprite as a batch drew it: which texture, where, and in which colour.</summary>
    public struct DrawnSprite
    {
        public Texture2D Texture;
        public Rectangle Destination;
        public Color Color;
    }

    public struct Viewport
    {
        public int Width, Height;
        public Vector3 Project(Vector3 source, Matrix projection, Matrix view, Matrix world)
        {
            Numerics.Vector4 clip = Numerics.Vector4.Transform(new Numerics.Vector4(source.ToNumerics(), 1), world.Value * view.Value * projection.Value);
            return new Vector3((clip.X / clip.W + 1) / 2 * Width, (1 - clip.Y / clip.W) / 2 * Height, clip.Z / clip.W);
        }
    }

    /// <summary>The Xbox 360 back buffer, 1280×720.</summary>
    public class GraphicsDevice
    {
        internal GraphicsDevice()
        {
            Viewport = new Viewport { Width = 1280, Height = 720 };
            DrawnSprites = new List<DrawnSprite>();
        }
        public Viewport Viewport { get; private set; }
        public List<DrawnSprite> DrawnSprites { get; private set; }
        /// <summary>
        /// The colour is ignored, and nothing is filled: Clear only empties the DrawnSprites list,
        /// while XNA fills the render target with the colour.
        /// </summary>
        public void Clear(Color color) { DrawnSprites.Clear(); }
    }

    public class Texture2D : IDisposable
    {
        Color[] pixels;

        public Texture2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, TextureUsage usage, SurfaceFormat format)
            : this(width, height) { }
        internal Texture2D(int width, int height)
        {
            Width = Math.Max(width, 1);
            Height = Math.Max(height, 1);
            pixels = new Color[Width * Height];
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public bool IsDisposed { get; private set; }

        public void GetData<T>(int level, Rectangle? rect, T[] data, int startIndex, int elementCount) where T : struct
        {
            Rectangle area = rect ?? new Rectangle(0, 0, Width, Height);
            Color[] target = Check(level, area, data, startIndex, elementCount);
            for (int row = 0; row < area.Height; row++)
                Array.Copy(pixels, (area.Y + row) * Width + area.X, target, startIndex + row * area.Width, area.Width);
        }

        public void SetData<T>(T[] data) where T : struct
        {
            Color[] source = Check(0, new Rectangle(0, 0, Width, Height), data, 0, data == null ? 0 : data.Length);
            Array.Copy(source, pixels, pixels.Length);
        }

        Color[] Check<T>(int level, Rectangle area, T[] data, int startIndex, int elementCount)
        {
            if (IsDisposed) throw new ObjectDisposedException("Texture2D");
            if (data == null) throw new ArgumentNullException("data");
            Color[] colors = data as Color[];
            if (colors == null) throw new ArgumentException("The type of the data does not match the surface format of this texture.");
            if (level != 0) throw new ArgumentOutOfRangeException("level");
            if (area.X < 0 || area.Y < 0 || area.Width <= 0 || area.Height <= 0 || area.X + area.Width > Width || area.Y + area.Height > Height)
                throw new ArgumentException("The rectangle must lie inside the texture.");
            if (startIndex < 0 || elementCount != area.Width * area.Height || startIndex + elementCount > data.Length)
                throw new ArgumentException("The size of the data passed in is too large or too small for this resource.");
            return colors;
        }

        public void Dispose()
        {
            IsDisposed = true;
            pixels = null;
        }
    }

    public class SpriteFont { }

    public class SpriteBatch : IDisposable
    {
        bool begun;

        public SpriteBatch(GraphicsDevice graphicsDevice) { GraphicsDevice = graphicsDevice; }
        public GraphicsDevice GraphicsDevice { get; private set; }

        /// <summary>
        /// The blend mode is only accepted, never applied. Each DrawnSprite records the same
        /// texture, rectangle and colour whatever mode was passed, while XNA blends by the mode.
        /// </summary>
        public void Begin(SpriteBlendMode blendMode)
        {
            if (begun) throw new InvalidOperationException("End must be called before Begin can be called again.");
            begun = true;
        }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            Draw(texture, new Rectangle((int)position.X, (int)position.Y, texture == null ? 0 : texture.Width, texture == null ? 0 : texture.Height), color);
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            CheckBegun("Draw");
            if (texture == null) throw new ArgumentNullException("texture");
            if (texture.IsDisposed) throw new ObjectDisposedException("Texture2D");
            GraphicsDevice.DrawnSprites.Add(new DrawnSprite { Texture = texture, Destination = destinationRectangle, Color = color });
        }

        /// <summary>
        /// Nothing is drawn or recorded in DrawnSprites: this stub only checks Begin and the font,
        /// while XNA renders the text.
        /// </summary>
        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            CheckBegun("DrawString");
            if (spriteFont == null) throw new ArgumentNullException("spriteFont");
        }

        public void End()
        {
            CheckBegun("End");
            begun = false;
        }

        void CheckBegun(string call)
        {
            if (!begun) throw new InvalidOperationException("Begin must be called successfully before " + call + " can be called.");
        }

        public void Dispose() { }
    }

    /// <summary>A blank model: one mesh with one BasicEffect and nothing to draw.</summary>
    public class Model
    {
        internal Model() { Meshes = new ReadOnlyCollection<ModelMesh>(new[] { new ModelMesh() }); }
        public ReadOnlyCollection<ModelMesh> Meshes { get; private set; }
    }

    public class ModelMesh
    {
        internal ModelMesh() { Effects = new ReadOnlyCollection<Effect>(new Effect[] { new BasicEffect() }); }
        public ReadOnlyCollection<Effect> Effects { get; private set; }
        /// <summary>
        /// Drawing a mesh does nothing here, and the World, View, Projection and DiffuseColor set
        /// on its effect go unused.
        /// </summary>
        public void Draw() { }
    }

    public class Effect { }

    public class BasicEffect : Effect
    {
        internal BasicEffect() { DiffuseColor = new Vector3(1, 1, 1); }
        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
        public Vector3 DiffuseColor { get; set; }
        public bool LightingEnabled { get; private set; }
        public void EnableDefaultLighting() { LightingEnabled = true; }
    }
}
