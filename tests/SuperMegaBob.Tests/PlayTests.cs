/*
 * Checks play systems, mostly inside the first start-zone mission and otherwise at home: shooting
 * enemies, bombs on cracked walls, the slow-time meter, pickups, enemy lasers, upgrades unlocked
 * by kills, the day cycle and rain, autosave and achievements. InFirstMission hands back a driver
 * already in mission 0 that the caller disposes. FirstActive returns the first entry of a named
 * pool whose Active is true, or null.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace SuperMegaBob.Tests
{
    public class PlayTests
    {
        /// <summary>
        /// Starts mission 0 and dismisses its challenge banner. Bob gets 10000 life so damage does
        /// not end the mission during a test.
        /// </summary>
        static GameDriver InFirstMission()
        {
            var game = new GameDriver();
            game.StartPlaying();
            game.StartMission(game.Get<byte[]>("StartZoneMissionLocks"), 0);
            game.Press(Keys.Enter);
            GameDriver.SetOf(game.Bob, "Life", 10000);
            return game;
        }

        /// <summary>
        /// Array.Find gives null when no entry is active, which the rain test relies on.
        /// </summary>
        static object FirstActive(GameDriver game, string pool) =>
            Array.Find(game.Get<object[]>(pool), item => (bool)GameDriver.Of(item, "Active"));

        [Fact]
        public void BerriesShotAtAnEnemyHurtItAndEnemiesMoveOnTheirOwn()
        {
            using var game = InFirstMission();
            // Upgrade 0 is unlocked, equipped and applied through FigureUpgrades so Bob fires
            // berries.
            object berryBag = game.Item<object>("Upgrades", 0);
            GameDriver.SetOf(berryBag, "Unlocked", true);
            GameDriver.SetOf(berryBag, "Equipped", true);
            game.Call("FigureUpgrades", false);

            object enemy = FirstActive(game, "Enemies");
            // The position is stored so that, after 30 frames with no input, any change shows the
            // enemy moved by itself.
            float x = (float)GameDriver.Of(enemy, "X"), y = (float)GameDriver.Of(enemy, "Y");
            int life = (int)GameDriver.Of(enemy, "Life");
            game.Frames(30);
            Assert.True((float)GameDriver.Of(enemy, "X") != x || (float)GameDriver.Of(enemy, "Y") != y);

            // Bob keeps just right of the enemy, shooting left.
            Assert.True(game.FramesUntil(() =>
            {
                // Each frame Bob is put 40 pixels right of the enemy at its height while Left is
                // held for up to 300 frames. The test passes once the enemy loses life or goes
                // inactive.
                GameDriver.SetOf(game.Bob, "X", (float)GameDriver.Of(enemy, "X") + 40);
                GameDriver.SetOf(game.Bob, "Y", (float)GameDriver.Of(enemy, "Y"));
                return (int)GameDriver.Of(enemy, "Life") < life || !(bool)GameDriver.Of(enemy, "Active");
            }, 300, Keys.Left));
        }

        [Fact]
        public void ABombBreaksACrackedWall()
        {
            using var game = InFirstMission();
            var saved = game.Get<object>("SavedData");
            // The blast goes every way: from below right of the wall only its up-left shot
            // reaches the cracked tile, from its left the rightward ones do.
            foreach (var (row, column) in new[] { (12, 8), (11, 6) })
            {
                // Index 11 * 31 + 7 = 348, row 11 column 7. It is restored on each pass because
                // the first blast clears it.
                game.Get<byte[]>("TileData")[11 * 31 + 7] = 140;
                GameDriver.SetOf(saved, "Bombs", (byte)1);
                game.PlaceBob(row, column);
                // LeftShift spends the one bomb, so the count drops to 0 and an entry in the Bombs
                // pool becomes active.
                game.Press(Keys.LeftShift);
                Assert.Equal(0, (byte)GameDriver.Of(saved, "Bombs"));
                Assert.NotNull(FirstActive(game, "Bombs"));
                // Success is the tile becoming 0 within 300 frames.
                Assert.True(game.FramesUntil(() => game.Get<byte[]>("TileData")[11 * 31 + 7] == 0, 300));
            }
        }

        [Fact]
        public void SlowTimeRunsOnItsMeterAndStopsWhenItIsEmpty()
        {
            using var game = InFirstMission();
            // C turns slow time on. It must switch itself off within 400 frames as its meter runs
            // out.
            game.Press(Keys.C);
            Assert.True(game.Get<bool>("TimeSlow"));
            Assert.True(game.FramesUntil(() => !game.Get<bool>("TimeSlow"), 400));
            Assert.True(game.Get<int>("TimeSlower") <= 16);
        }

        [Fact]
        public void CoinsAndScrapsArePickedUp()
        {
            using var game = InFirstMission();
            var saved = game.Get<object>("SavedData");
            int coins = (int)GameDriver.Of(saved, "Coins");
            // Standing on tile (3, 5) must raise the coin count within 60 frames.
            game.PlaceBob(3, 5);
            Assert.True(game.FramesUntil(() => (int)GameDriver.Of(saved, "Coins") > coins, 60));

            byte scraps = game.Get<byte[]>("BobsInventory")[3];
            // A scrap is placed at (480, 480) and Bob moved to tile (15, 15). Inventory slot 3
            // must then grow within 60 frames.
            game.Call("PlaceScrap", 480, 480, 3);
            game.PlaceBob(15, 15);
            Assert.True(game.FramesUntil(() => game.Get<byte[]>("BobsInventory")[3] > scraps, 60));
        }

        [Fact]
        public void AnEnemyLaserHurtsBobInItsLane()
        {
            using var game = InFirstMission();
            object enemy = FirstActive(game, "Enemies");
            int index = Array.IndexOf(game.Get<object[]>("Enemies"), enemy);
            // The enemy gets AIType 999 and is set at (64, 640), with Bob at (320, 640), so both
            // share the same Y lane.
            GameDriver.SetOf(enemy, "AIType", 999);
            GameDriver.SetOf(enemy, "X", 64f);
            GameDriver.SetOf(enemy, "Y", 640f);
            GameDriver.SetOf(game.Bob, "X", 320f);
            GameDriver.SetOf(game.Bob, "Y", 640f);
            // The laser is tied to the enemy by its pool index. Any drop below Bob's 10000 life
            // within 120 frames passes.
            game.Call("PlaceLaser", false, 3000, 1, (byte)0, (byte)0, index, (byte)255, (byte)0, (byte)0, 4);
            Assert.True(game.FramesUntil(() => (int)GameDriver.Of(game.Bob, "Life") < 10000, 120));
        }

        [Fact]
        public void KillsUnlockAnUpgradeWithItsBanner()
        {
            using var game = new GameDriver();
            game.StartPlaying();
            // Kills set to 10 must unlock upgrade 10 within 60 frames. One more frame is run
            // before checking UpgradeReference and the banner timer.
            GameDriver.SetOf(game.Get<object>("SavedData"), "Kills", 10);
            Assert.True(game.FramesUntil(() => (bool)GameDriver.Of(game.Item<object>("Upgrades", 10), "Unlocked"), 60));
            game.Frame();
            Assert.Equal(10, game.Get<int>("UpgradeReference"));
            Assert.True(game.Get<int>("UpgradeNoteTimer") > 0);
        }

        [Fact]
        public void TheDayMovesOnAndRainFalls()
        {
            using var game = new GameDriver();
            game.StartPlaying();
            // 180 * 1000 + 1 = 180001, one above 180000. DayStep must leave 0 within 400 frames.
            game.Set("DayCycleTime", 180 * 1000 + 1);
            Assert.True(game.FramesUntil(() => game.Get<byte>("DayStep") != 0, 400));

            game.Set("RainMode", true);
            // With RainMode on, some entry in the Rains pool must become active within 120 frames.
            Assert.True(game.FramesUntil(() => FirstActive(game, "Rains") != null, 120));
        }

        [Fact]
        public void TheGameSavesItselfEveryThirtySecondsAndAwardsAchievements()
        {
            using var game = new GameDriver();
            game.StartPlaying();
            // Starting play must already have added the "STARTUP" achievement to Steamworks' user
            // stats.
            Assert.Contains("STARTUP", Steamworks.SteamUserStats.Achievements);
            // The game names its files with backslashes, which Linux keeps as part of the name.
            string save = game.DataFolder + "\\Super Mega Bob\\save0.sav";
            // The file is absent before the timer is forced, so the save below comes from the
            // autosave.
            Assert.False(File.Exists(save));
            // 30000 is thirty seconds in milliseconds. A single frame must then write save0.sav.
            game.Set("AutosaveTimer", 30000);
            game.Frame();
            Assert.True(File.Exists(save));
        }
    }
}
