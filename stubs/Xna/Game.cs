// Stand-in for XNA Game Studio 3.1 (Microsoft.Xna.Framework): the game loop, its clock and its components.
// Own code, written from the callers in this repository; only what they call is here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    public enum PlayerIndex { One, Two, Three, Four }

    /// <summary>Real time of a frame, taken from the game's own clock.</summary>
    public class GameTime
    {
        internal GameTime(TimeSpan totalRealTime, TimeSpan elapsedRealTime)
        {
            TotalRealTime = totalRealTime;
            ElapsedRealTime = elapsedRealTime;
        }
        public TimeSpan TotalRealTime { get; private set; }
        public TimeSpan ElapsedRealTime { get; private set; }
    }

    public class GameWindow
    {
        public string Title { get; set; }
    }

    public interface IGameComponent
    {
        void Initialize();
    }

    public class GameComponent : IGameComponent
    {
        public GameComponent(Game game) { }
        public virtual void Initialize() { }
        public virtual void Update(GameTime gameTime) { }
    }

    public class GameComponentCollection : Collection<IGameComponent> { }

    public class GameServiceContainer : IServiceProvider
    {
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        public void AddService(Type type, object provider) { services.Add(type, provider); }
        public object GetService(Type type)
        {
            object provider;
            return services.TryGetValue(type, out provider) ? provider : null;
        }
    }

    /// <summary>Makes the graphics device when the game starts; a game without one cannot run.</summary>
    public class GraphicsDeviceManager
    {
        public GraphicsDeviceManager(Game game) { game.Services.AddService(typeof(GraphicsDeviceManager), this); }
        public GraphicsDevice GraphicsDevice { get; private set; }
        internal void CreateDevice() { GraphicsDevice = new GraphicsDevice(); }
    }

    /// <summary>
    /// Tick runs one frame on a clock that advances by TargetElapsedTime each frame, so runs are exact;
    /// Run paces those frames in real time, with the console keys as pad One, until Exit.
    /// </summary>
    public class Game : IDisposable
    {
        TimeSpan clock;
        bool started, exitRequested, exited;

        public Game()
        {
            Components = new GameComponentCollection();
            Services = new GameServiceContainer();
            Window = new GameWindow();
            Content = new ContentManager(Services);
            IsFixedTimeStep = true;
            TargetElapsedTime = TimeSpan.FromTicks(166667);
        }

        public GameComponentCollection Components { get; private set; }
        public GameServiceContainer Services { get; private set; }
        public ContentManager Content { get; set; }
        public GameWindow Window { get; private set; }
        /// <summary>
        /// IsFixedTimeStep is stored but never read, so Tick and Run always use fixed steps even
        /// when it is false, unlike XNA, which then runs variable-length frames.
        /// </summary>
        public bool IsFixedTimeStep { get; set; }
        public TimeSpan TargetElapsedTime { get; set; }
        public event EventHandler Exiting;

        public GraphicsDevice GraphicsDevice
        {
            get
            {
                GraphicsDeviceManager manager = Services.GetService(typeof(GraphicsDeviceManager)) as GraphicsDeviceManager;
                return manager == null ? null : manager.GraphicsDevice;
            }
        }

        protected virtual void Initialize()
        {
            foreach (IGameComponent component in Components) component.Initialize();
            LoadContent();
        }
        protected virtual void LoadContent() { }
        protected virtual void UnloadContent() { }
        protected virtual void Update(GameTime gameTime)
        {
            foreach (IGameComponent component in Components)
            {
                GameComponent updateable = component as GameComponent;
                if (updateable != null) updateable.Update(gameTime);
            }
        }
        protected virtual void Draw(GameTime gameTime) { }

        public void Exit() { exitRequested = true; }

        public void Tick()
        {
            if (exited) return;
            if (!started)
            {
                GraphicsDeviceManager manager = Services.GetService(typeof(GraphicsDeviceManager)) as GraphicsDeviceManager;
                if (manager == null) throw new InvalidOperationException("No Graphics Device Service");
                manager.CreateDevice();
                started = true;
                Initialize();
            }
            // The stub's clock moves forward by exactly TargetElapsedTime each frame, even when a
            // frame runs late, so TotalRealTime and ElapsedRealTime come from frame counting. XNA
            // measures both from the wall clock. At the default 166667 ticks, frame 60 reports
            // about 1.0 s however long it really took.
            clock += TargetElapsedTime;
            GameTime gameTime = new GameTime(clock, TargetElapsedTime);
            Update(gameTime);
            if (!exitRequested) Draw(gameTime);
            if (exitRequested)
            {
                exited = true;
                UnloadContent();
                if (Exiting != null) Exiting(this, EventArgs.Empty);
            }
        }

        public void Run()
        {
            Stopwatch watch = Stopwatch.StartNew();
            TimeSpan start = clock;
            while (!exited)
            {
                GamePad.ReadConsole();
                Tick();
                TimeSpan wait = clock - start - watch.Elapsed;
                if (wait > TimeSpan.Zero) Thread.Sleep(wait);
            }
        }

        public void Dispose() { Content.Unload(); }
    }
}
