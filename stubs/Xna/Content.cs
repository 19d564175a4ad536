// Stand-in for XNA Game Studio 3.1 (Microsoft.Xna.Framework.Content): loads assets from the program's folder.
// Own code, written from the callers in this repository. An asset is the file of that name with any
// extension; a texture takes its size from its PNG header and is blank, a model is a blank model.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message) : base(message) { }
    }

    public class ContentManager : IDisposable
    {
        readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        public ContentManager(IServiceProvider serviceProvider) { RootDirectory = ""; }
        public string RootDirectory { get; set; }

        /// <summary>Opens a file named relative to the program's folder; FileNotFoundException when it is missing.</summary>
        internal static byte[] OpenFile(string name) { return File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, name)); }

        public T Load<T>(string assetName)
        {
            object asset;
            if (loaded.TryGetValue(assetName, out asset)) return (T)asset;
            string folder = Path.Combine(AppContext.BaseDirectory, RootDirectory);
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, assetName + ".*") : new string[0];
            if (files.Length == 0) throw new ContentLoadException("File not found: " + Path.Combine(RootDirectory, assetName));
            if (typeof(T) == typeof(Texture2D))
            {
                byte[] png = OpenFile(files[0]);
                if (png.Length < 24 || png[1] != 'P' || png[2] != 'N' || png[3] != 'G')
                    throw new ContentLoadException(assetName + " is not a PNG image.");
                asset = new Texture2D(BigEndian(png, 16), BigEndian(png, 20));
            }
            else if (typeof(T) == typeof(Model)) asset = new Model();
            else throw new ContentLoadException("Cannot load " + assetName + " as " + typeof(T).Name + ".");
            loaded.Add(assetName, asset);
            return (T)asset;
        }

        static int BigEndian(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }

        public void Unload()
        {
            foreach (object asset in loaded.Values)
            {
                IDisposable disposable = asset as IDisposable;
                if (disposable != null) disposable.Dispose();
            }
            loaded.Clear();
        }

        public void Dispose() { Unload(); }
    }
}
