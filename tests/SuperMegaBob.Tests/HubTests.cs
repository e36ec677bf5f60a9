/*
 * Drives the hub by placing Bob on a door, portal, citizen or shop tile, checking the HUD hint,
 * then checking what an E press opens or where it moves him. The tests cover stepping between zone
 * screens, the lock on the next zone, refusing locked missions, opening and closing a talk, and
 * the store's coin and scrap checks, paging and coin-only purchase.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace SuperMegaBob.Tests
{
    public class HubTests
    {
        [Fact]
        public void HubDoorsLeadOnAndBackAndAZoneOpensOnceTheZoneBeforeItsFirstBossIsBeaten()
        {
            using var game = new GameDriver();
            game.StartPlaying();

            game.PlaceBob(11, 28);
            Assert.Equal("Press E to go on", game.Get<string>("StatusUpdateMessage"));
            game.Press(Keys.E);
            Assert.Equal((byte)1, game.Get<byte>("OverworldScreen"));
            // Moving on lands Bob on the same row of the next screen, at column 2 by its back
            // door.
            Assert.Equal(11 * 31 + 2, game.BobsTile);

            game.Press(Keys.E);
            Assert.Equal((byte)0, game.Get<byte>("OverworldScreen"));
            // Going back lands him at column 28, by the forward door he left from.
            Assert.Equal(11 * 31 + 28, game.BobsTile);
            game.Press(Keys.E);

            // The sand zone's first boss is mission 7; until it is beaten the forest stays shut.
            game.PlaceBob(11, 28);
            game.Press(Keys.E);
            Assert.Equal((byte)1, game.Get<byte>("OverworldScreen"));
            Assert.True(game.Get<bool>("ShowLockMessage"));
            game.Press(Keys.Enter);
            Assert.False(game.Get<bool>("GamePaused"));

            // Unlocking mission 8, the one after the sand zone's first boss, is what CheckEButton
            // reads as that boss beaten. The door then unlocks the forest's first mission and
            // moves on.
            game.Get<byte[]>("SandZoneMissionLocks")[8] = 1;
            game.Press(Keys.E);
            Assert.Equal((byte)2, game.Get<byte>("OverworldScreen"));
            Assert.Equal(1, game.Get<byte[]>("ForestZoneMissionLocks")[0]);

            // A hub screen without an entry marker is still built.
            game.Get<byte[]>("PrefabAnimBGData")[713 + 11 * 31 + 2] = 0;
            game.PlaceBob(11, 2);
            game.Press(Keys.E);
            Assert.Equal((byte)1, game.Get<byte>("OverworldScreen"));
        }

        [Fact]
        public void OnlyUnlockedMissionsCanBePicked()
        {
            using var game = new GameDriver();
            game.StartPlaying();
            game.PlaceBob(4, 15);
            Assert.Equal("Press E to pick a mission", game.Get<string>("StatusUpdateMessage"));
            game.Press(Keys.E);
            Assert.True(game.Get<bool>("MissionSelect"));
            // Mission select acts on clicks in its draw method, so frames must be drawn for the
            // clicks to count.
            game.Drawing = true;
            // The x of 164 + 3 * 87 + 40 = 465 and the y of 192 + 40 = 232 aim 40 pixels into
            // mission 3's slot, which is still locked. Mission 0, clicked next, is open in a new
            // game.
            game.Click(164 + 3 * 87 + 40, 232);
            Assert.False(game.Get<bool>("MissionMode"));
            game.Click(164 + 40, 232);
            Assert.True(game.Get<bool>("MissionMode"));
        }

        [Fact]
        public void ACitizenTalksUntilTheTalkIsClosed()
        {
            using var game = new GameDriver();
            game.StartPlaying();
            game.PlaceBob(7, 5);
            Assert.Equal("Press E to talk to Joe", game.Get<string>("StatusUpdateMessage"));
            game.Press(Keys.E);
            Assert.True(game.Get<bool>("CitConMode"));
            // Joe's art index is in 0 to 3, so Art / 4 makes CitizenRef 0.
            Assert.Equal((byte)0, game.Get<byte>("CitizenRef"));
            game.Press(Keys.E);
            Assert.False(game.Get<bool>("CitConMode"));
            Assert.False(game.Get<bool>("GamePaused"));
        }

        [Fact]
        public void TheShopSellsOnlyWhatBobCanPayForInCoinsAndScraps()
        {
            using var game = new GameDriver();
            game.StartPlaying();
            var saved = game.Get<object>("SavedData");
            byte[] inventory = game.Get<byte[]>("BobsInventory");
            object berryBag = game.Item<object>("Upgrades", 0);

            game.PlaceBob(18, 9);
            game.Press(Keys.E);
            // The berry bag costs ten coins and five of scrap 2. Nine coins fails, ten coins with
            // four scraps fails, and ten with five succeeds.
            GameDriver.SetOf(saved, "Coins", 9);
            game.Click(240, 340);
            Assert.False((bool)GameDriver.Of(berryBag, "Unlocked"));

            GameDriver.SetOf(saved, "Coins", 10);
            inventory[2] = 4;
            // Enter clicks where the pointer still rests, which is on the buy button.
            game.Press(Keys.Enter);
            Assert.False((bool)GameDriver.Of(berryBag, "Unlocked"));

            inventory[2] = 5;
            game.Press(Keys.Enter);
            Assert.True((bool)GameDriver.Of(berryBag, "Unlocked"));
            Assert.Equal(0, (int)GameDriver.Of(saved, "Coins"));
            Assert.Equal(0, inventory[1] + inventory[2]);

            // Next and Prev page through the shop's ten upgrades.
            game.Click(790, 548);
            Assert.Equal((byte)1, game.Get<byte>("ShopMenuUpgradeSelection"));
            game.Click(710, 548);
            Assert.Equal((byte)0, game.Get<byte>("ShopMenuUpgradeSelection"));

            // An upgrade paid in coins alone is sold once: the first of shop 9.
            game.Set("ShopReference", (byte)8);
            GameDriver.SetOf(saved, "Coins", 600);
            game.Click(240, 340);
            game.Press(Keys.Enter);
            Assert.True((bool)GameDriver.Of(game.Item<object>("Upgrades", 80), "Unlocked"));
            Assert.Equal(300, (int)GameDriver.Of(saved, "Coins"));
        }
    }
}
