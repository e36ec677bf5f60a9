/*
 * Runs one frame of shop-screen input: a click flag from MoveMouseWithKeyboard, hover tests on the
 * current mouse position and the Escape key decide whether to leave the shop, buy the selected
 * upgrade or step the selection. ShopMenuUpgradeSelection picks one of ten slots within the page
 * given by ShopReference, and a purchase spends from BobsInventory and SavedData.Coins, then marks
 * the entry in Upgrades as unlocked. It only acts while ShopMode is true, and it clears both
 * ShopMode and GamePaused to return to play.
 */
using System.IO.Compression;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Super_Mega_Bob
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        private void ProcessStore()
        {
            // The returned flag is taken as this frame's left click; it is read only inside the
            // ShopMode block below.
            bool LeftMouseClick = MoveMouseWithKeyboard(false);
            // Escape needs a fresh press (down now, up last frame), so holding it does not
            // retrigger; once it clears ShopMode, the block below is skipped this same frame.
            if (CurrentKeyboardState.IsKeyDown(Keys.Escape) &&
                PreviousKeyboardState.IsKeyUp(Keys.Escape))
            {
                ShopMode = false;
                GamePaused = false;
            }

            if (ShopMode == true)
            {
                // Reset to 0 every frame so that nothing is selected while the pointer is outside
                // all four regions; all bounds are exclusive, so X of exactly 201 misses.
                ShopMenuSelection = 0;
                if (CurrentMouseState.X > 201 && CurrentMouseState.X < 288 &&
                    CurrentMouseState.Y > 546 && CurrentMouseState.Y < 572)
                    ShopMenuSelection = 1;

                if (CurrentMouseState.X > 201 && CurrentMouseState.X < 285 &&
                    CurrentMouseState.Y > 300 && CurrentMouseState.Y < 384)
                    ShopMenuSelection = 2;

                if (CurrentMouseState.X > 681 && CurrentMouseState.X < 749 &&
                    CurrentMouseState.Y > 535 && CurrentMouseState.Y < 561)
                    ShopMenuSelection = 3;
                if (CurrentMouseState.X > 761 && CurrentMouseState.X < 829 &&
                    CurrentMouseState.Y > 535 && CurrentMouseState.Y < 561)
                    ShopMenuSelection = 4;

                // Selections 2 to 4 act only on a click; hovering alone just sets
                // ShopMenuSelection.
                if (LeftMouseClick == true)
                {
                    if (ShopMenuSelection == 1)
                    {
                        ShopMode = false;
                        GamePaused = false;
                    }

                    if (ShopMenuSelection == 2)
                    {
                        // A purchase needs every used cost slot covered by the inventory, the
                        // upgrade not already unlocked and enough coins; any one failure blocks
                        // it.
                        bool CanBuy = true;
                        for (int i = 0; i < 5; i++)
                        {
                            // A cost type of zero marks an unused slot and is skipped.
                            if (Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostTypes[i] > 0)
                            {
                                // CostTypes values index BobsInventory directly; for example, type
                                // 3 with amount 5 needs BobsInventory[3] to be at least 5.
                                if (BobsInventory[Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostTypes[i]] <
                                    Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostAmounts[i])
                                    CanBuy = false;
                            }
                        }
                        if (Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].Unlocked)
                            CanBuy = false;

                        if (SavedData.Coins < Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CoinCost)
                            CanBuy = false;

                        if (CanBuy == true)
                        {
                            // The index is ShopReference * 10 + ShopMenuUpgradeSelection; for
                            // example, page 3 with slot 4 gives entry 34. All five slots are
                            // deducted here without the type check used above.
                            BobsInventory[Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostTypes[0]] -= Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostAmounts[0];
                            BobsInventory[Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostTypes[1]] -= Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostAmounts[1];
                            BobsInventory[Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostTypes[2]] -= Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostAmounts[2];
                            BobsInventory[Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostTypes[3]] -= Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostAmounts[3];
                            BobsInventory[Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostTypes[4]] -= Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CostAmounts[4];
                            SavedData.Coins -= Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].CoinCost;
                            Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].Unlocked = true;
                            BuyUpgrade.Play(SFXVolume, 0, 0);
                            
                            // Only these seven indices are set to Equipped on purchase; any other
                            // upgrade ends up unlocked but not equipped.
                            if ((ShopReference * 10) + ShopMenuUpgradeSelection == 0 ||
                                (ShopReference * 10) + ShopMenuUpgradeSelection == 9 ||
                                (ShopReference * 10) + ShopMenuUpgradeSelection == 39 ||
                                (ShopReference * 10) + ShopMenuUpgradeSelection == 89 ||
                                (ShopReference * 10) + ShopMenuUpgradeSelection == 134 ||
                                (ShopReference * 10) + ShopMenuUpgradeSelection == 99 ||
                                (ShopReference * 10) + ShopMenuUpgradeSelection == 139)
                                Upgrades[(ShopReference * 10) + ShopMenuUpgradeSelection].Equipped = true;

                            // Called only after a successful purchase, once Unlocked and Equipped
                            // are already set.
                            FigureUpgrades(true);
                        }
                    }

                    if (ShopMenuSelection == 3)
                    {
                        // The left arrow stops at slot 0 rather than wrapping, which keeps the
                        // index inside the current page of ten.
                        if (ShopMenuUpgradeSelection > 0)
                            ShopMenuUpgradeSelection--;
                    }
                    if (ShopMenuSelection == 4)
                    {
                        // The right arrow stops at slot 9; for example, from slot 9 a click leaves
                        // the selection at 9.
                        if (ShopMenuUpgradeSelection < 9)
                            ShopMenuUpgradeSelection++;
                    }
                }
            }
        }
    }
}
