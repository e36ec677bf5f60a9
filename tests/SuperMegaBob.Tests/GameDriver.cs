using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Super_Mega_Bob;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SuperMegaBob.Tests
{
    /// <summary>
    /// Builds the game as Program does, with its files in a fresh application-data folder, and
    /// plays it frame by frame: keys go in through MonoGame's own keyboard list, the pointer
    /// through Mouse.SetPosition, and private state is read and set by reflection.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        // Each new game's platform hands the keyboard a new list of held keys.
        static List<Keys> KeyboardKeys => (List<Keys>)typeof(Keyboard).GetField("_keys", Any).GetValue(null);

        public readonly Game1 Game;
        public readonly string DataFolder;

        public GameDriver(string dataFolder = null)
        {
            DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "smb-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataFolder);
            Game = new Game1();
            Frame();
        }

        public T Get<T>(string name) => (T)Field(name).GetValue(Game);
        public void Set(string name, object value) => Field(name).SetValue(Game, value);
        public object Call(string name, params object[] args) => typeof(Game1).GetMethod(name, Any).Invoke(Game, args);

        static FieldInfo Field(string name) => typeof(Game1).GetField(name, Any) ?? throw new MissingFieldException(name);

        /// <summary>Runs one frame with exactly these keys held.</summary>
        public void Frame(params Keys[] keys)
        {
            KeyboardKeys.Clear();
            KeyboardKeys.AddRange(keys);
            Game.RunOneFrame();
        }

        /// <summary>Holds the keys for one frame, then lets go for one.</summary>
        public void Press(params Keys[] keys)
        {
            Frame(keys);
            Frame();
        }

        public void Frames(int count, params Keys[] keys)
        {
            for (int i = 0; i < count; i++)
                Frame(keys);
        }

        public bool FramesUntil(Func<bool> done, int most, params Keys[] keys)
        {
            for (int i = 0; i < most && !done(); i++)
                Frame(keys);
            return done();
        }

        public void PointAt(int x, int y)
        {
            Mouse.SetPosition(x, y);
            Frame();
        }

        /// <summary>Points at a spot and clicks it with Enter, which the game takes as a click.</summary>
        public void Click(int x, int y)
        {
            PointAt(x, y);
            Press(Keys.Enter);
        }

        public void Dispose()
        {
            KeyboardKeys.Clear();
            Game.Dispose();
        }
    }
}
