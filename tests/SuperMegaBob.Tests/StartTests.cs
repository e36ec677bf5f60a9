/*
 * Follows the game from launch. The splash (mode 0) must reach the title (mode 1) within 400
 * frames and leave both black and other colours in the back buffer. An empty slot must go through
 * the story (mode 2) into play (mode 3) at home with the tutorial showing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace SuperMegaBob.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashLeadsToTheTitleMenuWhichIsDrawn()
        {
            using var game = new GameDriver();
            Assert.Equal((byte)0, game.Get<byte>("GameMode"));
            Assert.True(game.FramesUntil(() => game.Get<byte>("GameMode") == 1, 400));
            game.Frames(30);

            // Sized for a 1024 by 768 back buffer, 786,432 pixels.
            var pixels = new Color[1024 * 768];
            game.Game.GraphicsDevice.GetBackBufferData(pixels);
            Assert.Contains(pixels, pixel => pixel == Color.Black);
            // A pixel that is neither black nor white shows more was drawn than a plain cleared
            // screen.
            Assert.Contains(pixels, pixel => pixel != Color.Black && pixel != Color.White);
        }

        [Fact]
        public void AnEmptySlotStartsStoryZeroAndThenTheTutorialAtHome()
        {
            using var game = new GameDriver();
            game.Set("GameMode", (byte)1);
            game.Click(300, 340);
            Assert.Equal((byte)1, game.Get<byte>("MenuStep"));
            game.Click(200, 300);
            Assert.True(game.FramesUntil(() => game.Get<byte>("GameMode") == 2, 60));

            // Enter held skips the story once it has played for a second.
            Assert.True(game.FramesUntil(() => game.Get<byte>("GameMode") == 3, 200, Keys.Enter));
            Assert.True(game.Get<bool>("TutorialShow"));
            // The tutorial shows and OverworldScreen 0 is the home screen a new game starts on.
            Assert.Equal((byte)0, game.Get<byte>("OverworldScreen"));
        }
    }
}
