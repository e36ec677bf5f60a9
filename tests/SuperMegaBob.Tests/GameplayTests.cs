/*
 * Plays a new game through every tutorial step with key presses and clicks. Holding S walks Bob
 * until step 0 is met, the shop at row 18, column 9 sells the berry bag, Up fires a shot, and
 * picking the first start-zone mission brings the tutorial to step 4.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace SuperMegaBob.Tests
{
    public class GameplayTests
    {
        [Fact]
        public void TheTutorialTeachesWalkingBuyingShootingAndPickingAMission()
        {
            using var game = new GameDriver();
            game.StartNewGame();
            Assert.True(game.Get<bool>("GamePaused"));
            game.Press(Keys.Enter);
            Assert.False(game.Get<bool>("TutorialShow"));

            // Walking for a second meets step 0.
            float startY = (float)GameDriver.Of(game.Bob, "Y");
            Assert.True(game.FramesUntil(() => game.Get<byte>("TutorialStep") == 1, 120, Keys.S));
            Assert.True((float)GameDriver.Of(game.Bob, "Y") > startY);
            game.Press(Keys.Enter);
            game.PlaceBob(18, 9);
            game.Press(Keys.E);
            Assert.True(game.Get<bool>("ShopMode"));

            // The click at 240, 340 lands on the 84 by 84 buy button drawn at 201, 300; the click
            // at 240, 560 lands on Exit at 201, 546.
            game.Click(240, 340);
            Assert.True((bool)GameDriver.Of(game.Item<object>("Upgrades", 0), "Unlocked"));
            game.Click(240, 560);
            Assert.False(game.Get<bool>("ShopMode"));
            Assert.Equal((byte)2, game.Get<byte>("TutorialStep"));

            game.Press(Keys.Enter);
            game.Frames(3, Keys.Up);
            Assert.Equal((byte)3, game.Get<byte>("TutorialStep"));
            game.Press(Keys.Enter);

            game.StartMission(game.Get<byte[]>("StartZoneMissionLocks"), 0);
            Assert.True(game.Get<bool>("MissionMode"));
            Assert.Equal((byte)4, game.Get<byte>("TutorialStep"));
        }
    }
}
