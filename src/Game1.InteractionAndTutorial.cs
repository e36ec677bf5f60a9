/*
 * Turns Bob's position into action at the hub and in missions. BobsTile and CitizenNearBob find
 * what he stands at, and CheckEButton acts on it once per fresh press of the interact key.
 * CheckStatusUpdate writes the matching HUD hint, checking the same cases in the same order, so
 * the hint names what a press will do. The tutorial runs beside this as a step counter whose
 * panels pause play. DrawTutorial and DrawStore draw those panels, a pointing arrow and the open
 * shop from the same shared fields.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Steamworks;

namespace Super_Mega_Bob
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Steam callbacks are pumped only while SteamActive is set; otherwise this does nothing
        /// each frame.
        /// </summary>
        private void SteamChecks()
        {
            if (SteamActive)
                SteamAPI.RunCallbacks();
        }

        /// <summary>
        /// The tile under Bob's centre: 32 pixel tiles, 31 columns.
        /// </summary>
        private int BobsTile()
        {
            // Adding 16 shifts the position to Bob's centre before dividing by the 32 pixel tile,
            // and the clamp keeps a Bob past the map edge on the border tile. For example, X 896
            // and Y 352 give column 912 / 32 = 28 and row 368 / 32 = 11, so the tile is 11 * 31 +
            // 28 = 369 when MapWidth is 31.
            int Column = Math.Clamp((int)(Bob.X + 16f) / 32, 0, MapWidth - 1);
            int Row = Math.Clamp((int)(Bob.Y + 16f) / 32, 0, MapHeight - 1);
            return Row * MapWidth + Column;
        }

        /// <summary>
        /// The first active citizen within about a tile of Bob, or -1.
        /// </summary>
        private int CitizenNearBob()
        {
            for (int i = 0; i < MaxNumOfCitizens; i++)
            {
                // The test is a square, strictly under 48 pixels on both axes. When several
                // citizens are that close, the lowest index wins.
                if (Citizens[i].Active && Math.Abs(Citizens[i].X - Bob.X) < 48 && Math.Abs(Citizens[i].Y - Bob.Y) < 48)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// On a fresh press of the interact key, acts on what Bob stands at. Every dialog it opens
        /// pauses the game, since the dialog handlers run only in the paused branch.
        /// </summary>
        private void CheckEButton()
        {
            // The game acts only on the frame where the key goes from up to down, so a held key
            // doesn't fire again every frame.
            if (!(CurrentKeyboardState.IsKeyDown(keyMapping[Actions.EKey]) && PreviousKeyboardState.IsKeyUp(keyMapping[Actions.EKey])))
                return;

            int Tile = BobsTile();
            int Citizen = CitizenNearBob();

            // The branches form a priority: a nearby citizen beats a shop tile, which beats the
            // portal and door tiles, so one press does exactly one thing.
            if (Citizen >= 0)
            {
                // Dividing the art index by 4 gives the citizen entry; CheckStatusUpdate uses the
                // same entry to name the citizen in its hint.
                CitizenRef = (byte)(Citizens[Citizen].Art / 4);
                CitConMode = true;
                GamePaused = true;
            }
            else if (ShopData[Tile] > 0)
            {
                // ShopData numbers shops from 1 and uses 0 for no shop, so subtracting 1 gives the
                // zero-based ShopReference that DrawStore multiplies by 10.
                ShopReference = (byte)(ShopData[Tile] - 1);
                // This is reset so each visit starts on the shop's first upgrade.
                ShopMenuUpgradeSelection = 0;
                ShopMode = true;
                GamePaused = true;
            }
            else if (!MissionMode && AnimBGData[Tile] == 6)
            {
                MissionSelect = true;
                GamePaused = true;
            }
            else if (!MissionMode && AnimBGData[Tile] == 5 && OverworldScreen < 4)
            {
                // A zone's door opens once its first mission is unlocked, which beating the first
                // boss of the zone before it does.
                byte[][] Locks = { StartZoneMissionLocks, SandZoneMissionLocks, ForestZoneMissionLocks, ScaryZoneMissionLocks, StormrockZoneMissionLocks };
                MissionData[][] Missions = { StartZoneMissionData, SandZoneMissionData, ForestZoneMissionData, ScaryZoneMissionData, StormrockZoneMissionData };
                // FindIndex gives -1 for a zone with no boss mission, and then the check below
                // reads the zone's own first lock. For the sand zone the first boss is mission 7,
                // so Locks[1][8] is read.
                int FirstBoss = Array.FindIndex(Missions[OverworldScreen], Mission => Mission.Boss);
                // The boss counts as beaten once the mission after it is unlocked. That is then
                // copied forward as the next zone's first lock, so the door stays open from then
                // on.
                if (Locks[OverworldScreen][FirstBoss + 1] == 1)
                    Locks[OverworldScreen + 1][0] = 1;

                // OverworldScreen is below 4 in this branch, so OverworldScreen + 1 stays within
                // the five zone arrays.
                if (Locks[OverworldScreen + 1][0] == 1)
                {
                    OverworldScreen++;
                    // OverworldDir is false when moving on and true when going back, and it is set
                    // before GenerateHomeMap builds the new screen.
                    OverworldDir = false;
                    WhiteOut = 1f;
                    GenerateHomeMap(true, false);
                }
                else
                {
                    LockedDoorMessage = "Beat this zone's first boss to open the way!";
                    ShowLockMessage = true;
                    GamePaused = true;
                }
            }
            else if (!MissionMode && AnimBGData[Tile] == 4 && OverworldScreen > 0)
            {
                OverworldScreen--;
                OverworldDir = true;
                WhiteOut = 1f;
                GenerateHomeMap(true, false);
            }
            else if (MissionMode && !BossMission && AnimBGData[Tile] == 5)
            {
                // The door stays shut while a miniboss is active, or while an uncleared room has a
                // challenge (type above 0) whose count is still below its goal. Once RoomCleared
                // is set the challenge is no longer checked, so passing back through that room
                // leaves its door open.
                if (Miniboss.Active || (!RoomCleared[CurrentRoomNumber] && RoomChallengeType > 0 && RoomChallengeCount < RoomChallengeGoal))
                {
                    LockedDoorMessage = Miniboss.Active ? "Defeat the miniboss to open the door!" : "Complete the room challenge to open the door!";
                    ShowLockMessage = true;
                    GamePaused = true;
                }
                else
                {
                    RoomCleared[CurrentRoomNumber] = true;
                    // Past the last room the mission ends instead: MissionClear pauses play and
                    // GlobalTimer is set back to 0.
                    if (CurrentRoomNumber + 1 < NumberOfRooms)
                    {
                        CurrentRoomNumber++;
                        MissionTransDirection = true;
                        LoadBattleRoom(CurrentRoomNumber);
                    }
                    else
                    {
                        MissionClear = true;
                        GamePaused = true;
                        GlobalTimer = 0;
                    }
                }
            }
            else if (MissionMode && !BossMission && AnimBGData[Tile] == 4 && CurrentRoomNumber > 0)
            {
                // This branch needs CurrentRoomNumber above 0, so the back door of room 0 does
                // nothing.
                CurrentRoomNumber--;
                MissionTransDirection = false;
                LoadBattleRoom(CurrentRoomNumber);
            }
        }

        /// <summary>
        /// Shows on the HUD what the interact key would do where Bob stands.
        /// </summary>
        private void CheckStatusUpdate()
        {
            int Tile = BobsTile();
            int Citizen = CitizenNearBob();
            string Key = keyMapping[Actions.EKey].ToString();

            // The message is cleared first, so a spot with nothing to do leaves no hint and
            // ShowStatusUpdate turns false.
            StatusUpdateMessage = null;
            // The cases follow CheckEButton's order. The forward-door hint shows even when the
            // next zone is locked, because the press then shows the lock message. Both door hints
            // are dropped on boss missions. With E bound, a door reads "Press E to go on".
            if (Citizen >= 0)
                StatusUpdateMessage = "Press " + Key + " to talk to " + CitizenThoughts[Citizens[Citizen].Art / 4].Name;
            else if (ShopData[Tile] > 0)
                StatusUpdateMessage = "Press " + Key + " to shop";
            else if (!MissionMode && AnimBGData[Tile] == 6)
                StatusUpdateMessage = "Press " + Key + " to pick a mission";
            else if (AnimBGData[Tile] == 5 && !BossMission && (MissionMode || OverworldScreen < 4))
                StatusUpdateMessage = "Press " + Key + " to go on";
            else if (AnimBGData[Tile] == 4 && !BossMission && (MissionMode ? CurrentRoomNumber > 0 : OverworldScreen > 0))
                StatusUpdateMessage = "Press " + Key + " to go back";

            ShowStatusUpdate = StatusUpdateMessage != null;
        }

        /// <summary>
        /// Steps: 0 walk for a second, 1 buy the berry bag at the shop, 2 shoot, 3 pick a mission (counted by
        /// the mission select). Each step's panel pauses the game until Enter or E closes it.
        /// </summary>
        private void ProcessTutorial(GameTime gameTime)
        {
            // While a panel is up, only a fresh Enter or E press does anything, and it both hides
            // the panel and unpauses. Returning here keeps steps from advancing under an open
            // panel.
            if (TutorialShow)
            {
                if ((CurrentKeyboardState.IsKeyDown(Keys.Enter) && PreviousKeyboardState.IsKeyUp(Keys.Enter)) ||
                    (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.EKey]) && PreviousKeyboardState.IsKeyUp(keyMapping[Actions.EKey])))
                {
                    TutorialShow = false;
                    GamePaused = false;
                }
                return;
            }

            // Any other pause, such as the shop or a talk, freezes the tutorial too. So the berry
            // bag bought in the shop is noticed on the first unpaused frame after the shop closes.
            if (GamePaused)
                return;

            // In step 0 the timer counts only the time Bob spends walking; a second is enough.
            if (TutorialStep > 0 || Bob.AccX != 0 || Bob.AccY != 0)
                TutorialTimer += gameTime.ElapsedGameTime.Milliseconds;
            // ElapsedGameTime.Milliseconds is the millisecond part of the frame time. At 16 ms a
            // frame, it takes 63 walking frames (1008 ms) to pass 1000.
            if (TutorialStep == 0 && TutorialTimer > 1000)
                TutorialRequirements[0] = true;
            if (TutorialStep == 1 && Upgrades[0].Unlocked)
                TutorialRequirements[1] = true;
            if (TutorialStep == 2 && Array.Exists(Shots, Shot => Shot.Active && Shot.Friendly))
                TutorialRequirements[2] = true;

            // Step 3 is never met here, so this advances only steps 0 to 2. Each advance resets
            // the timer and pauses on the next step's panel.
            if (TutorialStep < 3 && TutorialRequirements[TutorialStep])
            {
                TutorialStep++;
                TutorialTimer = 0;
                TutorialShow = true;
                GamePaused = true;
            }
        }

        private void DrawTutorial()
        {
            // From step 4 on the tutorial is over and nothing is drawn; below that, TutorialArt is
            // indexed by the step, 0 to 3.
            if (TutorialStep >= 4)
                return;

            if (TutorialShow)
            {
                spriteBatch.Draw(TutorialArt[TutorialStep], new Vector2(162, 170), Color.White);
                if (TutorialStep == 0)
                    spriteBatch.Draw(TutorialMovePic, new Vector2(180, 214), Color.White);
                if (TutorialStep == 2)
                    spriteBatch.Draw(TutorialShotPic, new Vector2(180, 214), Color.White);
                DrawText(gameFont, spriteBatch, "Press Enter to continue. . .", Color.Black, Color.White, 1f, 0f, new Vector2(ScreenWidth / 2, 556));
            }
            else if (!GamePaused && (TutorialStep == 1 || TutorialStep == 3))
            {
                // The arrow bobs over the shop in step 1 and over the mission portal in step 3.
                for (int i = 0; i < 713; i++)
                {
                    // Tiles are scanned in order, and the loop stops at the first shop or portal
                    // tile, drawing the arrow one tile above it. The position uses a fixed 31
                    // column layout: tile 567 gives x 288 and y 544.
                    if ((TutorialStep == 1 && ShopData[i] > 0) || (TutorialStep == 3 && AnimBGData[i] == 6))
                    {
                        // TutorialTimer keeps running after step 0, so dividing by 100 changes the
                        // arrow frame every 100 ms, and % 8 loops the eight frames every 800 ms.
                        spriteBatch.Draw(TutorialArrowArt[TutorialTimer / 100 % 8], new Vector2(i % 31 * 32, i / 31 * 32 - 32), Color.White);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Laid out on the hit boxes of ProcessStore: Exit at 201,546, buy at 201,300 (84 by 84),
        /// Prev at 681,535 and Next at 761,535.
        /// </summary>
        private void DrawStore()
        {
            if (!ShopMode)
                return;

            // Each shop has ten upgrades: ShopReference 8 with selection 0 reads Upgrades[80].
            int Selected = ShopReference * 10 + ShopMenuUpgradeSelection;

            spriteBatch.Draw(ShopIntArt[ShopReference], new Vector2(162, 170), Color.White);
            // ShopMenuSelection marks the highlighted control (1 Exit, 2 buy, 3 Prev, 4 Next).
            // Each control drawn here that isn't highlighted is dimmed to half strength.
            spriteBatch.Draw(UpgradeArt[Selected], new Vector2(201, 300), ShopMenuSelection == 2 ? Color.White : Color.White * 0.5f);
            spriteBatch.DrawString(gameFont, parseText(Upgrades[Selected].Text, 450, gameFont), new Vector2(300, 200), Color.Black);
            spriteBatch.DrawString(gameFont, Upgrades[Selected].Unlocked ? "Bought!" : "Click to buy", new Vector2(201, 390), Color.Black);

            spriteBatch.DrawString(gameFont, "Coins: " + Upgrades[Selected].CoinCost + " (you have " + SavedData.Coins + ")", new Vector2(300, 300), Color.Black);
            int Line = 0;
            // Only non-zero cost types are drawn, and Line advances only for those, so empty slots
            // leave no gaps between the rows 34 pixels apart.
            for (int i = 0; i < 5; i++)
            {
                byte Type = Upgrades[Selected].CostTypes[i];
                if (Type > 0)
                {
                    spriteBatch.Draw(ScrapArt[Type * 4], new Vector2(300, 330 + Line * 34), Color.White);
                    spriteBatch.DrawString(gameFont, ScrapNames[Type] + ": " + Upgrades[Selected].CostAmounts[i] + " (you have " + BobsInventory[Type] + ")", new Vector2(340, 334 + Line * 34), Color.Black);
                    Line++;
                }
            }

            spriteBatch.Draw(ExitButton, new Vector2(201, 546), ShopMenuSelection == 1 ? Color.White : Color.White * 0.5f);
            spriteBatch.Draw(MenuPrevButton, new Vector2(681, 535), ShopMenuSelection == 3 ? Color.White : Color.White * 0.5f);
            spriteBatch.Draw(MenuNextButton, new Vector2(761, 535), ShopMenuSelection == 4 ? Color.White : Color.White * 0.5f);
        }
    }
}
