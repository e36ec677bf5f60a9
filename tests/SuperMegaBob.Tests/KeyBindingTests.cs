/*
 * Rebinds all eleven actions in the options menu, one fresh key each. It then starts a second game
 * on the same data folder and checks that its key map holds the chosen keys in the order the menu
 * asked for them.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Super_Mega_Bob;
using Xunit;

namespace SuperMegaBob.Tests
{
    public class KeyBindingTests
    {
        [Fact]
        public void RebindingInOptionsIsSavedAndReadBackAtTheNextStart()
        {
            string folder;
            Keys[] chosen = { Keys.I, Keys.K, Keys.J, Keys.L, Keys.T, Keys.G, Keys.F, Keys.H, Keys.U, Keys.B, Keys.N };
            using (var game = new GameDriver())
            {
                folder = game.DataFolder;
                game.Set("GameMode", (byte)1);
                game.Set("MenuStep", (byte)2);
                // LeftShift in menu step 2 opens rebinding at step 4, and after the eleventh key
                // the menu returns to step 2.
                game.Press(Keys.LeftShift);
                Assert.Equal((byte)4, game.Get<byte>("MenuStep"));
                foreach (Keys key in chosen)
                    game.Press(key);
                Assert.Equal((byte)2, game.Get<byte>("MenuStep"));
            }
            using (var game = new GameDriver(folder))
            {
                var mapping = game.Get<Dictionary<Actions, Keys>>("keyMapping");
                Actions[] order = { Actions.WKey, Actions.SKey, Actions.AKey, Actions.DKey, Actions.UpKey, Actions.DownKey,
                    Actions.LeftKey, Actions.RightKey, Actions.EKey, Actions.ShiftKey, Actions.CKey };
                for (int i = 0; i < order.Length; i++)
                    Assert.Equal(chosen[i], mapping[order[i]]);
            }
        }
    }
}
