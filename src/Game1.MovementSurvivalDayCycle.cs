/*
 * Handles one frame of several gameplay pieces on the shared Game1 state: drawing the
 * room-challenge intro panel, moving Bob from keyboard input with collision correction, steering
 * the mouse with keys, setting up and running survival mode, and advancing the day/night lighting
 * cycle. Each method reads keyboard and mouse snapshots captured elsewhere, so the edge-triggered
 * checks depend on those snapshots being refreshed once per frame. StartSurvivalMode must run
 * before RunSurvivalMode is called each update, because the latter relies on the interval and Bob
 * stats set there. In ProcessDayCycle the fades and colour steps advance a fixed amount per call,
 * so their speed depends on how often it runs, while phase lengths use elapsed milliseconds.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Steamworks;
#endregion

namespace Super_Mega_Bob
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws the challenge backdrop, a pulsing instruction image and, for challenge types 1 and
        /// 2, the goal text. Any other type shows only the backdrop and image. The zoom state is
        /// advanced here, so the pulse moves only while this is drawn each frame.
        /// </summary>
        private void DrawRoomChallenge()
        {
            spriteBatch.Draw(RoomChallengeBG, new Vector2(162, 170), Color.White);

            // Eases the zoom by 1/80 of the remaining gap per call toward 1.3 or 0.8. The approach
            // is asymptotic and never reaches those targets, so the flips at 1.25 and 0.85 are
            // what reverse it. For example, from 1.0 heading up, the first step gives 1.0 + 0.3/80
            // = 1.00375.
            if (InstroZoom == true)
                InstroZoomLevel += (1.3f - InstroZoomLevel) / 80f;
            else
                InstroZoomLevel -= (InstroZoomLevel - 0.8f) / 80f;

            if (InstroZoomLevel > 1.25f)
                InstroZoom = false;

            if (InstroZoomLevel < 0.85f)
                InstroZoom = true;

            // The rectangle is centred on (512, 425) with a 300x150 base size scaled by the zoom;
            // at zoom 1.0 it spans (362, 350) to (662, 500). InstroCount must be a valid index
            // into Instros.
            spriteBatch.Draw(Instros[InstroCount], new Rectangle(512 - (int)(150 * InstroZoomLevel), 425 - (int)(75 * InstroZoomLevel), (int)(300 * InstroZoomLevel), (int)(150 * InstroZoomLevel)), Color.White);

            if (RoomChallengeType == 1)
            {
                DrawText(gameFont, spriteBatch, "In order to clear this room you must destroy:", Color.Black, Color.White, 1f, 0f, new Vector2(512, 240));
                DrawText(gameFont, spriteBatch, RoomChallengeGoal + " enemies", Color.Black, Color.White, 1f, 0f, new Vector2(512, 280));
                DrawText(gameFont, spriteBatch, "Press enter to proceed!", Color.Black, Color.White, 1f, 0f, new Vector2(512, 320));
            }

            if (RoomChallengeType == 2)
            {
                DrawText(gameFont, spriteBatch, "In order to clear this room you must collect:", Color.Black, Color.White, 1f, 0f, new Vector2(512, 240));
                DrawText(gameFont, spriteBatch, RoomChallengeGoal + " coins", Color.Black, Color.White, 1f, 0f, new Vector2(512, 280));
                DrawText(gameFont, spriteBatch, "Press enter to proceed!", Color.Black, Color.White, 1f, 0f, new Vector2(512, 320));
            }
        }

        /// <summary>
        /// Applies one frame of Bob's input-driven acceleration, moves him by the truncated
        /// velocity and then lets CheckObjectCollision correct the position. It also opens the
        /// in-game menu on an Escape press.
        /// </summary>
        private void MoveBob()
        {
            bool VerticalMovement = false;
            bool HorizontalMovement = false;

            // Escape must be down now and up in the previous snapshot, so holding it opens the
            // menu once. Nothing happens while the game is already paused or in the shop.
            if (CurrentKeyboardState.IsKeyDown(Keys.Escape) && PreviousKeyboardState.IsKeyUp(Keys.Escape))
            {
                if (GamePaused == false && ShopMode == false)
                {
                    ShowGameMenu = true;
                    GamePaused = true;

                    // For menu modes 3 and 4 the selection is preset to the upgrade matching the
                    // hat or costume Bob is wearing. The scan covers the first 150 upgrades, the
                    // last unlocked match wins, and index 0 is used when none match.
                    if (GameMenuMode == 3)
                    {
                        int CostumeSelected = 0;

                        for (int i = 0; i < 150; i++)
                        {
                            if (Upgrades[i].HatRef == Bob.HatRef && Upgrades[i].Unlocked == true)
                                CostumeSelected = i;
                        }

                        GameMenuSelectedUpgrade = CostumeSelected;
                    }

                    if (GameMenuMode == 4)
                    {
                        int CostumeSelected = 0;

                        for (int i = 0; i < 150; i++)
                        {
                            if (Upgrades[i].CostumeRef == Bob.CostumeRef && Upgrades[i].Unlocked == true)
                                CostumeSelected = i;
                        }

                        GameMenuSelectedUpgrade = CostumeSelected;
                    }
                }
            }

            // Up and down are checked separately. Holding both applies the up step and then the
            // down step, which roughly cancel, and still counts as vertical input, so no decay
            // happens. Each step is clamped to ±MaxYSpeed.
            if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.WKey]))
            {
                Bob.AccY -= Bob.Speed;
                if (Bob.AccY < -1 * Bob.MaxYSpeed)
                    Bob.AccY = -1f * Bob.MaxYSpeed;
                VerticalMovement = true;
            }

            if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.SKey]))
            {
                Bob.AccY += Bob.Speed;
                if (Bob.AccY > Bob.MaxYSpeed)
                    Bob.AccY = Bob.MaxYSpeed;

                VerticalMovement = true;
            }

            // With no vertical input the velocity decays by Speed toward zero and snaps to 0 once
            // within 0.5. With Speed 0.5, AccY 2 goes to 1.5, 1.0, 0.5 and then 0.
            if (VerticalMovement == false)
            {
                if (Bob.AccY > 0)
                {
                    if (Bob.AccY > 0.5f)
                        Bob.AccY -= Bob.Speed;
                    else
                        Bob.AccY = 0f;
                }
                else if (Bob.AccY < 0)
                {
                    if (Bob.AccY < -0.5f)
                        Bob.AccY += Bob.Speed;
                    else
                        Bob.AccY = 0f;
                }
            }

            // Direction is set true when accelerating toward negative X and false toward positive
            // X. Holding both keys leaves it false, because D is checked last.
            if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.AKey]))
            {
                Bob.Direction = true;
                Bob.AccX -= Bob.Speed;
                if (Bob.AccX < -1 * Bob.MaxXSpeed)
                    Bob.AccX = -1f * Bob.MaxXSpeed;
                HorizontalMovement = true;
            }

            if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.DKey]))
            {
                Bob.Direction = false;
                Bob.AccX += Bob.Speed;

                if (Bob.AccX > Bob.MaxXSpeed)
                    Bob.AccX = Bob.MaxXSpeed;

                HorizontalMovement = true;
            }

            // Same decay rule as the vertical axis, applied to AccX.
            if (HorizontalMovement == false)
            {
                if (Bob.AccX > 0)
                {
                    if (Bob.AccX > 0.5f)
                        Bob.AccX -= Bob.Speed;
                    else
                        Bob.AccX = 0f;
                }
                else if (Bob.AccX < 0f)
                {
                    if (Bob.AccX < -0.5f)
                        Bob.AccX += Bob.Speed;
                    else
                        Bob.AccX = 0f;
                }
            }

            // The cast truncates toward zero, so a velocity below 1 in magnitude moves Bob nothing
            // this frame. For example, AccX 1.7 moves 1 pixel and -0.5 moves 0.
            Bob.X += (int)Bob.AccX;
            Bob.Y += (int)Bob.AccY;

            #region OPT 3
            Vector3 ColorShift = new Vector3(0, 0, 100f);
            // The collision check works on Bob's already-moved position and returns a corrected
            // one. Only its X and Y are copied back, truncated to whole pixels.
            Vector3 Result = CheckObjectCollision(Bob);

            Bob.X = (int)Result.X;
            Bob.Y = (int)Result.Y;
            #endregion
        }

        /// <summary>
        /// Lets the keys mapped to up, down, left and right nudge the cursor by 5 pixels per call,
        /// and reports whether a shot was requested by left click or Enter. With DrawCycle false a
        /// shot needs a fresh press (down now, up before); with DrawCycle true, holding the button
        /// or key counts on every call.
        /// </summary>
        private bool MoveMouseWithKeyboard(bool DrawCycle)
        {
            bool MouseShot = false;

            int x = 0, y = 0;

            // When opposite keys are held, the later check wins: Up overrides Down and Left
            // overrides Right.
            if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.DownKey]))
                y = 5;
            if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.UpKey]))
                y = -5;
            if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.RightKey]))
                x = 5;
            if (CurrentKeyboardState.IsKeyDown(keyMapping[Actions.LeftKey]))
                x = -5;

            // The new position is relative to the CurrentMouseState snapshot rather than a live
            // read, and it is set on every call even when no key is held.
            Mouse.SetPosition(CurrentMouseState.X + x, CurrentMouseState.Y + y);

            if (DrawCycle == false)
            {
                if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    MouseShot = true;
            }
            else
            {
                if (CurrentMouseState.LeftButton == ButtonState.Pressed)
                    MouseShot = true;
            }

            if (DrawCycle == false)
            {
                if (CurrentKeyboardState.IsKeyDown(Keys.Enter) && PreviousKeyboardState.IsKeyUp(Keys.Enter))
                    MouseShot = true;
            }
            else
            {
                if (CurrentKeyboardState.IsKeyDown(Keys.Enter))
                    MouseShot = true;
            }

            return MouseShot;
        }

        /// <summary>
        /// Resets game state, then configures survival: game mode 3, tutorial skipped, Bob's speed
        /// caps and life taken from SavedData, a fixed acceleration of 0.5, and reload time forced
        /// to 250. SurvivalInterval starts at 3000 ms between spawns and is shortened by
        /// RunSurvivalMode.
        /// </summary>
        private void StartSurvivalMode()
        {
            ResetGameVariables(false);

            GameMode = 3;
            WhiteOutDirection = false;
            GlobalTimer = 0;
            StoryNumber = 0;
            SetStoryVariables(0);

            OverworldDir = false;

            SurvivalMode = true;
            Bob.Active = true;

            Bob.MaxXSpeed = SavedData.MaxSpeed;
            Bob.MaxYSpeed = SavedData.MaxSpeed;

            Bob.Speed = 0.5f;
            Bob.Life = SavedData.MaxLife;
            Bob.MaxLife = SavedData.MaxLife;

            Upgrades[0].Unlocked = true;
            TutorialStep = 5;
            TutorialShow = false;

            SavedData.ReloadTime = 250;

            SurvivalInterval = 3000;
        }

        /// <summary>
        /// On each update, converts accumulated kills into random stat upgrades, then spawns
        /// enemies on a shrinking timer.
        /// </summary>
        private void RunSurvivalMode(GameTime gameTime)
        {
            // GlobalTimer is zeroed by StartSurvivalMode and by each timed spawn below, so it
            // measures the time since the last spawn.
            GlobalTimer += gameTime.ElapsedGameTime.Milliseconds;

            // Runs only once Kills exceeds 1 and then clears it, so each pair of kills grants one
            // roll on life-or-speed and one on reload-or-range; both rolls compare against
            // 50 as a percentage.
            if (SavedData.Kills > 1)
            {
                Random RandGen = new Random();

                // Life rises by one while max life is under 40. Speed rises by 0.1 while
                // SavedData.MaxSpeed is below 8, so the last step may take it just past 8. When
                // the chosen stat is already capped, that roll grants nothing.
                if (RandGen.Next(0, 100) < 50)
                {
                    if (Bob.MaxLife < 40)
                    {
                        Bob.MaxLife++;
                        Bob.Life++;
                    }
                }
                else
                {
                    if (SavedData.MaxSpeed < 8)
                    {
                        SavedData.MaxSpeed += 0.1f;
                        Bob.MaxXSpeed += 0.1f;
                        Bob.MaxYSpeed += 0.1f;
                    }
                }

                // Reload time drops by 5 per roll with a floor of 10. Shot lifespan and Bob's shot
                // duration grow by 10 with no cap.
                if (RandGen.Next(0, 100) < 50)
                {
                    SavedData.ReloadTime -= 5;
                    if (SavedData.ReloadTime < 10)
                        SavedData.ReloadTime = 10;
                }
                else
                {
                    SavedData.ShotLifeSpan += 10;
                    Bob.ShotDuration += 10;
                }

                SavedData.Kills = 0;

                // Shot speed grows on every upgrade regardless of the rolls. The saved value and
                // Bob's value rise by different amounts, 0.05 and 0.3.
                SavedData.ShotSpeed += 0.05f;
                Bob.ShotSpeed += 0.3f;
            }

            // Each time the timer passes the interval, one left-edge enemy spawns and the interval
            // shrinks by 25 ms down to a floor of 100. Starting at 3000, it reaches the floor
            // after (3000 - 100) / 25 = 116 spawns.
            if (GlobalTimer > SurvivalInterval)
            {
                GlobalTimer = 0;

                SurvivalInterval -= 25;

                if (SurvivalInterval < 100)
                    SurvivalInterval = 100;

                // Uses the first inactive slot in the pool and stops there. If every slot is
                // active, no enemy spawns, but the timer still resets and the interval still
                // shrinks.
                for (int p = 0; p < NumOfEnemies; p++)
                {
                    if (Enemies[p].Active == false)
                    {
                        Random RandGen = new Random();

                        Enemies[p].Active = true;

                        Enemies[p].AccX = 2;
                        Enemies[p].AccY = 2;
                        Enemies[p].MaxXSpeed = 2;
                        Enemies[p].MaxYSpeed = 2;
                        Enemies[p].Life = 25;
                        Enemies[p].AIType = 100;
                        Enemies[p].ShotDuration = 1200;
                        Enemies[p].ShotTime = 1000;
                        Enemies[p].ShotSpeed = 3;
                        Enemies[p].TileRef = 0;
                        Enemies[p].Art = 1;
                        // Spawns just off the left edge at a random height from 0 to 727.
                        Enemies[p].X = -40;
                        Enemies[p].Y = RandGen.Next(0, 728);
                        Enemies[p].AITimer1 = 0;
                        Enemies[p].AITimer2 = 0;
                        Enemies[p].Invincible = false;
                        Enemies[p].ShotPower = 1;
                        Enemies[p].ShotType = 1;
                        Enemies[p].ScrapType1 = 1;
                        Enemies[p].ScrapType2 = 1;
                        Enemies[p].HatRef = 0;
                        Enemies[p].CostumeRef = 0;
                        break;
                    }
                }
            }

            // Within 50 ms of the interval a second, weaker enemy spawns from the
            // bottom edge once the timer is within that many milliseconds of the interval, and it
            // fires every frame in that window until the pool runs out of inactive slots.
            if (GlobalTimer > SurvivalInterval - 50)
            {
                // The timed block above resets GlobalTimer to 0, and the interval never falls
                // below 100, so this block cannot also run in the frame of a reset.
                for (int p = 0; p < NumOfEnemies; p++)
                {
                    if (Enemies[p].Active == false)
                    {
                        Random RandGen = new Random();

                        Enemies[p].Active = true;

                        Enemies[p].AccX = 2;
                        Enemies[p].AccY = 2;
                        Enemies[p].MaxXSpeed = 2;
                        Enemies[p].MaxYSpeed = 2;
                        Enemies[p].Life = 12;
                        Enemies[p].AIType = 99;
                        Enemies[p].ShotDuration = 1200;
                        Enemies[p].ShotTime = 1000;
                        Enemies[p].ShotSpeed = 3;
                        Enemies[p].TileRef = 0;
                        Enemies[p].Art = 0;
                        // Appears at a random X in [0, ScreenWidth) on the bottom edge, with
                        // AIType 99 and less than half the left-edge enemy's life (12 against 25).
                        Enemies[p].X = RandGen.Next(0, ScreenWidth);
                        Enemies[p].Y = ScreenHeight;
                        Enemies[p].AITimer1 = 0;
                        Enemies[p].AITimer2 = 0;
                        Enemies[p].Invincible = false;
                        Enemies[p].ShotPower = 1;
                        Enemies[p].ShotType = 1;
                        Enemies[p].ScrapType1 = 1;
                        Enemies[p].ScrapType2 = 1;
                        Enemies[p].HatRef = 0;
                        Enemies[p].CostumeRef = 0;

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Advances the four-phase cycle held in DayStep (0 → 1 → 2 → 3 → 0). It fades point
        /// lights, steps the ambient colour toward the current phase's target and, after each
        /// phase's duration, runs a fade into the next phase. Phases 0 and 2 last 180 s and phases
        /// 1 and 3 last 90 s of accumulated update time.
        /// </summary>
        private void ProcessDayCycle(GameTime gameTime)
        {
            // Lights ramp up by 0.01 per call in phases 1 to 3 and down in phase 0, stopping once
            // they reach or pass the limit. A full ramp takes about 100 calls.
            if (DayStep > 0)
            {
                for (int i = 0; i < NumOfLights; i++)
                {
                    if (_lights[i].Power < 1)
                        _lights[i].Power += 0.01f;
                }
            }
            else
            {
                for (int i = 0; i < NumOfLights; i++)
                {
                    if (_lights[i].Power > 0)
                        _lights[i].Power -= 0.01f;
                }
            }

            DayCycleTime += gameTime.ElapsedGameTime.Milliseconds;

            // Each channel moves 0.5 per call toward its destination. Every target here is a whole
            // number, so a channel starting on a multiple of 0.5 lands on it exactly. Going from
            // white to (215, 166, 172), green needs (255 - 166) / 0.5 = 178 calls.
            if (AmbientDestinationColors.X < AmbientColors.X)
                AmbientColors.X -= 0.5f;
            else if (AmbientDestinationColors.X > AmbientColors.X)
                AmbientColors.X += 0.5f;

            if (AmbientDestinationColors.Y < AmbientColors.Y)
                AmbientColors.Y -= 0.5f;
            else if (AmbientDestinationColors.Y > AmbientColors.Y)
                AmbientColors.Y += 0.5f;

            if (AmbientDestinationColors.Z < AmbientColors.Z)
                AmbientColors.Z -= 0.5f;
            else if (AmbientDestinationColors.Z > AmbientColors.Z)
                AmbientColors.Z += 0.5f;

            // Rain darkens every channel by the truncated RainAlpha × 60; for example, RainAlpha
            // 0.5 turns 255 into 225.
            if (RainMode == false)
                _ambientLight = new Color((int)AmbientColors.X, (int)AmbientColors.Y, (int)AmbientColors.Z);
            else
                _ambientLight = new Color((int)AmbientColors.X - (int)(RainAlpha * 60f), (int)AmbientColors.Y - (int)(RainAlpha * 60f), (int)AmbientColors.Z - (int)(RainAlpha * 60f));

            // Once a phase's time is up, a Steam achievement is set and stats are stored on every
            // call while DayTransitionFade climbs 0.01 per call to 1. Only then does DayStep
            // advance, the timer reset and the destination switch to the new phase's colour. Until
            // the time is up, the destination is held at the current phase's colour.
            if (DayStep == 0)
            {
                if (DayCycleTime > 180 * 1000)
                {
                    if (SteamActive == true)
                    {
                        SteamUserStats.SetAchievement("EVENINGHOURS");
                        SteamUserStats.StoreStats();
                    }

                    // DayTransitionDest records the phase the running fade leads to. DayCycleTime
                    // keeps counting during the fade.
                    DayTransitionDest = 1;
                    DayTransitionFade += 0.01f;

                    if (DayTransitionFade >= 1f)
                    {
                        DayStep = 1;
                        DayTransitionFade = 0;
                        DayCycleTime = 0;

                        AmbientDestinationColors = new Vector3(215f, 166f, 172f);
                    }
                }
                else
                {
                    AmbientDestinationColors = new Vector3(255f, 255f, 255f);
                }
            }
            else if (DayStep == 1)
            {
                if (DayCycleTime > 90 * 1000)
                {
                    if (SteamActive == true)
                    {
                        SteamUserStats.SetAchievement("NIGHTOWL");
                        SteamUserStats.StoreStats();
                    }

                    DayTransitionDest = 2;
                    DayTransitionFade += 0.01f;

                    if (DayTransitionFade >= 1f)
                    {
                        DayStep = 2;
                        DayTransitionFade = 0;
                        DayCycleTime = 0;

                        AmbientDestinationColors = new Vector3(100f, 100, 140f);
                    }
                }
                else
                    AmbientDestinationColors = new Vector3(215f, 166f, 172f);
            }
            else if (DayStep == 2)
            {
                if (DayCycleTime > 180 * 1000)
                {
                    if (SteamActive == true)
                    {
                        SteamUserStats.SetAchievement("MORNINGRISER");
                        SteamUserStats.StoreStats();
                    }

                    DayTransitionDest = 3;
                    DayTransitionFade += 0.01f;

                    if (DayTransitionFade >= 1f)
                    {
                        DayStep = 3;
                        DayTransitionFade = 0;
                        DayCycleTime = 0;

                        AmbientDestinationColors = new Vector3(240f, 128f, 90f);
                    }
                }
                else
                    AmbientDestinationColors = new Vector3(100f, 100, 140f);
            }
            else if (DayStep == 3)
            {
                if (DayCycleTime > 90 * 1000)
                {
                    if (SteamActive == true)
                    {
                        SteamUserStats.SetAchievement("DAYLIGHT");
                        SteamUserStats.StoreStats();
                    }

                    DayTransitionDest = 0;
                    DayTransitionFade += 0.01f;

                    if (DayTransitionFade >= 1f)
                    {
                        DayStep = 0;
                        DayTransitionFade = 0;
                        DayCycleTime = 0;

                        AmbientDestinationColors = new Vector3(255f, 255, 255f);
                    }
                }
                else
                    AmbientDestinationColors = new Vector3(240f, 128f, 90f);
            }

            // Runs after the phase logic, so in this case it overrides that frame's destination
            // colour with a dim grey, turns rain off and sets every light to full power regardless
            // of phase.
            if (CurrentMissionNumber > 15 && OverworldScreen == 4 && MissionMode == true)
            {
                AmbientDestinationColors = new Vector3(80f, 80f, 80f);
                RainMode = false;

                for (int i = 0; i < NumOfLights; i++)
                    _lights[i].Power = 1;
            }
        }
    }
}
