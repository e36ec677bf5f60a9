/*
 * Plays missions through GameDriver: opening one from a zone's lock array, room doors held shut by
 * the challenge count and a miniboss, death in a mission, and every boss fight. Tiles are numbered
 * row * 31 + column, so (11, 28) is tile 369. A clear is confirmed by clicking (510, 563) with
 * drawing on, after which the following lock byte must be 1.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace SuperMegaBob.Tests
{
    public class MissionTests
    {
        [Fact]
        public void RoomDoorsOpenOnlyOnceTheChallengeIsMetAndTheMinibossIsDeadThenTheClearPaysAndUnlocks()
        {
            using var game = new GameDriver();
            game.StartPlaying();
            byte[] locks = game.Get<byte[]>("StartZoneMissionLocks");
            var saved = game.Get<object>("SavedData");
            // Coins before the mission, so the payout can be shown as an increase.
            int coins = (int)GameDriver.Of(saved, "Coins");

            // Start zone mission 2 has two rooms; the second holds a miniboss.
            game.StartMission(locks, 2);
            Assert.Equal((byte)2, game.Get<byte>("NumberOfRooms"));
            Assert.True(game.Get<bool>("ShowRoomChallenge"));
            // Enter dismisses the challenge banner. The goal must then be above zero.
            game.Press(Keys.Enter);
            Assert.True(game.Get<byte>("RoomChallengeGoal") > 0);

            // With the challenge unmet, pressing E at the door tile only shows the lock message
            // and Bob stays in room 0.
            game.PlaceBob(11, 28);
            game.Press(Keys.E);
            Assert.True(game.Get<bool>("ShowLockMessage"));
            Assert.Equal(0, game.Get<int>("CurrentRoomNumber"));
            game.Press(Keys.Enter);

            // Making the count equal the goal meets the challenge without any fighting.
            game.Set("RoomChallengeCount", game.Get<byte>("RoomChallengeGoal"));
            game.Press(Keys.E);
            Assert.Equal(1, game.Get<int>("CurrentRoomNumber"));
            var miniboss = game.Get<object>("Miniboss");
            Assert.True((bool)GameDriver.Of(miniboss, "Active"));

            // The back door returns to the first room, at its exit.
            game.Frames(25);
            game.Press(Keys.E);
            Assert.Equal(0, game.Get<int>("CurrentRoomNumber"));
            // Tile 11 * 31 + 28 = 369, the same door tile Bob left room 0 from.
            Assert.Equal(11 * 31 + 28, game.BobsTile);
            game.Press(Keys.E);
            Assert.Equal(1, game.Get<int>("CurrentRoomNumber"));

            // In room 1 the door at the same tile stays locked while the miniboss lives.
            game.PlaceBob(11, 28);
            game.Press(Keys.E);
            Assert.True(game.Get<bool>("ShowLockMessage"));
            game.Press(Keys.Enter);

            // With Life at 0, the game itself must deactivate the miniboss within 600 frames.
            GameDriver.SetOf(miniboss, "Life", 0);
            Assert.True(game.FramesUntil(() => !(bool)GameDriver.Of(miniboss, "Active"), 600));
            // The door at (22, 30) now ends the mission and sets MissionClear.
            game.PlaceBob(22, 30);
            game.Press(Keys.E);
            Assert.True(game.Get<bool>("MissionClear"));

            // Drawing is turned on before the click on the clear screen at (510, 563), the same
            // order the boss test uses.
            game.Drawing = true;
            game.Click(510, 563);
            Assert.False(game.Get<bool>("MissionMode"));
            Assert.False(game.Get<bool>("MissionClear"));
            // Mission 3, the one after mission 2, is unlocked. The coins must have gone up.
            Assert.Equal(1, locks[3]);
            Assert.True((int)GameDriver.Of(saved, "Coins") > coins);
        }

        [Fact]
        public void DeathInAMissionSendsBobHomeWithFullLife()
        {
            using var game = new GameDriver();
            game.StartPlaying();
            game.StartMission(game.Get<byte[]>("StartZoneMissionLocks"), 0);
            game.Press(Keys.Enter);
            // With Life at 0, the mission must end within 600 frames. Bob returns to play mode 3
            // at full life, on home tile 4 * 31 + 15 = 139.
            GameDriver.SetOf(game.Bob, "Life", 0);
            Assert.True(game.FramesUntil(() => !game.Get<bool>("MissionMode"), 600));
            Assert.Equal(3, game.Get<byte>("GameMode"));
            Assert.Equal(GameDriver.Of(game.Bob, "MaxLife"), GameDriver.Of(game.Bob, "Life"));
            Assert.Equal(4 * 31 + 15, game.BobsTile);
        }

        /// <summary>
        /// Each row gives the zone index, the name of its lock array, the mission index, the
        /// expected BossRef and the name of the field holding that boss.
        /// </summary>
        [Theory]
        [InlineData(0, "StartZoneMissionLocks", 11, 0, "SiliconWorm")]
        [InlineData(1, "SandZoneMissionLocks", 7, 1, "BoxOfPain1")]
        [InlineData(2, "ForestZoneMissionLocks", 12, 2, "Maelflora1")]
        [InlineData(3, "ScaryZoneMissionLocks", 8, 3, "Boneheart1")]
        [InlineData(0, "StartZoneMissionLocks", 28, 4, "AngrySummit1")]
        [InlineData(1, "SandZoneMissionLocks", 15, 5, "SandSerpent")]
        [InlineData(2, "ForestZoneMissionLocks", 18, 6, "TheSlime")]
        [InlineData(3, "ScaryZoneMissionLocks", 18, 7, "Spirishi")]
        [InlineData(4, "StormrockZoneMissionLocks", 15, 8, "Sphere")]
        [InlineData(4, "StormrockZoneMissionLocks", 31, 9, "Demon")]
        public void EachBossIsFoughtInItsMissionAndItsDefeatClearsTheMission(int zone, string locks, int mission, int bossRef, string boss)
        {
            using var game = new GameDriver();
            game.StartPlaying();
            // The overworld screen is switched to the zone and the home map is rebuilt before the
            // mission starts from that zone's locks.
            game.Set("OverworldScreen", (byte)zone);
            game.Call("GenerateHomeMap", true, false);
            game.StartMission(game.Get<byte[]>(locks), mission);
            Assert.True(game.Get<bool>("BossMission"));
            Assert.Equal(bossRef, game.Get<int>("BossRef"));

            // Bob stands still through the fight, so he gets the life to outlast it.
            GameDriver.SetOf(game.Bob, "Life", 10000);
            // After 60 frames the boss must still be alive, so the fight really started.
            game.Frames(60);
            Assert.True(game.Get<int>("BossLife") > 0);
            GameDriver.SetOf(game.Get<object>(boss), "Life", 0);
            Assert.True(game.FramesUntil(() => game.Get<bool>("MissionClear"), 1500));

            game.Drawing = true;
            game.Click(510, 563);
            // The lock after the mission opens, for example mission 11 opens locks[12]. For
            // mission 31, the last index, locks[31] itself is checked.
            Assert.Equal(1, game.Get<byte[]>(locks)[mission + 1 > 31 ? mission : mission + 1]);
            // The row with bossRef 9 leaves the game in GameMode 2, the mode a new slot passes
            // through before play. Every other row returns to play mode 3.
            Assert.Equal(bossRef == 9 ? 2 : 3, game.Get<byte>("GameMode"));
        }
    }
}
