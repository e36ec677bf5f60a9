/*
 * Drives the title menu and the in-game menu through a GameDriver by clicking screen positions,
 * writing game fields by name and reading them back, then checking mode bytes such as MenuStep and
 * GameMode. Two tests dispose a first driver and open a second one on the same DataFolder, so they
 * check that options and a save slot outlive a restart. One test puts a fake xdg-open script first
 * on PATH and waits for it to record the link it was given. The other tests stay within one
 * driver, covering credits, deleting a slot, the game menu tabs, equipping upgrades and starting
 * survival mode.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace SuperMegaBob.Tests
{
    public class MenuTests
    {
        [Fact]
        public void OptionsAreSavedAndReadAtTheNextStart()
        {
            // Declared outside the first using block so the second driver can open the same data
            // folder once the first game has been disposed.
            string folder;
            using (var game = new GameDriver())
            {
                folder = game.DataFolder;
                // Setting GameMode to 1 puts the game on the title menu without waiting through
                // the splash, which StartTests shows is mode 0.
                game.Set("GameMode", (byte)1);
                game.Click(300, 410);
                // The title button at (300, 410) leads to MenuStep 2. The other tests reach 3
                // through the credits button and 1 through the slot menu.
                Assert.Equal((byte)2, game.Get<byte>("MenuStep"));
                // These four clicks are expected to leave lighting off, fullscreen on, music at
                // 0.5 and effects at 0.25, as checked after the restart.
                game.Click(168, 180);
                game.Click(143, 315);
                game.Click(398, 489);
                game.Click(327, 611);
                Assert.False(game.Get<bool>("LightingActive"));
                // The same position, (860, 716), acts as the back button on the credits screen
                // too. It returns to MenuStep 0.
                game.Click(860, 716);
                Assert.Equal((byte)0, game.Get<byte>("MenuStep"));
            }
            // A fresh driver on the old folder must pick the options up from what the first run
            // stored.
            using (var game = new GameDriver(folder))
            {
                Assert.False(game.Get<bool>("LightingActive"));
                Assert.True(game.Get<bool>("Fullscreen"));
                // MediaPlayer.Volume is static for the whole process, so it is read directly. The
                // last argument compares to two decimal places.
                Assert.Equal(0.5f, MediaPlayer.Volume, 2);
                Assert.Equal(0.25f, game.Get<float>("SFXVolume"), 2);
            }
        }

        [Fact]
        public void CreditsShowAndBackReturnsToTheTitle()
        {
            using var game = new GameDriver();
            game.Set("GameMode", (byte)1);
            // The title button at (300, 480) opens the credits, MenuStep 3.
            game.Click(300, 480);
            Assert.Equal((byte)3, game.Get<byte>("MenuStep"));
            game.Click(860, 716);
            Assert.Equal((byte)0, game.Get<byte>("MenuStep"));
        }

        [Fact]
        public void ASocialLinkIsHandedToTheDesktop()
        {
            // A GUID in "N" format, 32 hex digits without hyphens, gives each run its own folder,
            // so runs don't share the fake script.
            string bin = Path.Combine(Path.GetTempPath(), "smb-open-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            string opened = Path.Combine(bin, "opened");
            // The script writes its first argument into the "opened" file, which is the only proof
            // the test gets of the link that was handed over.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            // Owner read, write and execute let the shell run the script.
            File.SetUnixFileMode(Path.Combine(bin, "xdg-open"), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepending the folder, with the Unix ':' separator, makes this xdg-open be found
            // before any system one.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using var game = new GameDriver();
                game.Set("GameMode", (byte)1);
                // (300, 340) opens the slot menu, MenuStep 1 in StartTests, and the link is
                // clicked from there at (100, 32).
                game.Click(300, 340);
                game.Click(100, 32);
                // The opener may run after Click returns, so the file is polled up to 100 times at
                // 50 ms, about 5 seconds. If it never appears, ReadAllText throws and the test
                // fails.
                for (int i = 0; i < 100 && !File.Exists(opened); i++)
                    System.Threading.Thread.Sleep(50);
                Assert.StartsWith("http://facebook.example/", File.ReadAllText(opened));
            }
            finally
            {
                // PATH is shared by the whole process, so it is restored even when an assertion
                // fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void QuittingFromTheGameMenuSavesAndTheSlotContinues()
        {
            string folder;
            using (var game = new GameDriver())
            {
                folder = game.DataFolder;
                game.StartPlaying();
                // SetOf writes a named member on an object fetched from the game. Coins 1234 and
                // inventory slot 5 = 7 are the values the restart must bring back.
                GameDriver.SetOf(game.Get<object>("SavedData"), "Coins", 1234);
                game.Get<byte[]>("BobsInventory")[5] = 7;
                // Escape opens the game menu. The click at (510, 384) quits to the title, GameMode
                // 1, and that quit is where the save is expected.
                game.Press(Keys.Escape);
                Assert.True(game.Get<bool>("ShowGameMenu"));
                game.Click(510, 384);
                Assert.Equal((byte)1, game.Get<byte>("GameMode"));
            }
            using (var game = new GameDriver(folder))
            {
                game.Set("GameMode", (byte)1);
                // Slot menu, then the first slot at (200, 300). A slot with data must reach play
                // mode 3 within 60 frames.
                game.Click(300, 340);
                game.Click(200, 300);
                Assert.True(game.FramesUntil(() => game.Get<byte>("GameMode") == 3, 60));
                Assert.Equal(1234, (int)GameDriver.Of(game.Get<object>("SavedData"), "Coins"));
                Assert.Equal(7, game.Get<byte[]>("BobsInventory")[5]);
                // A continued slot has no tutorial, unlike the empty slot in StartTests.
                Assert.False(game.Get<bool>("TutorialShow"));
            }
        }

        [Fact]
        public void DeleteModeEmptiesTheChosenSlot()
        {
            using var game = new GameDriver();
            game.StartPlaying();
            // Setting a lock byte that a fresh game leaves at 0 lets the new-game step below prove
            // the old data is gone.
            game.Get<byte[]>("ForestZoneMissionLocks")[0] = 1;
            // Saving to slot 0 and then re-reading the slots makes Slot1 report Active as 1. Slot1
            // is the slot saved with index 0.
            game.Call("SaveData", (byte)0);
            game.Call("DetermineSaveSlots");
            Assert.Equal(1, (byte)GameDriver.Of(game.Get<object>("Slot1"), "Active"));

            // The slot menu and delete mode are set directly instead of being reached by clicks.
            game.Set("GameMode", (byte)1);
            game.Set("MenuStep", (byte)1);
            game.Set("DeleteMode", true);
            // In delete mode, clicking the first slot empties it, turns delete mode off and stays
            // on the title, GameMode 1.
            game.Click(200, 300);
            Assert.Equal(0, (byte)GameDriver.Of(game.Get<object>("Slot1"), "Active"));
            Assert.False(game.Get<bool>("DeleteMode"));
            Assert.Equal((byte)1, game.Get<byte>("GameMode"));

            // A new game in the emptied slot starts with only the first two zones open.
            game.Click(200, 300);
            // Holding Enter skips the story. Up to 300 frames are allowed to reach play mode 3.
            Assert.True(game.FramesUntil(() => game.Get<byte>("GameMode") == 3, 300, Keys.Enter));
            Assert.Equal(0, game.Get<byte[]>("ForestZoneMissionLocks")[0]);
        }

        [Fact]
        public void TheGameMenuOpensOnEscapeAndItsTabsSwitch()
        {
            using var game = new GameDriver();
            game.StartPlaying();
            game.Press(Keys.Escape);
            Assert.True(game.Get<bool>("GamePaused"));
            (int x, int y, byte mode)[] tabs = { (300, 200, 1), (420, 200, 2), (510, 200, 3), (630, 200, 4), (210, 200, 0) };
            foreach (var tab in tabs)
            {
                game.Click(tab.x, tab.y);
                Assert.Equal(tab.mode, game.Get<byte>("GameMenuMode"));
            }
            // (240, 560) closes the menu and must also clear GamePaused.
            game.Click(240, 560);
            Assert.False(game.Get<bool>("ShowGameMenu"));
            Assert.False(game.Get<bool>("GamePaused"));
        }

        [Fact]
        public void EquippingAnUpgradeInTheGameMenuRecalculatesBobsStats()
        {
            using var game = new GameDriver();
            game.StartPlaying();
            object[] upgrades = game.Get<object[]>("Upgrades");
            // The first upgrade that is equippable and adds shot power. If none matches, FindIndex
            // gives -1 and the next line throws.
            int chosen = Array.FindIndex(upgrades, u => (bool)GameDriver.Of(u, "Equippable") && (int)GameDriver.Of(u, "ShotPower") > 0);
            GameDriver.SetOf(upgrades[chosen], "Unlocked", true);
            // Unequipping and recalculating with FigureUpgrades(false) makes the baseline
            // ShotPower exclude the chosen upgrade.
            GameDriver.SetOf(upgrades[chosen], "Equipped", false);
            game.Call("FigureUpgrades", false);
            var saved = game.Get<object>("SavedData");
            int power = (int)GameDriver.Of(saved, "ShotPower");

            game.Press(Keys.Escape);
            // The upgrades tab (mode 2 in the tab test), then the list position at (790, 556),
            // which must select the chosen index.
            game.Click(420, 200);
            game.Click(790, 556);
            Assert.Equal(chosen, game.Get<int>("GameMenuSelectedUpgrade"));
            // Equipping at (375, 318) must raise ShotPower by exactly the upgrade's own ShotPower.
            game.Click(375, 318);
            Assert.True((bool)GameDriver.Of(upgrades[chosen], "Equipped"));
            Assert.Equal(power + (int)GameDriver.Of(upgrades[chosen], "ShotPower"), (int)GameDriver.Of(saved, "ShotPower"));

            // Each upgrade sold as a faster shot rate shortens the time between shots.
            foreach (int index in new[] { 27, 28, 117 })
            {
                // The baseline is read again on each pass, because each upgrade stays equipped on
                // top of the ones before it.
                int reload = (int)GameDriver.Of(saved, "ReloadTime");
                GameDriver.SetOf(upgrades[index], "Unlocked", true);
                GameDriver.SetOf(upgrades[index], "Equipped", true);
                // HatRef is unboxed as a byte from the upgrade and written to Bob as an int.
                GameDriver.SetOf(game.Bob, "HatRef", (int)(byte)GameDriver.Of(upgrades[index], "HatRef"));
                game.Call("FigureUpgrades", false);
                // The upgrade's Text is the failure message, naming which one did not shorten the
                // reload.
                Assert.True((int)GameDriver.Of(saved, "ReloadTime") < reload, (string)GameDriver.Of(upgrades[index], "Text"));
            }
        }

        [Fact]
        public void SurvivalModeStartsFromTheTitleMenuAndSendsEnemies()
        {
            using var game = new GameDriver();
            game.Set("GameMode", (byte)1);
            // The button at (300, 270) must set SurvivalMode and go straight to play, mode 3, with
            // no slot menu or story.
            game.Click(300, 270);
            Assert.True(game.Get<bool>("SurvivalMode"));
            Assert.Equal((byte)3, game.Get<byte>("GameMode"));
            // A positive MaxXSpeed shows Bob's stats were worked out on the way in.
            Assert.True((float)GameDriver.Of(game.Bob, "MaxXSpeed") > 0);
            // Polls up to 400 frames until any enemy in the pool is active.
            Assert.True(game.FramesUntil(() => Array.Exists(game.Get<object[]>("Enemies"), e => (bool)GameDriver.Of(e, "Active")), 400));
        }
    }
}
