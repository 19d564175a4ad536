// Stand-in for XNA Game Studio 3.1 (Microsoft.Xna.Framework.Storage): one storage device on this machine's disk.
// Own code, written from the callers in this repository. A container is the folder <root>/<name>, where the
// root is the setting XNA_STORAGE_ROOT (an environment variable), by default SavedGames/<program> under the
// user's local application data.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        internal StorageDevice() { }
        public bool IsConnected { get { return true; } }

        public StorageContainer OpenContainer(string titleName)
        {
            string root = Environment.GetEnvironmentVariable("XNA_STORAGE_ROOT");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SavedGames", AppDomain.CurrentDomain.FriendlyName);
            return new StorageContainer(Directory.CreateDirectory(Path.Combine(root, titleName)).FullName);
        }
    }

    public class StorageContainer : IDisposable
    {
        internal StorageContainer(string path) { Path = path; }
        public string Path { get; private set; }
        public void Dispose() { }
    }
}
