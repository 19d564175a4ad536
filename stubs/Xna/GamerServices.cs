// Stand-in for XNA Game Studio 3.1 (Microsoft.Xna.Framework.GamerServices): the Guide, answering at once.
// Own code, written from the callers in this repository. The game is not bought: IsTrialMode answers true
// unless a test's own call sets SimulateTrialMode false. Message boxes are written to the console.
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon { None, Error, Warning, Alert }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class Guide
    {
        static Guide() { SimulateTrialMode = true; }

        public static bool SimulateTrialMode { get; set; }
        public static bool IsTrialMode { get { return SimulateTrialMode; } }
        public static bool IsVisible { get; set; }

        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            return Complete(new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return (StorageDevice)((Completed)result).Result;
        }

        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons,
            int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine("[message] " + title + ": " + text);
            return Complete(null, callback, state);
        }

        static IAsyncResult Complete(object result, AsyncCallback callback, object state)
        {
            Completed completed = new Completed { Result = result, AsyncState = state };
            if (callback != null) callback(completed);
            return completed;
        }

        class Completed : IAsyncResult
        {
            public object Result;
            public object AsyncState { get; set; }
            public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }
}
