using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.Graphics;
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

        // Taken before any game is made, so that no device has bound or disposed it.
        static readonly BlendState FirstBlendBlack = Copy(Game1.BlendBlack);

        static BlendState Copy(BlendState blend) => new BlendState
        {
            ColorBlendFunction = blend.ColorBlendFunction, ColorDestinationBlend = blend.ColorDestinationBlend,
            ColorSourceBlend = blend.ColorSourceBlend, AlphaBlendFunction = blend.AlphaBlendFunction,
            AlphaDestinationBlend = blend.AlphaDestinationBlend, AlphaSourceBlend = blend.AlphaSourceBlend
        };

        public readonly Game1 Game;
        public readonly string DataFolder;

        public GameDriver(string dataFolder = null)
        {
            DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "smb-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataFolder);
            // Each game here stands for a new run of the program, so Game1's static state starts
            // over as it does in a new process; BlendBlack is bound to the first device it meets.
            Game1.BlendBlack = Copy(FirstBlendBlack);
            Field("GamePaused").SetValue(null, false);
            Field("MissionClear").SetValue(null, false);
            Field("SavedData").SetValue(null, Activator.CreateInstance(Field("SavedData").FieldType));
            Game = new Game1();
            Frame();
        }

        public T Get<T>(string name) => (T)Field(name).GetValue(Game);
        public void Set(string name, object value) => Field(name).SetValue(Game, value);
        public object Call(string name, params object[] args) => typeof(Game1).GetMethod(name, Any).Invoke(Game, args);

        static FieldInfo Field(string name) => typeof(Game1).GetField(name, Any) ?? throw new MissingFieldException(name);

        /// <summary>
        /// Frames are drawn only while this is set: drawing is slow under Xvfb, and only a few
        /// jobs act in their draw methods (mission select, the mission-clear payout).
        /// </summary>
        public bool Drawing;

        /// <summary>Runs one frame with exactly these keys held.</summary>
        public void Frame(params Keys[] keys)
        {
            KeyboardKeys.Clear();
            KeyboardKeys.AddRange(keys);
            if (!Drawing)
                Game.SuppressDraw();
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

        public static object Of(object target, string name) => target.GetType().GetField(name, Any).GetValue(target);
        public static void SetOf(object target, string name, object value) => target.GetType().GetField(name, Any).SetValue(target, value);

        public object Bob => Get<object>("Bob");
        public int BobsTile => (int)Call("BobsTile");

        /// <summary>Puts Bob on a tile of the 31-column map.</summary>
        public void PlaceBob(int row, int column)
        {
            SetOf(Bob, "X", column * 32f);
            SetOf(Bob, "Y", row * 32f);
            Frame();
        }

        public T Item<T>(string array, int index) => (T)Get<Array>(array).GetValue(index);

        /// <summary>Title, Play, the first slot, and the story skipped with Enter held.</summary>
        public void StartNewGame()
        {
            Set("GameMode", (byte)1);
            Click(300, 340);
            Click(200, 300);
            FramesUntil(() => Get<byte>("GameMode") == 3, 300, Keys.Enter);
            Frame();
        }

        /// <summary>A new game at home with the tutorial behind it.</summary>
        public void StartPlaying()
        {
            StartNewGame();
            Set("TutorialStep", (byte)5);
            Set("TutorialShow", false);
            Set("GamePaused", false);
            Frames(25);
        }

        /// <summary>Unlocks a mission of the current zone and picks it at the hub's portal.</summary>
        public void StartMission(byte[] locks, int mission)
        {
            locks[mission] = 1;
            PlaceBob(4, 15);
            Press(Keys.E);
            Drawing = true;
            Click(164 + mission % 8 * 87 + 40, 192 + mission / 8 * 95 + 40);
            Drawing = false;
        }

        public void Dispose()
        {
            KeyboardKeys.Clear();
            Game.Dispose();
        }
    }
}
