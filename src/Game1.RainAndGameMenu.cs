/*
 * Runs three parts of the game's per-frame logic and drawing: the locked-door message, the rain
 * effect, and the in-game pause menu with its tabs. Input is read by comparing
 * CurrentKeyboardState with PreviousKeyboardState, so a key acts only on the frame it goes down.
 * Each Process method only updates shared fields such as GamePaused, ShowGameMenu, MenuSelection,
 * GameMenuMode and GameMenuSelectedUpgrade. The matching Draw method reads those fields to choose
 * what to show and how bright each button is. The menu's Draw method must therefore see the
 * MenuSelection that ProcessGameMenu last computed, or highlights will not match the cursor.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Steamworks;

namespace Super_Mega_Bob
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Closes the locked-door message and unpauses the game when Enter, Escape or the key
        /// mapped to Actions.EKey is newly pressed. Holding a key down from an earlier frame does
        /// nothing.
        /// </summary>
        private void ProcessLockedDisplay()
        {
            // Each key test is an edge check: the key is down now and was up on the previous
            // frame. Without the previous-state half, a single press would close the message on
            // every frame it stayed held.
            if ((CurrentKeyboardState.IsKeyDown(Keys.Enter) && PreviousKeyboardState.IsKeyUp(Keys.Enter))
                || (CurrentKeyboardState.IsKeyDown(Keys.Escape) && PreviousKeyboardState.IsKeyUp(Keys.Escape))
                || (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.EKey]) && PreviousKeyboardState.IsKeyUp(keyMapping[Actions.EKey])))
            {
                ShowLockMessage = false;
                GamePaused = false;
            }
        }

        /// <summary>
        /// Draws the locked-door panel background and then LockedDoorMessage in black with a white
        /// second colour. Both use fixed screen positions.
        /// </summary>
        private void DrawLockedDisplay()
        {
            spriteBatch.Draw(CitConBG, new Vector2(162, 170), Color.White);
            // ScreenWidth / 2 is integer division before it becomes a Vector2 component. An odd
            // width drops the half pixel.
            DrawText(gameFont, spriteBatch, LockedDoorMessage, Color.Black, Color.White, 1f, 0f, new Vector2(ScreenWidth / 2, 384));
        }

        /// <summary>
        /// Updates the rain state once per call. It may switch RainMode on or off, fades RainAlpha
        /// toward the current mode, rebuilds RainData from TileData, spawns at most one drop and
        /// moves every active drop down the screen.
        /// </summary>
        private void ProcessRain(GameTime gameTime)
        {
            Random r = new Random();
            // Next(0, 8000) returns 0 to 7999, so only 7998 and 7999 pass. That is a 1 in 4000
            // chance per call, allowed only once more than 30000 ms have passed since the last
            // switch. Both branches reset HowLongRaining, so each rain spell and each dry spell
            // lasts at least 30 seconds.
            if (r.Next(0, 8000) > 7997 && HowLongRaining > 30000)
            {
                if (!RainMode)
                {
                    RainMode = true;
                    HowLongRaining = 0;
                    // The Steam achievement is set and stored only when rain starts, and only
                    // while SteamActive is true. Stopping the rain never calls Steam.
                    if (SteamActive)
                    {
                        SteamUserStats.SetAchievement("RAINMAN");
                        SteamUserStats.StoreStats();
                    }
                }
                else
                {
                    RainMode = false;
                    HowLongRaining = 0;
                }

            }

            // TimeSpan.Milliseconds is the millisecond component of the frame time, not the total.
            // It equals the frame's length only while a frame lasts under one second.
            HowLongRaining += gameTime.ElapsedGameTime.Milliseconds;

            for (int I = 0; I < 713; I++)
            {
                RainData[I] = 0;
                int Ref = I - 150 / 5 - 1; //1 block above if not empty
                if (Ref > 0)
                    if (TileData[Ref] == 0 && TileData[I] > 0) RainData[Ref] = 1;
            }

            //Fade in or out
            if (RainMode)
            {
                // With steps of 0.05 clamped to 0 and 1, a full fade in or out takes 20 calls.
                RainAlpha += 0.05f;
                if (RainAlpha > 1) RainAlpha = 1;
            }
            else
            {
                RainAlpha -= 0.05f;
                if (RainAlpha < 0) RainAlpha = 0;
            }

            RainTimer += gameTime.ElapsedGameTime.Milliseconds;

            // Spawns at most one drop per call, and only after more than 10 ms have piled up in
            // RainTimer. Spawning and movement run whether or not RainMode is set; only RainAlpha
            // follows the mode.
            if (RainTimer > 10)
            {
                RainTimer = 0;
                // Takes the first inactive slot among the 500 drops and stops there. If all 500
                // are active, nothing spawns this call.
                for (int I = 0; I < 500; I++)
                {
                    if (!Rains[I].Active)
                    {
                        Rains[I].Active = true;
                        Rains[I].X = r.Next(0, ScreenWidth) + 0;
                        Rains[I].Y = -12;
                        // Next's upper bound is exclusive, so drop speed is 7 to 13 pixels per
                        // call. X lies in [0, ScreenWidth), and Y starts at -12 so the drop begins
                        // above the visible area.
                        Rains[I].Speed = r.Next(7, 14);
                        break;
                    }
                }
            }

            // Moves each active drop down by its own speed. A drop is freed once Y passes
            // ScreenHeight, and its slot can then be reused by the spawn step.
            for (int I = 0; I < 500; I++)
            {
                if (Rains[I].Active)
                {
                    Rains[I].Y += Rains[I].Speed;
                    // The test is strictly greater than, so a drop sitting exactly at ScreenHeight
                    // stays active for one more call.
                    if (Rains[I].Y > ScreenHeight) Rains[I].Active = false;
                }
            }
        }

        /// <summary>
        /// Handles the pause menu for one frame. It first sets MenuSelection from whichever hit box
        /// holds the cursor. Only when MoveMouseWithKeyboard returns true does it act on that
        /// selection: switching tabs, closing the menu, equipping items or stepping through the
        /// upgrade list. Which hit boxes are tested depends on GameMenuMode (0 to 4).
        /// </summary>
        private void ProcessGameMenu()
        {
            // MenuSelection is rebuilt from scratch every frame, so it holds 0 whenever the cursor
            // is over no hit box. In the Draw method, 0 means nothing is highlighted.
            MenuSelection = 0;

            // The returned flag gates every action in this method. The hit tests alone only set
            // MenuSelection, which controls highlighting.
            bool MouseMoved = MoveMouseWithKeyboard(false);

            if ((CurrentKeyboardState.IsKeyDown(Keys.Escape) && PreviousKeyboardState.IsKeyUp(Keys.Escape)))
            {
                ShowGameMenu = false; GamePaused = false;
            }

            // All hit boxes use strict comparisons, so the edge pixels are outside. Although
            // labelled as exit, selection 1 only closes the menu and unpauses, as shown in the
            // action block below.
            if (CurrentMouseState.X > 201 && CurrentMouseState.X < 288 && CurrentMouseState.Y > 546 && CurrentMouseState.Y < 572) //Exit Game
                MenuSelection = 1;

            if (CurrentMouseState.X > 175 && CurrentMouseState.X < 255 && CurrentMouseState.Y > 190 && CurrentMouseState.Y < 216) //Game Menu
                MenuSelection = 99;

            if (CurrentMouseState.X > 262 && CurrentMouseState.X < 377 && CurrentMouseState.Y > 190 && CurrentMouseState.Y < 216) //Scraps Object
                MenuSelection = 100;

            if (CurrentMouseState.X > 384 && CurrentMouseState.X < 472 && CurrentMouseState.Y > 182 && CurrentMouseState.Y < 216) //Equipment Menu
                MenuSelection = 101;

            if (CurrentMouseState.X > 479 && CurrentMouseState.X < 557 && CurrentMouseState.Y > 182 && CurrentMouseState.Y < 216) //Hat Menu
                MenuSelection = 102;

            if (CurrentMouseState.X > 564 && CurrentMouseState.X < 710 && CurrentMouseState.Y > 182 && CurrentMouseState.Y < 216) //Costume Menu
                MenuSelection = 103;

            // Tab actions run before the mode blocks below. A tab change made here is already in
            // effect when the matching mode block runs later in the same call.
            if (MouseMoved)
            {
                if (MenuSelection == 1) { GamePaused = false; ShowGameMenu = false; } //Resume
                if (MenuSelection == 99) GameMenuMode = 0; //Game Menu
                if (MenuSelection == 100) GameMenuMode = 1; //Scrap
                if (MenuSelection == 101) { GameMenuMode = 2; GameMenuSelectedUpgrade = 0; } //Equip

                // If no unlocked item matches what Bob is wearing, the selection falls back to
                // entry 0.
                byte i = 0;
                if (MenuSelection == 102) //Hat
                {
                    GameMenuMode = 3;
                    // The loop does not break, so the last matching index out of 0 to 149 wins.
                    // The cast to byte is lossless because J stays below 150.
                    for (int J = 0; J < 150; J++)
                        if (Upgrades[J].HatRef == Bob.HatRef && Upgrades[J].Unlocked && Upgrades[J].Hat)
                            i = (byte)J;
                    GameMenuSelectedUpgrade = i;
                }
                if (MenuSelection == 103) //Costume
                {
                    GameMenuMode = 4;
                    for (int J = 0; J < 150; J++)
                        if (Upgrades[J].CostumeRef == Bob.CostumeRef && Upgrades[J].Unlocked && Upgrades[J].Costume)
                            i = (byte)J;
                    GameMenuSelectedUpgrade = i;
                }
            }

            //Main Menu
            if (GameMenuMode == 0)
            {
                // The quit box is tested only on the main tab. Elsewhere, MenuSelection 2 comes
                // from the Back arrow instead.
                if (CurrentMouseState.X > 437 && CurrentMouseState.X < 597 && CurrentMouseState.Y > 371 && CurrentMouseState.Y < 397)
                    MenuSelection = 2; //quit

                if (MouseMoved)
                {
                    if (MenuSelection == 2) //back to main menu
                    {
                        // Outside mission mode, quitting saves (except in survival mode), resets
                        // the game, rescans save slots, sets GameMode to 1 and clears the mission,
                        // timer and death state. ShowGameMenu is not cleared on this path.
                        if (!MissionMode)
                        {
                            if (!SurvivalMode) SaveData(SaveSlot); //save data to current save slot, but not if in survival mode - we don't want that save overwritten!
                            ResetGameVariables(true);
                            DetermineSaveSlots(); //could have new achievement without finishing the game
                            GameMode = 1;
                            MissionClear = false; GlobalTimer = 0; DeathRed = 0;
                            Bob.Life = Bob.MaxLife; //So no taking death upgrade
                            MissionMode = false;
                            // The same NumOfEnemies bound indexes Enemies, Scraps and Coins, so
                            // each of those arrays must have at least that many entries.
                            for (byte i = 0; i < NumOfEnemies; i++)
                            {
                                Enemies[i].Active = false;
                                Scraps[i].Active = false;
                                Coins[i].Active = false;
                            }
                        }
                        else
                        {
                            //Kill bob - punish "cheating"
                            Bob.Life = 0;
                            ShowGameMenu = false;
                            GamePaused = false;
                        }
                    }
                }
            }

            //Upgrades Equip Menu
            if (GameMenuMode == 2)
            {
                // The check-mark, Back and Forward boxes share the same coordinates in modes 2, 3
                // and 4, and MenuSelection uses 4, 2 and 3 for them in each mode.
                if (CurrentMouseState.X > 362 && CurrentMouseState.X < 388 && CurrentMouseState.Y > 305 && CurrentMouseState.Y < 331)
                    MenuSelection = 4; //Equip Check Mark

                if (CurrentMouseState.X > 681 && CurrentMouseState.X < 749 && CurrentMouseState.Y > 543 && CurrentMouseState.Y < 569)
                    MenuSelection = 2; //Back

                if (CurrentMouseState.X > 761 && CurrentMouseState.X < 829 && CurrentMouseState.Y > 543 && CurrentMouseState.Y < 569)
                    MenuSelection = 3; //Forward

                if (MouseMoved)
                {
                    // Toggles the selected upgrade's Equipped flag, then calls
                    // FigureUpgrades(false). Locked upgrades ignore the check mark.
                    if (MenuSelection == 4 && Upgrades[GameMenuSelectedUpgrade].Unlocked)
                    {
                        Upgrades[GameMenuSelectedUpgrade].Equipped = !Upgrades[GameMenuSelectedUpgrade].Equipped;
                        FigureUpgrades(false);
                    }
                    // Back walks downward from the current index until it finds an unlocked,
                    // equippable upgrade. For example, from index 5 it tries 4, 3 and so on down
                    // to 0, then wraps to 149.
                    if (MenuSelection == 2)
                    {
                        int I = 0;
                        do
                        {
                            MouseMoved = true;
                            I++;
                            GameMenuSelectedUpgrade--;
                            // Wrapping from -1 to 149 keeps the index inside the 150-entry
                            // Upgrades array.
                            if (GameMenuSelectedUpgrade < 0) GameMenuSelectedUpgrade = (150 - 1);
                            if (Upgrades[GameMenuSelectedUpgrade].Unlocked && Upgrades[GameMenuSelectedUpgrade].Equippable) break;
                        }
                        while (I <= 200 * 10);
                        if (I > 200 * 10) GameMenuSelectedUpgrade = 0;
                    }
                    if (MenuSelection == 3)
                    {
                        // This is the forward counterpart: it wraps past 149 to 0 and
                        // uses the same step cap and fallback.
                        int I = 0;
                        do
                        {
                            MouseMoved = true;
                            I++;
                            GameMenuSelectedUpgrade++;
                            if (GameMenuSelectedUpgrade > (150 - 1)) GameMenuSelectedUpgrade = 0;
                            if (Upgrades[GameMenuSelectedUpgrade].Unlocked && Upgrades[GameMenuSelectedUpgrade].Equippable) break;
                        }
                        while (I <= 200 * 10);
                        if (I > 200 * 10) GameMenuSelectedUpgrade = 0;
                    }
                }
            }

            //Hats Menu
            if (GameMenuMode == 3)
            {
                if (CurrentMouseState.X > 362 && CurrentMouseState.X < 388 && CurrentMouseState.Y > 305 && CurrentMouseState.Y < 331)
                    MenuSelection = 4; //Equip Check Mark

                if (CurrentMouseState.X > 681 && CurrentMouseState.X < 749 && CurrentMouseState.Y > 543 && CurrentMouseState.Y < 569)
                    MenuSelection = 2; //Back

                if (CurrentMouseState.X > 761 && CurrentMouseState.X < 829 && CurrentMouseState.Y > 543 && CurrentMouseState.Y < 569)
                    MenuSelection = 3; //Forward

                if (MouseMoved)
                {
                    if (MenuSelection == 4 && Upgrades[GameMenuSelectedUpgrade].Unlocked)
                    {
                        // Pressing the check mark on the hat Bob already wears sets HatRef to 0,
                        // which removes it. Any other hat's HatRef replaces the current one.
                        Bob.HatRef = Upgrades[GameMenuSelectedUpgrade].HatRef != Bob.HatRef ? Upgrades[GameMenuSelectedUpgrade].HatRef : (byte)0;
                        FigureUpgrades(false);
                    }
                    if (MenuSelection == 2)
                    {
                        int I = 0;
                        do
                        {
                            MouseMoved = true;
                            I++;
                            GameMenuSelectedUpgrade--;
                            if (GameMenuSelectedUpgrade < 0) GameMenuSelectedUpgrade = (150 - 1);
                            // && binds tighter than ||, so the walk stops at an unlocked hat or at
                            // index 0. Stepping by one with wraparound reaches 0 within 150 steps,
                            // so the 2000-step cap is never hit here.
                            if (Upgrades[GameMenuSelectedUpgrade].Unlocked && Upgrades[GameMenuSelectedUpgrade].Hat || GameMenuSelectedUpgrade == 0) break;
                        }
                        while (I <= 200 * 10);
                        if (I > 200 * 10) GameMenuSelectedUpgrade = 0;
                    }
                    if (MenuSelection == 3)
                    {
                        int I = 0;
                        do
                        {
                            MouseMoved = true;
                            I++;
                            GameMenuSelectedUpgrade++;
                            if (GameMenuSelectedUpgrade > (150 - 1)) GameMenuSelectedUpgrade = 0;
                            if (Upgrades[GameMenuSelectedUpgrade].Unlocked && Upgrades[GameMenuSelectedUpgrade].Hat || GameMenuSelectedUpgrade == 0) break;
                        }
                        while (I <= 200 * 10);
                        if (I > 200 * 10) GameMenuSelectedUpgrade = 0;
                    }
                }
            }

            //Costumes Menu
            if (GameMenuMode == 4)
            {
                if (CurrentMouseState.X > 362 && CurrentMouseState.X < 388 && CurrentMouseState.Y > 305 && CurrentMouseState.Y < 331)
                    MenuSelection = 4; //Equip Check Mark

                if (CurrentMouseState.X > 681 && CurrentMouseState.X < 749 && CurrentMouseState.Y > 543 && CurrentMouseState.Y < 569)
                    MenuSelection = 2; //Back

                if (CurrentMouseState.X > 761 && CurrentMouseState.X < 829 && CurrentMouseState.Y > 543 && CurrentMouseState.Y < 569)
                    MenuSelection = 3; //Forward

                if (MouseMoved)
                {
                    if (MenuSelection == 4 && Upgrades[GameMenuSelectedUpgrade].Unlocked)
                    {
                        // Works like the hat toggle above, using CostumeRef. Selecting the costume
                        // already worn sets CostumeRef to 0.
                        Bob.CostumeRef = Upgrades[GameMenuSelectedUpgrade].CostumeRef != Bob.CostumeRef ? Upgrades[GameMenuSelectedUpgrade].CostumeRef : (byte)0;
                        FigureUpgrades(false);
                    }
                    if (MenuSelection == 2)
                    {
                        int I = 0;
                        do
                        {
                            MouseMoved = true;
                            I++;
                            GameMenuSelectedUpgrade--;
                            if (GameMenuSelectedUpgrade < 0) GameMenuSelectedUpgrade = (150 - 1);
                            // As in the hats list, index 0 is always a stopping point, so the walk
                            // ends within 150 steps.
                            if (Upgrades[GameMenuSelectedUpgrade].Unlocked && Upgrades[GameMenuSelectedUpgrade].Costume || GameMenuSelectedUpgrade == 0) break;
                        }
                        while (I <= 200 * 10);
                        if (I > 200 * 10) GameMenuSelectedUpgrade = 0;
                    }
                    if (MenuSelection == 3)
                    {
                        int I = 0;
                        do
                        {
                            MouseMoved = true;
                            I++;
                            GameMenuSelectedUpgrade++;
                            if (GameMenuSelectedUpgrade > (150 - 1)) GameMenuSelectedUpgrade = 0;
                            if (Upgrades[GameMenuSelectedUpgrade].Unlocked && Upgrades[GameMenuSelectedUpgrade].Costume || GameMenuSelectedUpgrade == 0) break;
                        }
                        while (I <= 200 * 10);
                        if (I > 200 * 10) GameMenuSelectedUpgrade = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the pause menu from MenuSelection and GameMenuMode as last set by ProcessGameMenu.
        /// It draws the background, the five tab buttons, the body of the current tab and the exit
        /// button. The scraps tab also sets GameMenuInfoBox from the cursor position during
        /// drawing.
        /// </summary>
        private void DrawGameMenu()
        {
            spriteBatch.Draw(GameMenuBG, new Vector2(162, 170), Color.White);

            // A tab is drawn at full colour when hovered or when it is the open tab. Otherwise its
            // colour is multiplied by 0.5, which dims it.
            if (MenuSelection == 99 || GameMenuMode == 0) //Game Menu
                spriteBatch.Draw(GameMenuButton, new Vector2(175, 190), Color.White);
            else
                spriteBatch.Draw(GameMenuButton, new Vector2(175, 190), Color.White * 0.5f);

            if (MenuSelection == 100 || GameMenuMode == 1) //Scraps
                spriteBatch.Draw(ScrapsButton, new Vector2(262, 190), Color.White);
            else
                spriteBatch.Draw(ScrapsButton, new Vector2(262, 190), Color.White * 0.5f);

            if (MenuSelection == 101 || GameMenuMode == 2) //Equipment
                spriteBatch.Draw(EquipButton, new Vector2(384, 190), Color.White);
            else
                spriteBatch.Draw(EquipButton, new Vector2(384, 190), Color.White * 0.5f);

            if (MenuSelection == 102 || GameMenuMode == 3) //Hats
                spriteBatch.Draw(HatButton, new Vector2(479, 190), Color.White);
            else
                spriteBatch.Draw(HatButton, new Vector2(479, 190), Color.White * 0.5f);

            if (MenuSelection == 103 || GameMenuMode == 4) //Costumes
                spriteBatch.Draw(CostumeButton, new Vector2(564, 190), Color.White);
            else
                spriteBatch.Draw(CostumeButton, new Vector2(564, 190), Color.White * 0.5f);

            if (GameMenuMode == 0)
            {
                if (MenuSelection == 2)
                {
                    // The button art follows the two behaviours in ProcessGameMenu: a quit-to-menu
                    // button outside missions and an abort button inside them.
                    if (!MissionMode) spriteBatch.Draw(QuitGameButton, new Vector2(437, 371), Color.White);
                    else spriteBatch.Draw(AbortButtonArt, new Vector2(437, 371), Color.White);
                }
                else
                {
                    if (!MissionMode) spriteBatch.Draw(QuitGameButton, new Vector2(437, 371), Color.White * 0.5f);
                    else spriteBatch.Draw(AbortButtonArt, new Vector2(437, 371), Color.White * 0.5f);
                }
            }

            if (GameMenuMode == 1) //Scraps
            {
                // Scrap type 0 is skipped. Types are laid out 12 per row, 60 pixels apart
                // horizontally and 50 apart vertically, starting at (122, 244).
                for (int I = 1; I < NumOfScrapTypes; I++)
                {
                    int PSOffset = 0;
                    // Only the second row (types 12 to 23) shifts 60 pixels right. For example,
                    // type 13 is at column 1, row 1, giving x = 122 + 60 + 60 = 242 and y = 294.
                    if (I / 12 == 1) PSOffset = 60; //second row
                    // Consecutive scrap types are four entries apart in ScrapArt, and
                    // GlobalObjectAnimTimer / 100 picks the frame within that group. The count
                    // from BobsInventory is drawn 34 pixels to the right of the icon.
                    spriteBatch.Draw(ScrapArt[(I * 4) + (GlobalObjectAnimTimer / 100)], new Vector2(122 + I % 12 * 60 + PSOffset, 244 + I / 12 * 50), Color.White);
                    spriteBatch.DrawString(gameFont, BobsInventory[I] + "", new Vector2(156 + I % 12 * 60 + PSOffset, 244 + I / 12 * 50), Color.Black);

                    // Hovering over a 32 by 32 icon sets GameMenuInfoBox and stores the type in
                    // GameMenuInfoBoxRef. This method never clears GameMenuInfoBox.
                    if (CurrentMouseState.X > 122 + I % 12 * 60 + PSOffset && CurrentMouseState.X < 122 + 32 + I % 12 * 60 + PSOffset && CurrentMouseState.Y > 244 + I / 12 * 50 && CurrentMouseState.Y < 244 + 32 + I / 12 * 50)
                    {
                        GameMenuInfoBox = true;
                        GameMenuInfoBoxRef = I;
                    }
                }
            }

            if (GameMenuMode == 2) //Equip Menu for individual Equipments
            {
                // Shows the selected upgrade's art and its Text unwrapped. The hat and costume
                // tabs wrap their text with parseText instead.
                spriteBatch.Draw(UpgradeArt[GameMenuSelectedUpgrade], new Vector2(201, 250), Color.White);
                spriteBatch.DrawString(gameFont, Upgrades[GameMenuSelectedUpgrade].Text, new Vector2(290, 270), Color.Black);
                spriteBatch.DrawString(gameFont, "Equip?", new Vector2(290, 310), Color.Black);

                // The check image means the upgrade is equipped and the X means it is not. Either
                // one brightens when the cursor is over the box.
                if (Upgrades[GameMenuSelectedUpgrade].Equipped)
                {
                    if (MenuSelection == 4)
                        spriteBatch.Draw(CheckButton, new Vector2(362, 305), Color.White);
                    else
                        spriteBatch.Draw(CheckButton, new Vector2(362, 305), Color.White * 0.5f);
                }
                else
                {
                    if (MenuSelection == 4)
                        spriteBatch.Draw(XButton, new Vector2(362, 305), Color.White);
                    else
                        spriteBatch.Draw(XButton, new Vector2(362, 305), Color.White * 0.5f);
                }

                spriteBatch.DrawString(gameFont, "TOTAL STATS:", new Vector2(201, 380), Color.Black);
                // These totals come from SavedData, not from the selected upgrade. They are
                // refreshed only if FigureUpgrades or other code updates SavedData after a toggle.
                spriteBatch.DrawString(gameFont, "Fire Delay: " + SavedData.ReloadTime, new Vector2(201, 410), Color.Black);
                spriteBatch.DrawString(gameFont, "Fire Range: " + SavedData.ShotLifeSpan, new Vector2(201, 440), Color.Black);
                spriteBatch.DrawString(gameFont, "Fire Power: " + SavedData.ShotPower, new Vector2(201, 470), Color.Black);
                spriteBatch.DrawString(gameFont, "Fire Speed: " + SavedData.ShotSpeed, new Vector2(201, 500), Color.Black);
                spriteBatch.DrawString(gameFont, "Max Life: " + SavedData.MaxLife, new Vector2(381, 410), Color.Black);
                spriteBatch.DrawString(gameFont, "Max Speed: " + SavedData.MaxSpeed, new Vector2(381, 440), Color.Black);
                spriteBatch.DrawString(gameFont, "Coin Pickup: " + SavedData.CoinAdd, new Vector2(381, 470), Color.Black);

                if (MenuSelection == 2)
                    spriteBatch.Draw(MenuPrevButton, new Vector2(681, 543), Color.White);
                else
                    spriteBatch.Draw(MenuPrevButton, new Vector2(681, 543), Color.White * 0.5f);

                if (MenuSelection == 3)
                    spriteBatch.Draw(MenuNextButton, new Vector2(761, 543), Color.White);
                else
                    spriteBatch.Draw(MenuNextButton, new Vector2(761, 543), Color.White * 0.5f);
            }

            if (GameMenuMode == 3) //Equip Menu for individual Hats
            {
                // Index 0 stands for "no hat" in this tab, matching the stop at index 0 in the hat
                // walk. It shows the NoHat image instead of upgrade art and text.
                if (GameMenuSelectedUpgrade != 0)
                {
                    spriteBatch.Draw(UpgradeArt[GameMenuSelectedUpgrade], new Vector2(201, 250), Color.White);
                    spriteBatch.DrawString(gameFont, parseText(Upgrades[GameMenuSelectedUpgrade].Text, 450, gameFont), new Vector2(290, 260), Color.Black);
                }
                else
                    spriteBatch.Draw(NoHat, new Vector2(201, 250), Color.White);

                spriteBatch.DrawString(gameFont, "Equip?", new Vector2(290, 310), Color.Black);

                // The check image shows when the selected entry's HatRef equals the hat Bob wears
                // now. This is the same comparison the toggle in ProcessGameMenu uses.
                if (Upgrades[GameMenuSelectedUpgrade].HatRef == Bob.HatRef)
                {
                    if (MenuSelection == 4)
                        spriteBatch.Draw(CheckButton, new Vector2(362, 305), Color.White);
                    else
                        spriteBatch.Draw(CheckButton, new Vector2(362, 305), Color.White * 0.5f);
                }
                else
                {
                    if (MenuSelection == 4)
                        spriteBatch.Draw(XButton, new Vector2(362, 305), Color.White);
                    else
                        spriteBatch.Draw(XButton, new Vector2(362, 305), Color.White * 0.5f);
                }

                if (MenuSelection == 2)
                    spriteBatch.Draw(MenuPrevButton, new Vector2(681, 543), Color.White);
                else
                    spriteBatch.Draw(MenuPrevButton, new Vector2(681, 543), Color.White * 0.5f);

                if (MenuSelection == 3)
                    spriteBatch.Draw(MenuNextButton, new Vector2(761, 543), Color.White);
                else
                    spriteBatch.Draw(MenuNextButton, new Vector2(761, 543), Color.White * 0.5f);
            }

            if (GameMenuMode == 4) //Equip Menu for individual Costumes
            {
                if (GameMenuSelectedUpgrade != 0)
                {
                    spriteBatch.Draw(UpgradeArt[GameMenuSelectedUpgrade], new Vector2(201, 250), Color.White);
                    spriteBatch.DrawString(gameFont, parseText(Upgrades[GameMenuSelectedUpgrade].Text, 450, gameFont), new Vector2(290, 260), Color.Black);
                }
                else
                    spriteBatch.Draw(NoCostume, new Vector2(201, 250), Color.White);

                spriteBatch.DrawString(gameFont, "Equip?", new Vector2(290, 310), Color.Black);

                if (Upgrades[GameMenuSelectedUpgrade].CostumeRef == Bob.CostumeRef)
                {
                    if (MenuSelection == 4)
                        spriteBatch.Draw(CheckButton, new Vector2(362, 305), Color.White);
                    else
                        spriteBatch.Draw(CheckButton, new Vector2(362, 305), Color.White * 0.5f);
                }
                else
                {
                    if (MenuSelection == 4)
                        spriteBatch.Draw(XButton, new Vector2(362, 305), Color.White);
                    else
                        spriteBatch.Draw(XButton, new Vector2(362, 305), Color.White * 0.5f);
                }

                if (MenuSelection == 2)
                    spriteBatch.Draw(MenuPrevButton, new Vector2(681, 543), Color.White);
                else
                    spriteBatch.Draw(MenuPrevButton, new Vector2(681, 543), Color.White * 0.5f);

                if (MenuSelection == 3)
                    spriteBatch.Draw(MenuNextButton, new Vector2(761, 543), Color.White);
                else
                    spriteBatch.Draw(MenuNextButton, new Vector2(761, 543), Color.White * 0.5f);
            }

            // Selection 1 highlights this button. In ProcessGameMenu it closes the menu and
            // unpauses the game.
            if (MenuSelection == 1)
                spriteBatch.Draw(ExitButton, new Vector2(201, 546), Color.White);
            else
                spriteBatch.Draw(ExitButton, new Vector2(201, 546), Color.White * 0.5f);
        }
    }
}
