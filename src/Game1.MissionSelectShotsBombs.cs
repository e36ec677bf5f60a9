/*
 * Draws the mission-select grid and starts the chosen mission, reads the player's fire and bomb
 * keys, and runs the fixed pools of shots, explosions and bombs. Shots, explosions and bombs are
 * stored in arrays with an Active flag. Shoot and Explode each claim the first inactive slot and
 * drop the request when the pool is full. ProcessBobsShooting and ProcessBombs create shots
 * through Shoot, and RunShots moves them, resolves hits on enemies, Bob and tiles, and calls
 * Explode when a shot ends. The Run and Process methods subtract elapsed milliseconds from their
 * timers, so each is meant to run once per update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Steamworks;

namespace Super_Mega_Bob
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Lays out 32 mission tiles in an 8-by-4 grid, with tile i in column i % 8 and row i / 8,
        /// placed 87 px apart across and 95 px apart down. For example, i = 10 is column 2, row 1,
        /// drawn at (338, 287). The tile under the mouse is drawn solid and the rest at half alpha.
        /// Clicking an unlocked tile loads that zone's mission and closes the screen.
        /// </summary>
        private void DrawMissionSelect()
        {
            // Set when the mouse is over tile i and cleared again at the end of each pass, so at
            // most one tile counts as hovered for any given i.
            bool FunctionFinished = false;

            // Escape closes the screen and unpauses, but the rest of this method still draws and
            // handles clicks for this frame.
            if (CurrentKeyboardState.IsKeyDown(Keys.Escape)) { MissionSelect = false; GamePaused = false; }

            spriteBatch.Draw(MissionSelectBG, new Vector2(162.0f, 170.0f), Color.White);

            // The value returned here decides whether a hovered unlocked tile starts its mission
            // this frame.
            bool CanClick = MoveMouseWithKeyboard(true);

            for (int i = 0; i < 32; i++)
            {
                // Bounds are strict, so a tile's hit box spans 86 px inside its 87 px cell. For i
                // = 10 the mouse must have 338 < X < 425 and 287 < Y < 374. The gaps between rows
                // are 95 px, so the mouse can sit in a gap between rows without hovering any tile.
                if (CurrentMouseState.X > 164 + i % 8 * 87 && CurrentMouseState.X < 251 + i % 8 * 87 && CurrentMouseState.Y > 192 + i / 8 * 95 && CurrentMouseState.Y < 279 + i / 8 * 95)
                {
                    FunctionFinished = true;

                    // Within this method the info box is only turned off, at the locked-tile
                    // branch below, so an earlier hover can leave it on.
                    GameMenuInfoBox = true;

                    GameMenuInfoBoxRef = i;
                }

                if (FunctionFinished == true) spriteBatch.Draw(MissionBG, new Vector2(164 + i % 8 * 87, 192 + i / 8 * 95), Color.White);
                else spriteBatch.Draw(MissionBG, new Vector2(164 + i % 8 * 87, 192 + i / 8 * 95), Color.White * 0.5f);

                // Defaults to 0, so for an OverworldScreen outside 0 to 4 every tile counts as
                // locked and shows "?".
                byte MissionLock = 0;

                //Get Current Screens Locks

                if (OverworldScreen == 0)
                {
                    MissionLock = StartZoneMissionLocks[i];
                }
                else if (OverworldScreen == 1)
                {
                    MissionLock = SandZoneMissionLocks[i];
                }
                else if (OverworldScreen == 2)
                {
                    MissionLock = ForestZoneMissionLocks[i];
                }
                else if (OverworldScreen == 3)
                {
                    MissionLock = ScaryZoneMissionLocks[i];
                }
                else if (OverworldScreen == 4)
                {
                    MissionLock = StormrockZoneMissionLocks[i];
                }

                // Only a lock value of 1 shows the mission number and allows a click. Any other
                // value draws a red "?".
                if (MissionLock == 1)
                {
                    if (FunctionFinished == true)
                    {
                        // The label is the 1-based mission number, drawn 43 px into the tile on
                        // both axes.
                        DrawText(gameFont, spriteBatch, (i + 1).ToString(), Color.Black, Color.LightBlue, 1.0f, 0.0f, new Vector2(164 + i % 8 * 87 + 43, 192 + i / 8 * 95 + 43));

                        // The order matters here. Boss data is read first, then the zone's map and
                        // battle map are prepared, and only then does LoadBattleRoom use
                        // CurrentRoomNumber as it stands after PrepareBattleMap.
                        if (CanClick == true)
                        {
                            // These are separate ifs, not else-ifs. OverworldScreen is one value,
                            // so only one of them matches, and this point is reached only for
                            // screens 0 to 4.
                            if (OverworldScreen == 0)
                            {
                                BossRef = StartZoneMissionData[i].BossRef;
                                BossMission = StartZoneMissionData[i].Boss;
                            }
                            if (OverworldScreen == 1)
                            {
                                BossRef = SandZoneMissionData[i].BossRef;
                                BossMission = SandZoneMissionData[i].Boss;
                            }
                            if (OverworldScreen == 2)
                            {
                                BossRef = ForestZoneMissionData[i].BossRef;
                                BossMission = ForestZoneMissionData[i].Boss;
                            }
                            if (OverworldScreen == 3)
                            {
                                BossRef = ScaryZoneMissionData[i].BossRef;
                                BossMission = ScaryZoneMissionData[i].Boss;
                            }
                            if (OverworldScreen == 4)
                            {
                                BossRef = StormrockZoneMissionData[i].BossRef;
                                BossMission = StormrockZoneMissionData[i].Boss;
                            }

                            //Correct Map
                            LoadMapData((byte)(OverworldScreen + 1));

                            // LoadMapData above is given OverworldScreen + 1, so zone 0 loads map
                            // 1 and zone 4 loads map 5.
                            MissionMode = true;
                            MissionTransDirection = true;

                            // The zone and the 0-based mission index choose the battle map. i is
                            // at most 31, so the byte cast loses nothing.
                            PrepareBattleMap(OverworldScreen, (byte)i);

                            LoadBattleRoom(CurrentRoomNumber);

                            // Leaving both the pause and select states returns control to the
                            // mission in the next frame.
                            GamePaused = false;
                            MissionSelect = false;

                            // Holds the 0-based index, while the tile label shows i + 1.
                            CurrentMissionNumber = (byte)i;

                            //Correct Mission Info
                            if (OverworldScreen == 0)
                            {
                                // Copies the zone's two scrap rewards, their amounts and the coin
                                // reward into the Mission fields for the mission that was just
                                // loaded.
                                MissionScrap1 = StartZoneMissionData[i].ScrapType1;
                                MissionScrap2 = StartZoneMissionData[i].ScrapType2;
                                MissionScrapAmount1 = StartZoneMissionData[i].ScrapAmount1;
                                MissionScrapAmount2 = StartZoneMissionData[i].ScrapAmount2;

                                MissionCoinAmount = StartZoneMissionData[i].CoinAmount;
                            }
                            else if (OverworldScreen == 1)
                            {
                                MissionScrap1 = SandZoneMissionData[i].ScrapType1;
                                MissionScrap2 = SandZoneMissionData[i].ScrapType2;
                                MissionScrapAmount1 = SandZoneMissionData[i].ScrapAmount1;
                                MissionScrapAmount2 = SandZoneMissionData[i].ScrapAmount2;

                                MissionCoinAmount = SandZoneMissionData[i].CoinAmount;
                            }
                            else if (OverworldScreen == 2)
                            {
                                MissionScrap1 = ForestZoneMissionData[i].ScrapType1;
                                MissionScrap2 = ForestZoneMissionData[i].ScrapType2;
                                MissionScrapAmount1 = ForestZoneMissionData[i].ScrapAmount1;
                                MissionScrapAmount2 = ForestZoneMissionData[i].ScrapAmount2;

                                MissionCoinAmount = ForestZoneMissionData[i].CoinAmount;
                            }
                            else if (OverworldScreen == 3)
                            {
                                MissionScrap1 = ScaryZoneMissionData[i].ScrapType1;
                                MissionScrap2 = ScaryZoneMissionData[i].ScrapType2;
                                MissionScrapAmount1 = ScaryZoneMissionData[i].ScrapAmount1;
                                MissionScrapAmount2 = ScaryZoneMissionData[i].ScrapAmount2;

                                MissionCoinAmount = ScaryZoneMissionData[i].CoinAmount;
                            }
                            else if (OverworldScreen == 4)
                            {
                                MissionScrap1 = StormrockZoneMissionData[i].ScrapType1;
                                MissionScrap2 = StormrockZoneMissionData[i].ScrapType2;
                                MissionScrapAmount1 = StormrockZoneMissionData[i].ScrapAmount1;
                                MissionScrapAmount2 = StormrockZoneMissionData[i].ScrapAmount2;

                                MissionCoinAmount = StormrockZoneMissionData[i].CoinAmount;
                            }

                            //Setup Boss If Present
                            if (BossMission == true) SetupBoss(BossRef);

                            // The tutorial advances only when it is waiting at step 3. At any
                            // other step, starting a mission leaves it unchanged.
                            if (TutorialStep == 3) TutorialStep++;
                        }
                    }
                    else
                    {
                        // Unlocked tiles that are not hovered show their number at half alpha.
                        DrawText(gameFont, spriteBatch, (i + 1).ToString(), Color.Black * 0.5f, Color.LightBlue * 0.5f, 1.0f, 0.0f, new Vector2(164 + i % 8 * 87 + 43, 192 + i / 8 * 95 + 43));
                    }
                }
                else
                {
                    if (FunctionFinished == true)
                    {
                        // Locked tiles never start a mission, even when clicked.
                        DrawText(gameFont, spriteBatch, "?", Color.Black, Color.Red, 1.0f, 0.0f, new Vector2(164 + i % 8 * 87 + 43, 192 + i / 8 * 95 + 43));

                        // The hovered tile has just set GameMenuInfoBoxRef to i, so this test
                        // holds and a locked mission never keeps the info box open.
                        if (i == GameMenuInfoBoxRef) GameMenuInfoBox = false;
                    }
                    else
                    {
                        DrawText(gameFont, spriteBatch, "?", Color.Black * 0.5f, Color.Red * 0.5f, 1.0f, 0.0f, new Vector2(164 + i % 8 * 87 + 43, 192 + i / 8 * 95 + 43));
                    }
                }

                FunctionFinished = false;
            }

            // The cursor is drawn after the tiles so it appears above them.
            spriteBatch.Draw(CursorArt, new Vector2(CurrentMouseState.X, CurrentMouseState.Y), Color.White);

            // The info box is drawn last, over both the grid and the cursor.
            if (GameMenuInfoBox == true)
            {
                DrawInfoBox();
            }
        }

        /// <summary>
        /// Reads the fire keys once per update. The laser, needing upgrade 139, and the main gun,
        /// needing upgrade 0, have separate reload timers but both reset to ReloadTime. For each,
        /// the first held direction wins and the others are skipped that frame. The bomb key is
        /// checked inside the main gun's reload window, so bombs can only be dropped when the main
        /// gun is ready.
        /// </summary>
        private void ProcessBobsShooting(GameTime gameTime)
        {
            Random random = new Random();

            // Bob.Radian drives the rotating shot from upgrade 134. At 0.08 per call it passes
            // 6.12 on about the 77th call (77 × 0.08 = 6.16), where it resets to 0, close to one
            // full turn.
            Bob.Radian = Bob.Radian + 0.08f;

            if (Bob.Radian > 6.12f) Bob.Radian = 0.0f;

            // Timers count down in milliseconds only while positive, so they can end a frame
            // slightly below zero. The checks use <= 0.
            if (BobsReloadTimer > 0) BobsReloadTimer -= gameTime.ElapsedGameTime.Milliseconds;

            if (LaserReloadTimer > 0) LaserReloadTimer -= gameTime.ElapsedGameTime.Milliseconds;

            // QuickDemonTimer grows at twice real time, so its 500 threshold below is reached
            // after about 250 ms.
            QuickDemonTimer += gameTime.ElapsedGameTime.Milliseconds * 2;

            // The laser checks the directions in the order right, left, up, down and fires at
            // twice ShotSpeed, with art 8 for horizontal shots, art 9 for vertical ones, and
            // explosion type 7. Damage is ShotPower + random.Next(0, ShotCritical), which yields
            // ShotPower to ShotPower + ShotCritical - 1. For example, power 10 with critical 5
            // gives 10 to 14. When ShotCritical is 0, Next(0, 0) returns 0.
            if (LaserReloadTimer <= 0)
            {
                bool AtLeastOneButtonPressed = false;

                if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.RightKey]) && Upgrades[139].Unlocked == true && Upgrades[139].Equipped == true && AtLeastOneButtonPressed == false)
                {
                    Shoot(true, Bob.X, Bob.Y, SavedData.ShotSpeed * 2.0f, 0.0f, 0.0f, 0.0f, 8, SavedData.ShotLifeSpan, 7, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    LaserReloadTimer = SavedData.ReloadTime;

                    AtLeastOneButtonPressed = true;
                }

                if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.LeftKey]) && Upgrades[139].Unlocked == true && Upgrades[139].Equipped == true && AtLeastOneButtonPressed == false)
                {
                    Shoot(true, Bob.X, Bob.Y, -SavedData.ShotSpeed * 2.0f, 0.0f, 0.0f, 0.0f, 8, SavedData.ShotLifeSpan, 7, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    LaserReloadTimer = SavedData.ReloadTime;

                    AtLeastOneButtonPressed = true;
                }

                if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.UpKey]) && Upgrades[139].Unlocked == true && Upgrades[139].Equipped == true && AtLeastOneButtonPressed == false)
                {
                    Shoot(true, Bob.X, Bob.Y, 0.0f, -SavedData.ShotSpeed * 2.0f, 0.0f, 0.0f, 9, SavedData.ShotLifeSpan, 7, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    LaserReloadTimer = SavedData.ReloadTime;

                    AtLeastOneButtonPressed = true;
                }

                if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.DownKey]) && Upgrades[139].Unlocked == true && Upgrades[139].Equipped == true && AtLeastOneButtonPressed == false)
                {
                    Shoot(true, Bob.X, Bob.Y, 0.0f, SavedData.ShotSpeed * 2.0f, 0.0f, 0.0f, 9, SavedData.ShotLifeSpan, 7, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    LaserReloadTimer = SavedData.ReloadTime;
                }
            }

            if (BobsReloadTimer <= 0)
            {
                bool AtLeastOneButtonPressed = false;

                // The bomb key fires on the press edge, meaning it is down now and was up in the
                // previous state, so holding it drops one bomb. A bomb takes the first free slot
                // of ten. If all ten are active, nothing is placed and the bomb count is kept.
                if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.ShiftKey]) && PreviousKeyboardState.IsKeyUp(keyMapping[Actions.ShiftKey]) && SavedData.Bombs > 0)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        if (Bombs[i].Active == false)
                        {
                            Bombs[i].Active = true;

                            // The fuse is 2000 ms and counts down in ProcessBombs.
                            Bombs[i].Timer = 2000;

                            // The position is truncated to int when stored.
                            Bombs[i].X = (int)Bob.X;
                            Bombs[i].Y = (int)Bob.Y;

                            SavedData.Bombs--;

                            break;
                        }
                    }
                }

                // The main gun checks the directions in the order down, up, left, right, and only
                // the first held key fires. Each direction first fires a straight shot, with art 0
                // and explosion type 0, then adds the extra shots from the equipped upgrades.
                if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.DownKey]) && ((Upgrades[0].Unlocked == true && Upgrades[0].Equipped == true)) && AtLeastOneButtonPressed == false)
                {
                    Shoot(true, Bob.X, Bob.Y, 0.0f, SavedData.ShotSpeed, 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    BobsReloadTimer = SavedData.ReloadTime;

                    // Upgrades 9 and 39 each add a parallel shot offset 12 px to one side and 16
                    // px behind Bob. Moving down, behind means Y - 16. The horizontal directions
                    // use 15 px behind and 12 px to the side.
                    if (Upgrades[9].Unlocked == true && Upgrades[9].Equipped == true && AtLeastOneButtonPressed == false) Shoot(true, Bob.X + 12, Bob.Y - 16, 0.0f, SavedData.ShotSpeed, 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    if (Upgrades[39].Unlocked == true && Upgrades[39].Equipped == true && AtLeastOneButtonPressed == false) Shoot(true, Bob.X - 12, Bob.Y - 16, 0.0f, SavedData.ShotSpeed, 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    // Upgrade 89 adds the two diagonals that lean forward, and upgrade 99 adds the
                    // two that lean backward, in all four directions. Each diagonal has ShotSpeed
                    // on both axes, so it moves about 1.41 times faster than a straight shot.
                    if (Upgrades[89].Unlocked == true && Upgrades[89].Equipped == true && AtLeastOneButtonPressed == false)
                    {
                        Shoot(true, Bob.X, Bob.Y, SavedData.ShotSpeed, SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                        Shoot(true, Bob.X, Bob.Y, -SavedData.ShotSpeed, SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));
                    }

                    if (Upgrades[99].Unlocked == true && Upgrades[99].Equipped == true && AtLeastOneButtonPressed == false)
                    {
                        Shoot(true, Bob.X, Bob.Y, SavedData.ShotSpeed, -SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                        Shoot(true, Bob.X, Bob.Y, -SavedData.ShotSpeed, -SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));
                    }

                    // With QuickDemonstrate on, a shot with double power, art 2 and explosion type
                    // 3 goes the opposite way at a fixed speed of 5. Here that is upward, at most
                    // once every 500 timer units, which is about 250 ms. The same rule applies in
                    // the other three directions.
                    if (QuickDemonstrate == true && QuickDemonTimer > 500)
                    {
                        Shoot(true, Bob.X, Bob.Y, 0.0f, -5.0f, 0.0f, 0.0f, 2, SavedData.ShotLifeSpan, 3, (SavedData.ShotPower * 2) + random.Next(0, SavedData.ShotCritical));

                        QuickDemonTimer = 0;
                    }

                    // Marks that this volley fired, which blocks the later directions and enables
                    // the shared extras and sound below.
                    AtLeastOneButtonPressed = true;
                }

                if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.UpKey]) && ((Upgrades[0].Unlocked == true && Upgrades[0].Equipped == true)) && AtLeastOneButtonPressed == false)
                {
                    Shoot(true, Bob.X, Bob.Y, 0.0f, -SavedData.ShotSpeed, 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    BobsReloadTimer = SavedData.ReloadTime;

                    if (Upgrades[9].Unlocked == true && Upgrades[9].Equipped == true && AtLeastOneButtonPressed == false) Shoot(true, Bob.X + 12, Bob.Y + 16, 0.0f, -SavedData.ShotSpeed, 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    if (Upgrades[39].Unlocked == true && Upgrades[39].Equipped == true && AtLeastOneButtonPressed == false) Shoot(true, Bob.X - 12, Bob.Y + 16, 0.0f, -SavedData.ShotSpeed, 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    if (Upgrades[89].Unlocked == true && Upgrades[89].Equipped == true && AtLeastOneButtonPressed == false)
                    {
                        Shoot(true, Bob.X, Bob.Y, SavedData.ShotSpeed, -SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                        Shoot(true, Bob.X, Bob.Y, -SavedData.ShotSpeed, -SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));
                    }

                    if (Upgrades[99].Unlocked == true && Upgrades[99].Equipped == true && AtLeastOneButtonPressed == false)
                    {
                        Shoot(true, Bob.X, Bob.Y, SavedData.ShotSpeed, SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                        Shoot(true, Bob.X, Bob.Y, -SavedData.ShotSpeed, SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));
                    }

                    if (QuickDemonstrate == true && QuickDemonTimer > 500)
                    {
                        Shoot(true, Bob.X, Bob.Y, 0.0f, 5.0f, 0.0f, 0.0f, 2, SavedData.ShotLifeSpan, 3, (SavedData.ShotPower * 2) + random.Next(0, SavedData.ShotCritical));

                        QuickDemonTimer = 0;
                    }

                    AtLeastOneButtonPressed = true;
                }

                if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.LeftKey]) && ((Upgrades[0].Unlocked == true && Upgrades[0].Equipped == true)) && AtLeastOneButtonPressed == false)
                {
                    Shoot(true, Bob.X, Bob.Y, -SavedData.ShotSpeed, 0.0f, 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    BobsReloadTimer =  SavedData.ReloadTime;

                    if (Upgrades[9].Unlocked == true && Upgrades[9].Equipped == true && AtLeastOneButtonPressed == false) Shoot(true, Bob.X + 15, Bob.Y + 12, -SavedData.ShotSpeed, 0.0f, 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    if (Upgrades[39].Unlocked == true && Upgrades[39].Equipped == true && AtLeastOneButtonPressed == false) Shoot(true, Bob.X + 15, Bob.Y - 12, -SavedData.ShotSpeed, 0.0f, 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    if (Upgrades[89].Unlocked == true && Upgrades[89].Equipped == true && AtLeastOneButtonPressed == false)
                    {
                        Shoot(true, Bob.X, Bob.Y, -SavedData.ShotSpeed, SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                        Shoot(true, Bob.X, Bob.Y, -SavedData.ShotSpeed, -SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));
                    }

                    if (Upgrades[99].Unlocked == true && Upgrades[99].Equipped == true && AtLeastOneButtonPressed == false)
                    {
                        Shoot(true, Bob.X, Bob.Y, SavedData.ShotSpeed, SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                        Shoot(true, Bob.X, Bob.Y, SavedData.ShotSpeed, -SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));
                    }

                    if (QuickDemonstrate == true && QuickDemonTimer > 500)
                    {
                        Shoot(true, Bob.X, Bob.Y, 5.0f, 0.0f, 0.0f, 0.0f, 2, SavedData.ShotLifeSpan, 3, (SavedData.ShotPower * 2) + random.Next(0, SavedData.ShotCritical));

                        QuickDemonTimer = 0;
                    }

                    AtLeastOneButtonPressed = true;
                }

                if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.RightKey]) && ((Upgrades[0].Unlocked == true && Upgrades[0].Equipped == true)) && AtLeastOneButtonPressed == false)
                {
                    Shoot(true, Bob.X, Bob.Y, SavedData.ShotSpeed, 0.0f, 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    BobsReloadTimer =  SavedData.ReloadTime;

                    if (Upgrades[9].Unlocked == true && Upgrades[9].Equipped == true && AtLeastOneButtonPressed == false) Shoot(true, Bob.X - 15, Bob.Y + 12, SavedData.ShotSpeed, 0.0f, 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    if (Upgrades[39].Unlocked == true && Upgrades[39].Equipped == true && AtLeastOneButtonPressed == false) Shoot(true, Bob.X - 15, Bob.Y - 12, SavedData.ShotSpeed, 0.0f, 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                    if (Upgrades[89].Unlocked == true && Upgrades[89].Equipped == true && AtLeastOneButtonPressed == false)
                    {
                        Shoot(true, Bob.X, Bob.Y, SavedData.ShotSpeed, SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                        Shoot(true, Bob.X, Bob.Y, SavedData.ShotSpeed, -SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));
                    }

                    if (Upgrades[99].Unlocked == true && Upgrades[99].Equipped == true && AtLeastOneButtonPressed == false)
                    {
                        Shoot(true, Bob.X, Bob.Y, -SavedData.ShotSpeed, SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                        Shoot(true, Bob.X, Bob.Y, -SavedData.ShotSpeed, -SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 2, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));
                    }

                    if (QuickDemonstrate == true && QuickDemonTimer > 500)
                    {
                        Shoot(true, Bob.X, Bob.Y, -5.0f, 0.0f, 0.0f, 0.0f, 2, SavedData.ShotLifeSpan, 3, (SavedData.ShotPower * 2) + random.Next(0, SavedData.ShotCritical));

                        QuickDemonTimer = 0;
                    }

                    AtLeastOneButtonPressed = true;
                }

                // These run once per volley, whatever direction fired. QuickDemonstrate adds four
                // diagonal shots with explosion type 0. Upgrade 134 adds one shot along Bob.Radian
                // at ShotSpeed. For example, Radian 0 gives velocity (ShotSpeed, 0), and Radian
                // near 1.57 gives about (0, ShotSpeed), pointing down the screen.
                if (AtLeastOneButtonPressed == true)
                {
                    if (QuickDemonstrate == true)
                    {
                        Shoot(true, Bob.X, Bob.Y, SavedData.ShotSpeed, SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                        Shoot(true, Bob.X, Bob.Y, SavedData.ShotSpeed, -SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                        Shoot(true, Bob.X, Bob.Y, -SavedData.ShotSpeed, SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));

                        Shoot(true, Bob.X, Bob.Y, -SavedData.ShotSpeed, -SavedData.ShotSpeed, 0.0f, 0.0f, 4, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));
                    }

                    if (Upgrades[134].Unlocked == true && Upgrades[134].Equipped == true)
                    {
                        double dist = SavedData.ShotSpeed;

                        Shoot(true, Bob.X, Bob.Y, (float)(0.0 + dist * Math.Cos(Bob.Radian)), (float)(0.0 + dist * Math.Sin(Bob.Radian)), 0.0f, 0.0f, 0, SavedData.ShotLifeSpan, 0, SavedData.ShotPower + random.Next(0, SavedData.ShotCritical));
                    }

                    // The sound plays once per main-gun volley, however many shots were made.
                    // Laser shots play nothing here.
                    BerryShot.Play(SFXVolume, 0.0f, 0.0f);
                }
            }
        }

        /// <summary>
        /// Fills the first inactive shot slot with every field passed in. If all NumOfMaxShots
        /// slots are active, the shot is silently dropped. XAcc and YAcc are added to speed at one
        /// tenth per update in RunShots. Being static, it reaches only static pool state.
        /// </summary>
        public static void Shoot(bool Friendly, float X, float Y, float XSpeed, float YSpeed, float XAcc, float YAcc, byte Art, int LifeSpan, byte ExplosionType, int Power)
        {
            for (int i = 0; i < NumOfMaxShots; i++)
            {
                if (Shots[i].Active == false)
                {
                    Shots[i].Active = true;

                    Shots[i].X = X;
                    Shots[i].Y = Y;

                    Shots[i].XAcc = XAcc;
                    Shots[i].YAcc = YAcc;

                    Shots[i].XSpeed = XSpeed;
                    Shots[i].YSpeed = YSpeed;

                    Shots[i].Art = Art;
                    Shots[i].LifeSpan = LifeSpan;

                    Shots[i].Friendly = Friendly;

                    Shots[i].ExplosionType = ExplosionType;

                    Shots[i].Power = Power;

                    break;
                }
            }
        }

        /// <summary>
        /// For each active shot, one update ages it, removes it when it leaves the bounds, moves
        /// it, then applies acceleration, then checks for a hit on an enemy or on Bob, then checks
        /// tiles. A shot deactivated by an earlier step still finishes the update, but every later
        /// test requires Active, so it can neither hit nor explode twice.
        /// </summary>
        private void RunShots(GameTime gameTime)
        {
            for (int i = 0; i < NumOfMaxShots; i++)
            {
                if (Shots[i].Active == true)
                {
                    // LifeSpan is in milliseconds. When it runs out, the shot explodes at its
                    // current position.
                    Shots[i].LifeSpan -= gameTime.ElapsedGameTime.Milliseconds;

                    if (Shots[i].LifeSpan <= 0)
                    {
                        Shots[i].Active = false;

                        Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);
                    }

                    // Leaving the area from -132 to 1124 on X or -132 to 868 on Y removes the shot
                    // with no explosion. The test uses the position from before this frame's move.
                    if (Shots[i].X > 1124 || Shots[i].X < -132 || Shots[i].Y > 868 || Shots[i].Y < -132) Shots[i].Active = false;

                    // Movement is applied per call rather than scaled by elapsed time. Position
                    // uses the speed from before this frame's acceleration. For example, XAcc 1
                    // adds 0.1 to XSpeed each update.
                    Shots[i].X += Shots[i].XSpeed;
                    Shots[i].Y += Shots[i].YSpeed;

                    Shots[i].XSpeed += Shots[i].XAcc / 10.0f;
                    Shots[i].YSpeed += Shots[i].YAcc / 10.0f;

                    if (Shots[i].Friendly == true)
                    {
                        for (int j = 0; j < NumOfEnemies; j++)
                        {
                            // Hits are tested at the shot's point offset by 16 against a 32x32
                            // enemy box. Only fully faded-in enemies (Alpha == 1) can be hit, and
                            // only by a shot still active, so a shot hits one enemy at most.
                            if (Shots[i].Active == true && Enemies[j].Active == true && Enemies[j].Alpha == 1 && Shots[i].X + 16.0f > Enemies[j].X && Shots[i].X + 16.0f < Enemies[j].X + 32.0f && Shots[i].Y + 16.0f > Enemies[j].Y && Shots[i].Y + 16.0f < Enemies[j].Y + 32.0f)
                            {
                                // An invincible enemy still stops the shot and shows its
                                // explosion, but it takes no damage and the Dink sound plays
                                // instead.
                                if (Enemies[j].Invincible == false)
                                {
                                    // GoodShots counts hits on enemies that can be damaged, not
                                    // the damage dealt.
                                    SavedData.GoodShots++;
                                    
                                    Shots[i].Active = false;

                                    Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);

                                    // This method does not check whether Life has reached zero.
                                    Enemies[j].Life -= Shots[i].Power;

                                    EnemyHurt.Play(SFXVolume, 0.0f, 0.0f);

                                    Enemies[j].DamageTimer = 0.8f;

                                    // Damage text is placed at the enemy position offset by
                                    // 16, the same offset used for the tile lookup below.
                                    PlaceDamageText((int)Enemies[j].X + 16, (int)Enemies[j].Y + 16, Shots[i].Power);
                                }
                                else
                                {
                                    Shots[i].Active = false;

                                    Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);

                                    Dink.Play(SFXVolume, 0.0f, 0.0f);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Enemy shots use the same +16 point against Bob's 32-by-32 box.
                        if (Shots[i].Active == true && Shots[i].X + 16.0f > Bob.X && Shots[i].X + 16.0f < Bob.X + 32.0f && Shots[i].Y + 16.0f > Bob.Y && Shots[i].Y + 16.0f < Bob.Y + 32.0f)
                        {
                            // DamageTaken counts hits, while the amount of damage is taken from
                            // Bob.Life.
                            SavedData.DamageTaken++;

                            Shots[i].Active = false;

                            Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);

                            Bob.Life -= Shots[i].Power;

                            BobHurt.Play(SFXVolume, 0.0f, 0.0f);

                            Bob.DamageTimer = 0.8f;

                            // The message is drawn centred 16 px across Bob's box, at his top
                            // edge, and shows the shot's Power.
                            PlaceQuickMessage((int)Bob.X + 16, (int)(Bob.Y), Color.Red, "Life -" + Shots[i].Power);
                        }
                    }

                    // Converts the shot's position to a tile index on a grid 31 tiles wide,
                    // offsetting by 16 and dividing by the tile size, 32. For example, a shot at
                    // (40, 20) gives (56/32) + (36/32)*31 = 1 + 1*31 = 32.
                    int TileRef = ((int)Shots[i].X + 16) / 32 + (((int)Shots[i].Y + 16) / 32 * 31);

                    // Only indexes 1 to 711 are tested. A tile value of 0 is empty and lets the
                    // shot pass, and shots already removed this frame are skipped.
                    if (TileRef > 0 && TileRef < 712 && TileData[TileRef] > 0 && Shots[i].Active == true)
                    {
                        // Tile 140 is cleared only by art 6 shots, the kind fired by bombs. Both
                        // the live TileData and the room's PrefabTileData copy are cleared. The
                        // room offset is RoomIndex × 713, so with RoomIndex 2 and TileRef 32 the
                        // prefab index is 1458.
                        if (TileData[TileRef] == 140 && Shots[i].Art == 6)
                        {
                            TileData[TileRef] = 0;

                            PrefabTileData[TileRef + RoomIndex[CurrentRoomNumber] * (31 * 23)] = 0;
                        }

                        // Any non-empty tile stops the shot, including a tile 140 cleared just
                        // above.
                        Shots[i].Active = false;

                        Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);

                        // Only explosion type 1, used by bomb shots, plays a sound on a tile hit.
                        if (Shots[i].ExplosionType == 1) Explosion1.Play(SFXVolume, 0.0f, 0.0f);
                    }
                }
            }
        }

        /// <summary>
        /// Claims the first free explosion slot and restarts its animation at 0. When all
        /// NumOfMaxExplosions slots are busy, the explosion is dropped. The Art value is the
        /// ExplosionType passed by the caller.
        /// </summary>
        private static void Explode(byte Art, float X, float Y)
        {
            for (int i = 0; i < NumOfMaxExplosions; i++)
            {
                if (Explosions[i].Active == false)
                {
                    Explosions[i].Active = true;

                    Explosions[i].AnimTimer = 0;

                    Explosions[i].Art = Art;

                    Explosions[i].X = X;
                    Explosions[i].Y = Y;

                    break;
                }
            }
        }

        /// <summary>
        /// Only ages and retires explosions. Nothing in this method draws them.
        /// </summary>
        private void RunExplosions(GameTime gameTime)
        {
            for (int i = 0; i < NumOfMaxExplosions; i++)
            {
                if (Explosions[i].Active == true)
                {
                    Explosions[i].AnimTimer += gameTime.ElapsedGameTime.Milliseconds;

                    // An explosion stays active until 200 milliseconds have built up
                    // in AnimTimer.
                    if (Explosions[i].AnimTimer >= 200) Explosions[i].Active = false;
                }
            }
        }

        /// <summary>
        /// Counts down the fuses of the ten bomb slots filled by ProcessBobsShooting. When a fuse
        /// reaches 0 or below, the bomb is freed, an art 0 explosion and a sound play at its
        /// position, and eight shots are fired. Each shot needs a free Shots slot, so if the shot
        /// pool is nearly full, some of the eight are dropped.
        /// </summary>
        private void ProcessBombs(GameTime gameTime)
        {
            for (int i = 0; i < 10; i++)
            {
                if (Bombs[i].Active == true)
                {
                    // The timer is in milliseconds, starting from the 2000 set when the bomb is
                    // placed.
                    Bombs[i].Timer -= gameTime.ElapsedGameTime.Milliseconds;

                    if (Bombs[i].Timer <= 0)
                    {
                        Bombs[i].Active = false;

                        Explode(0, Bombs[i].X, Bombs[i].Y);

                        Explosion1.Play(SFXVolume, 0.0f, 0.0f);

                        // A detonated bomb fires eight art 6 shots, which can break tile 140, at
                        // speed 4 in every 45-degree direction. Each shot lives 10000 ms and
                        // deals 200 damage.
                        Shoot(true, Bombs[i].X, Bombs[i].Y, 0.0f, -4.0f, 0.0f, 0.0f, 6, 10000, 1, 200);
                        Shoot(true, Bombs[i].X, Bombs[i].Y, 4.0f, -4.0f, 0.0f, 0.0f, 6, 10000, 1, 200);
                        Shoot(true, Bombs[i].X, Bombs[i].Y, 4.0f, 0.0f, 0.0f, 0.0f, 6, 10000, 1, 200);

                        // As with other diagonals, these move about 5.66 px per update, against 4
                        // for the straight shots.
                        Shoot(true, Bombs[i].X, Bombs[i].Y, 4.0f, 4.0f, 0.0f, 0.0f, 6, 10000, 1, 200);
                        Shoot(true, Bombs[i].X, Bombs[i].Y, 0.0f, 4.0f, 0.0f, 0.0f, 6, 10000, 1, 200);
                        Shoot(true, Bombs[i].X, Bombs[i].Y, -4.0f, 4.0f, 0.0f, 0.0f, 6, 10000, 1, 200);

                        Shoot(true, Bombs[i].X, Bombs[i].Y, -4.0f, 0.0f, 0.0f, 0.0f, 6, 10000, 1, 200);
                        Shoot(true, Bombs[i].X, Bombs[i].Y, -4.0f, -4.0f, 0.0f, 0.0f, 6, 10000, 1, 200);
                    }
                }
            }
        }
    }
}
