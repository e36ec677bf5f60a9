/*
 * Runs one frame of in-level play and then draws it. ProcessGameplay first updates frame-wide
 * state: the time-slow meter, camera zoom, autosave, the upgrade-unlock snapshot and the animation
 * timers. It then takes one of two branches. If the game is unpaused and this is not a skipped
 * time-slow frame, it runs the simulation pipeline; otherwise it runs the menus, store and
 * overlays. It ends with the white-out fade, which can switch GameMode to 2. DrawGameMap reads the
 * fields the update leaves behind, such as GlobalZoom, GlobalTargetSize, GlobalRotation,
 * TimeSlower and HUDAlpha. It renders into render targets, composites them around a Bob-centred
 * camera, then draws the HUD and menus on top.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Super_Mega_Bob
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Per-frame update. The order matters: the timers and the unlock snapshot are set before
        /// either branch reads them, and PreviousUnlockedUps is only refreshed after both branches
        /// have run.
        /// </summary>
        private void ProcessGameplay(GameTime gameTime)
        {
            this.SteamChecks();
            // TimeSlower works as a meter in milliseconds. It drains by the frame's elapsed time
            // while slow mode is on and refills otherwise, capped at 4000. When it reaches 0, slow
            // mode ends. At about 16 ms per frame, a full meter lasts roughly 250 frames, or 4
            // seconds.
            if (this.TimeSlow)
            {
                this.TimeSlower = this.TimeSlower - gameTime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                this.TimeSlower = this.TimeSlower + gameTime.ElapsedGameTime.Milliseconds;
            }
            if (this.TimeSlower <= 0)
            {
                this.TimeSlow = false;
            }
            if (this.TimeSlower > 4000)
            {
                this.TimeSlower = 4000;
            }
            // Zooms in only outside boss missions, with no active miniboss, and only once the
            // tutorial has reached step 4.
            if (!this.BossMission && !this.Miniboss.Active && this.TutorialStep >= 4)
            {
                this.ZoomIn = true;
            }
            else
            {
                this.ZoomIn = false;
            }
            if (!GamePaused)
            {
                if (this.ZoomIn)
                {
                    // Eases 1/120 of the remaining gap per unpaused frame, so the zoom approaches
                    // 1.3 or 1.1 without overshooting. For example, from 1.1 the next value is 1.1
                    // + 0.2/120 ≈ 1.1017.
                    this.GlobalZoom += (1.3f - this.GlobalZoom) / 120f;
                }
                else
                {
                    this.GlobalZoom -= (this.GlobalZoom - 1.1f) / 120f;
                }
            }
            // While slow, TimeSlowCycle flips every frame. The simulation block below is skipped
            // whenever it is true, so the world advances on every other frame. On the skipped
            // frames the else branch (store, death, explosions) runs instead.
            if (this.TimeSlow)
            {
                if (this.TimeSlowCycle)
                {
                    this.TimeSlowCycle = false;
                }
                else
                {
                    this.TimeSlowCycle = true;
                }
            }
            else
            {
                this.TimeSlowCycle = false;
            }
            // The C key is edge-triggered, acting only on the frame it goes down, and toggles slow
            // mode. Entering slow mode sets WhiteOut to 0.5, which the fade at the end of this
            // method lowers by 0.05 per frame, giving a ten-frame flash.
            if (this.CurrentKeyboardState.IsKeyDown(this.keyMapping[Actions.CKey]) && this.PreviousKeyboardState.IsKeyUp(this.keyMapping[Actions.CKey]) && !this.TimeSlow)
            {
                this.TimeSlow = true;
                this.WhiteOut = 0.5f;
            }
            else if (this.CurrentKeyboardState.IsKeyDown(this.keyMapping[Actions.CKey]) && this.PreviousKeyboardState.IsKeyUp(this.keyMapping[Actions.CKey]) && this.TimeSlow)
            {
                this.TimeSlow = false;
            }
            // Autosave fires once more than 30 seconds of play have accumulated. In survival mode
            // the timer keeps counting but no save is made.
            this.AutosaveTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (this.SurvivalMode)
            {
                this.RunSurvivalMode(gameTime);
            }
            if (this.AutosaveTimer > 30000 && !this.SurvivalMode)
            {
                this.SaveData(this.SaveSlot);
                this.AutosaveTimer = 0;
            }
            // Snapshots the Unlocked flag of the first 150 upgrades. The snapshot is copied into
            // PreviousUnlockedUps at the end of the frame, so the two arrays always hold
            // consecutive frames' snapshots.
            for (int index = 0; index < 150; ++index)
            {
                this.CurrentUnlockedUps[index] = this.Upgrades[index].Unlocked;
            }
            // Cleared every frame. DrawGameMap only shows the info box if something run later in
            // this frame sets the flag again.
            this.GameMenuInfoBox = false;
            this.GameMenuInfoBoxRef = 0;
            this.GlobalAnimTimer += gameTime.ElapsedGameTime.Milliseconds;
            // This wraps at 200 milliseconds. The object timer below wraps every 400 ms.
            if (this.GlobalAnimTimer >= 200)
            {
                this.GlobalAnimTimer = 0;
            }
            this.GlobalObjectAnimTimer += gameTime.ElapsedGameTime.Milliseconds;
            // Every 400 ms, achievement upgrades are checked, but only while the upgrade note sits
            // at or below the screen bottom. This throttles the checks and avoids starting a new
            // note over one still showing.
            if (this.GlobalObjectAnimTimer >= 400)
            {
                this.GlobalObjectAnimTimer = 0;
                if (this.UpgradeNoteY >= ScreenHeight)
                {
                    this.CheckACUpgrades();
                }
            }
            // The room challenge forces the paused branch so that Enter can dismiss it. That
            // branch clears GamePaused again, but this line re-pauses every frame until
            // ShowRoomChallenge is false.
            if (this.ShowRoomChallenge)
            {
                GamePaused = true;
            }
            if (!GamePaused && !this.TimeSlowCycle)
            {
                if (this.BobTargetAlpha > 0.0)
                {
                    this.BobTargetAlpha -= 0.005f;
                }
                // Rotation for the target markers advances 0.05 radians per frame and wraps after
                // about 64 frames, at just over half a turn.
                this.GlobalRotation += 0.05f;
                if (this.GlobalRotation >= 3.19f)
                {
                    this.GlobalRotation = 0.0f;
                }
                // GlobalTargetSize pulses between roughly 0.04 and 0.96. It grows by 1/30 of the
                // gap to 1 until it reaches 0.96, then shrinks by 1/30 of itself until it reaches
                // 0.04. DrawGameMap uses it to scale markers between 64 and 128 pixels.
                if (!this.GlobalTargetDirection)
                {
                    this.GlobalTargetSize += (float)((1.0 - this.GlobalTargetSize) / 30.0);
                    if (this.GlobalTargetSize >= 0.96f)
                    {
                        this.GlobalTargetDirection = true;
                    }
                }
                else
                {
                    this.GlobalTargetSize -= this.GlobalTargetSize / 30f;
                    if (this.GlobalTargetSize <= 0.04f)
                    {
                        this.GlobalTargetDirection = false;
                    }
                }
                // Positions are recorded before any AI, boss or Bob movement in this frame. The
                // later steps therefore see where objects stood at the start of the frame.
                this.EstablishObjectPreviousPositions();
                this.RunAI(gameTime);
                this.RunMiniBoss(gameTime);
                this.ProcessLasers(gameTime);
                if (this.BossMission)
                {
                    this.ProcessBoss(this.BossRef, gameTime);
                }
                this.MoveBob();
                this.CheckBobRunInto();
                this.RunAICol();
                this.ProcessBobsShooting(gameTime);
                this.ProcessDayCycle(gameTime);
                this.ProcessDeath(gameTime);
                this.ProcessScraps();
                this.ProcessBombs(gameTime);
                this.ProcessRain(gameTime);
                this.ProcessQuickMessages();
                this.ProcessCoins();
                this.RunShots(gameTime);
                this.RunExplosions(gameTime);
                this.ProcessDamageTexts();
                this.CheckEButton();
                this.CheckStatusUpdate();
                // The tutorial advances only after any white-out flash has fully faded.
                if (this.TutorialStep < 4 && this.WhiteOut <= 0.0)
                {
                    this.ProcessTutorial(gameTime);
                }
            }
            else
            {
                // menuHandled makes an open menu, lock message or room challenge take the frame's
                // input instead of the tutorial.
                bool menuHandled = false;
                if (this.CitConMode) { this.ProcessCitCon(); menuHandled = true; }
                if (this.ShowGameMenu) { this.ProcessGameMenu(); menuHandled = true; }
                if (this.ShowLockMessage) { this.ProcessLockedDisplay(); menuHandled = true; }
                if (this.ShowRoomChallenge)
                {
                    if (this.CurrentKeyboardState.IsKeyDown(Keys.Enter) && this.PreviousKeyboardState.IsKeyUp(Keys.Enter))
                    {
                        this.ShowRoomChallenge = false;
                        // InstroCount cycles through 0 to 3; for example, 3 becomes 4 and then
                        // wraps to 0.
                        ++this.InstroCount;
                        if (this.InstroCount > 3)
                            this.InstroCount = 0;
                    }
                    GamePaused = false;
                    menuHandled = true;
                }
                if (this.TutorialStep < 4 && !menuHandled && this.WhiteOut <= 0.0)
                    this.ProcessTutorial(gameTime);
                // Explosions, death handling and the store keep running while paused and on
                // skipped time-slow frames.
                this.RunExplosions(gameTime);
                this.ProcessDeath(gameTime);
                this.ProcessStore();
                // The beta-end screen is dismissed by a fresh press of the E action key, Escape or
                // Enter.
                if (this.BetaEndMode && (this.CurrentKeyboardState.IsKeyDown(this.keyMapping[Actions.EKey]) && this.PreviousKeyboardState.IsKeyUp(this.keyMapping[Actions.EKey]) || this.CurrentKeyboardState.IsKeyDown(Keys.Escape) && this.PreviousKeyboardState.IsKeyUp(Keys.Escape) || this.CurrentKeyboardState.IsKeyDown(Keys.Enter) && this.PreviousKeyboardState.IsKeyUp(Keys.Enter)))
                {
                    this.BetaEndMode = false;
                    GamePaused = false;
                }
            }
            // The upgrade banner and mission-clear screen update whether or not the game is
            // paused.
            this.ProcessUpgradeBanner(gameTime);
            if (MissionClear)
                this.ProcessMissionClear();
            for (int index = 0; index < 150; ++index)
                this.PreviousUnlockedUps[index] = this.CurrentUnlockedUps[index];
            // With WhiteOutDirection false, WhiteOut fades out by 0.05 per frame until it is at or
            // below 0. With it true, WhiteOut fades in to 1.0. On the first frame at 1.0 or above,
            // the game switches to GameMode 2, resets GlobalTimer and turns the fade back toward
            // out. The returns only skip those final statements.
            if (!this.WhiteOutDirection)
            {
                if (this.WhiteOut <= 0.0)
                    return;
                this.WhiteOut -= 0.05f;
            }
            else
            {
                if (this.WhiteOut < 1.0)
                    this.WhiteOut += 0.05f;
                if (this.WhiteOut < 1.0)
                    return;
                this.GameMode = 2;
                this.WhiteOutDirection = false;
                this.GlobalTimer = 0;
            }
        }

        /// <summary>
        /// Draws the level in several passes. Overlay markers and bars go into OverlayTarget. The
        /// landscape goes into the normal-map target or the backbuffer, and the colour map is
        /// composited at the current zoom. The HUD and menus are drawn last. The spriteBatch must
        /// be open on entry, because it is ended at once, and it is left open on return.
        /// </summary>
        private void DrawGameMap(GameTime gameTime)
        {
            // Screen shake uses offsets from -2 to 2, since Next excludes its upper bound, and
            // only while Bob's DamageTimer is positive.
            Random random = new Random();
            int shakeX = 0;
            int shakeY = 0;
            int mapX = 0;
            int mapY = 0;
            // The HUD fades by a tenth of its alpha per frame while Bob is within the top 64
            // pixels, and eases back toward full alpha otherwise.
            if (Bob.Y < 64.0)
                HUDAlpha -= HUDAlpha / 10f;
            else
                HUDAlpha += (1f - HUDAlpha) / 10f;
            if (Bob.DamageTimer > 0.0)
            {
                shakeX = random.Next(-2, 3);
                shakeY = random.Next(-2, 3);
            }
            spriteBatch.End();
            // The colour map is rendered first. The overlay target is cleared to transparent so it
            // can later be drawn over the map.
            GraphicsDevice.SetRenderTarget(_colorMapRenderTarget);
            GraphicsDevice.Clear(Color.Transparent);
            DrawColorMap();
            GraphicsDevice.SetRenderTarget(OverlayTarget);
            GraphicsDevice.Clear(Color.Transparent);
            spriteBatch.Begin();
            // Fog scrolls 0.8 pixels per frame and wraps at 2048. Each layer is drawn twice, 2048
            // pixels apart, so the strip tiles without a gap, and the second layer scrolls the
            // opposite way. EffectPosition advances even outside mission mode.
            if (OverworldScreen == 2)
            {
                EffectPosition += 0.8f;
                if (EffectPosition > 2048.0)
                    EffectPosition = 0.0f;
                if (MissionMode)
                {
                    spriteBatch.Draw(ForestFog[0], new Vector2(0.0f + EffectPosition, 0.0f), _ambientLight * 0.2f);
                    spriteBatch.Draw(ForestFog[0], new Vector2(EffectPosition - 2048f, 0.0f), _ambientLight * 0.2f);
                    spriteBatch.Draw(ForestFog[1], new Vector2(0.0f - EffectPosition, 0.0f), _ambientLight * 0.2f);
                    spriteBatch.Draw(ForestFog[1], new Vector2(2048f - EffectPosition, 0.0f), _ambientLight * 0.2f);
                }
            }
            if (OverworldScreen == 3)
            {
                EffectPosition += 0.8f;
                if (EffectPosition > 2048.0)
                    EffectPosition = 0.0f;
                if (MissionMode)
                {
                    spriteBatch.Draw(ScaryFog[0], new Vector2(0.0f + EffectPosition, 0.0f), _ambientLight * 0.25f);
                    spriteBatch.Draw(ScaryFog[0], new Vector2(EffectPosition - 2048f, 0.0f), _ambientLight * 0.25f);
                    spriteBatch.Draw(ScaryFog[1], new Vector2(0.0f - EffectPosition, 0.0f), _ambientLight * 0.25f);
                    spriteBatch.Draw(ScaryFog[1], new Vector2(2048f - EffectPosition, 0.0f), _ambientLight * 0.25f);
                }
            }
            for (int index = 0; index < NumOfDamageTexts; ++index)
            {
                if (DamageTexts[index].Active)
                    DrawText(gameFont2, spriteBatch, "-" + DamageTexts[index].DamageAmount, Color.Black, Color.Red, 1f, 0.0f, new Vector2(DamageTexts[index].X + 32, DamageTexts[index].Y + 32));
            }
            for (int index = 0; index < NumOfQuickMessages; ++index)
            {
                if (QuickMessages[index].Fade > 0.0)
                {
                    // The message box is 10 pixels wider and 7 pixels taller than the text,
                    // centred horizontally on the message's X, with the text inset 5 pixels.
                    int width = (int)Pxlvetica.MeasureString(QuickMessages[index].Text).X + 10;
                    int height = (int)Pxlvetica.MeasureString(QuickMessages[index].Text).Y + 10 - 3;
                    spriteBatch.Draw(WhiteOutTexture, new Rectangle(QuickMessages[index].X - width / 2, QuickMessages[index].Y, width, height),  Color.Black * QuickMessages[index].Fade);
                    spriteBatch.DrawString(Pxlvetica, QuickMessages[index].Text, new Vector2(QuickMessages[index].X - width / 2 + 5, QuickMessages[index].Y + 5), QuickMessages[index].TextColor * QuickMessages[index].Fade);
                }
            }
            if (BobTargetAlpha > 0.0)
                spriteBatch.Draw(Target, new Rectangle((int)Bob.X - 16 + 64, (int)Bob.Y - 16 + 64, 128, 128), null, Color.Red * BobTargetAlpha, GlobalRotation, new Vector2(32f, 32f), SpriteEffects.None, 0.0f);
            // This is Bob's life bar: a black 66×5 frame, a red 64-pixel track, and green filled
            // in proportion. Life 50 of 100 gives 32 green pixels.
            float lifeRatio = (float)Bob.Life / Bob.MaxLife;
            spriteBatch.Draw(WhiteOutTexture, new Rectangle((int)Bob.X + 15, (int)Bob.Y + 7, 66, 5), Color.Black);
            spriteBatch.Draw(WhiteOutTexture, new Rectangle((int)Bob.X + 16, (int)Bob.Y + 8, 64, 3), Color.Red);
            spriteBatch.Draw(WhiteOutTexture, new Rectangle((int)Bob.X + 16, (int)Bob.Y + 8, (int)(64.0 * lifeRatio), 3), Color.Green);
            // TimeSlower × 0.025 maps the 4000 ms maximum to the full 100-pixel bar; 2000 ms draws
            // 50 pixels.
            if (TimeSlow)
            {
                spriteBatch.Draw(WhiteOutTexture, new Rectangle((int)Bob.X + 15 - 22, (int)Bob.Y + 65, 102, 5), Color.Black);
                spriteBatch.Draw(WhiteOutTexture, new Rectangle((int)Bob.X + 16 - 21, (int)Bob.Y + 66, 100, 3), Color.DarkOrange);
                spriteBatch.Draw(WhiteOutTexture, new Rectangle((int)Bob.X + 16 - 21, (int)Bob.Y + 66, (int)((double)TimeSlower * 0.025f), 3), Color.GreenYellow);
            }
            // Citizen markers pulse between 64 and 128 pixels. Subtracting index/1.23 from the
            // rotation gives each marker a different angle.
            for (int index = 0; index < MaxNumOfCitizens; ++index)
            {
                if (Citizens[index].Active)
                    spriteBatch.Draw(Target, new Rectangle((int)Citizens[index].X - 16 + 64, (int)Citizens[index].Y - 16 + 64, 64 + (int)(64.0 * GlobalTargetSize), 64 + (int)(64.0 * GlobalTargetSize)), null, Color.Yellow * 0.7f, GlobalRotation - index / 1.23f, new Vector2(32f, 32f), SpriteEffects.None, 0.0f);
            }
            // The map is a 31×23 grid of 713 cells, and ShopData stores one block of 713 per map,
            // starting at CurrentMap × 713. Cell 40 is column 40 % 31 = 9 and row 40 / 31 = 1, on
            // 32-pixel tiles.
            for (int index = 0; index < 713; ++index)
            {
                if (ShopData[index + CurrentMap * 31 * 23] > 0)
                    spriteBatch.Draw(Target, new Rectangle(index % 31 * 32 - 16 + 64, index / 31 * 32 - 16 + 64, 64 + (int)(64.0 * GlobalTargetSize), 64 + (int)(64.0 * GlobalTargetSize)), null, Color.Yellow * 0.7f, GlobalRotation - index / 1.23f, new Vector2(32f, 32f), SpriteEffects.None, 0.0f);
            }
            spriteBatch.End();
            // With lighting on, the shadow map and the landscape below go into the normal-map
            // target; otherwise they go straight to the backbuffer.
            if (LightingActive)
            {
                GraphicsDevice.SetRenderTarget(null);
                GraphicsDevice.SetRenderTarget(_normalMapRenderTarget);
                GenerateShadowMap();
            }
            else
                GraphicsDevice.SetRenderTarget(null);
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            // Each overworld screen in mission mode selects a group of LSArt images by an offset
            // in steps of 4, which DayStep then indexes. Screen 4 uses group 12 for missions up to
            // 15 and group 16 for missions 16 and up. Any other case uses offset 0.
            int landscapeOffset = 0;
            if (OverworldScreen == 2 && MissionMode)
                landscapeOffset = 4;
            if (OverworldScreen == 3 && MissionMode)
                landscapeOffset = 8;
            if (OverworldScreen == 4 && MissionMode && CurrentMissionNumber < 16)
                landscapeOffset = 12;
            if (OverworldScreen == 4 && MissionMode && CurrentMissionNumber > 15)
                landscapeOffset = 16;
            spriteBatch.Draw(LSArt[DayStep + landscapeOffset], new Vector2(0.0f, 0.0f), Color.White);
            spriteBatch.Draw(RainBGs[DayStep], new Vector2(0.0f, 0.0f), Color.White * RainAlpha);
            // During a day change, the destination's landscape and rain are cross-faded over the
            // current ones by DayTransitionFade.
            if (DayTransitionFade > 0.0)
            {
                spriteBatch.Draw(LSArt[DayTransitionDest + landscapeOffset], new Vector2(0.0f, 0.0f), Color.White * DayTransitionFade);
                spriteBatch.Draw(RainBGs[DayTransitionDest], new Vector2(0.0f, 0.0f), Color.White * RainAlpha * DayTransitionFade);
            }
            if (BossMission)
            {
                // Mission 31 on screen 4 gets a near-black red tint; other boss missions get a
                // half-strength red wash.
                if (OverworldScreen == 4 && CurrentMissionNumber == 31)
                    spriteBatch.Draw(WhiteOutTexture, new Vector2(0.0f, 0.0f), new Color(10, 0, 0));
                else
                    spriteBatch.Draw(WhiteOutTexture, new Vector2(0.0f, 0.0f), Color.Red * 0.5f);
            }
            spriteBatch.End();
            if (LightingActive)
            {
                DrawCombinedMaps(shakeX, shakeY);
            }
            else
            {
                spriteBatch.Begin();
                // The term 992·zoom/(2·zoom) reduces to 496, so Bob's zoomed centre is placed at
                // screen x 496 + 32. The clamps stop the map edges entering the view. At zoom 1.3
                // with Bob.X 484, (500 × 1.3) − 496 = 154, so mapX = −122, well above the lower
                // bound 1056 − 1289.6.
                mapX = 32 + shakeX - (int)((Bob.X + 16.0) * GlobalZoom - 992.0 * GlobalZoom / (2.0 * GlobalZoom));
                mapY = 32 + shakeY - (int)((Bob.Y + 16.0) * GlobalZoom - 736.0 * GlobalZoom / (2.0 * GlobalZoom));
                if (mapX > 32 + shakeX)
                    mapX = 32 + shakeX;
                if (mapY > 32 + shakeY)
                    mapY = 32 + shakeY;
                if (mapX < 1056.0 - 992.0 * GlobalZoom)
                    mapX = 1056 - (int)(992.0 * GlobalZoom);
                if (mapY < 800.0 - 736.0 * GlobalZoom)
                    mapY = 800 - (int)(736.0 * GlobalZoom);
                spriteBatch.Draw(_colorMapRenderTarget, new Rectangle(mapX - 32, mapY - 32, (int)(1024.0 * GlobalZoom), (int)(768.0 * GlobalZoom)), Color.White);
                spriteBatch.End();
            }
            // The overlay uses the same Bob-centred formula, shifted by −32·(zoom − 1), with its
            // own clamps. At zoom 1.3 the shift truncates to 9, so mapX is kept between −9 +
            // shakeX and about −274.
            mapX = -(int)(32.0 * (GlobalZoom - 1.0)) + shakeX - (int)((Bob.X + 16.0) * GlobalZoom - 992.0 * GlobalZoom / (2.0 * GlobalZoom));
            mapY = -(int)(32.0 * (GlobalZoom - 1.0)) + shakeY - (int)((Bob.Y + 16.0) * GlobalZoom - 736.0 * GlobalZoom / (2.0 * GlobalZoom));
            if (mapX > -(int)(32.0 * (GlobalZoom - 1.0)) + shakeX)
                mapX = -(int)(32.0 * (GlobalZoom - 1.0)) + shakeX;
            if (mapY > -(int)(32.0 * (GlobalZoom - 1.0)) + shakeY)
                mapY = -(int)(32.0 * (GlobalZoom - 1.0)) + shakeY;
            if (mapX < 32 - (int)(32.0 * (GlobalZoom - 1.0)) + 992 - 992.0 * GlobalZoom)
                mapX = 32 - (int)(32.0 * (GlobalZoom - 1.0)) + 992 - (int)(992.0 * GlobalZoom);
            if (mapY < 32 - (int)(32.0 * (GlobalZoom - 1.0)) + 736 - 736.0 * GlobalZoom)
                mapY = 32 - (int)(32.0 * (GlobalZoom - 1.0)) + 736 - (int)(736.0 * GlobalZoom);
            // This batch stays open through the HUD and all menus and is still open when the
            // method returns.
            GraphicsDevice.SetRenderTarget(null);
            spriteBatch.Begin();
            spriteBatch.Draw(OverlayTarget, new Rectangle(mapX - 32, mapY - 32, (int)(1024.0 * GlobalZoom), (int)(768.0 * GlobalZoom)), Color.White);
            // The upgrade note is drawn at every frame's UpgradeNoteY, with its text wrapped to
            // 320 pixels, so it is visible only when that Y is on screen.
            string wrappedText = this.parseText("UNLOCKED: " + Upgrades[UpgradeReference].Text, 320, Pxlvetica);
            spriteBatch.Draw(UpgradeNote, new Vector2(287f, UpgradeNoteY), Color.White * 0.75f);
            spriteBatch.Draw(UpgradeArt[UpgradeReference], new Vector2(319f, UpgradeNoteY + 22), Color.White * 0.75f);
            spriteBatch.DrawString(Pxlvetica, wrappedText, new Vector2(407f, UpgradeNoteY + 32), Color.Black);
            spriteBatch.Draw(HUDTitle, new Vector2(shakeX, shakeY), Color.White * HUDAlpha);
            // The room-challenge counter is red until the count reaches the goal and green
            // afterwards. Type 1 counts enemies and type 2 counts coins, and it is shown only in
            // mission mode.
            if (RoomChallengeCount < RoomChallengeGoal)
            {
                if (RoomChallengeType == 1 && MissionMode)
                    spriteBatch.DrawString(gameFont, "Enemies: " + RoomChallengeCount + "/" + RoomChallengeGoal, new Vector2(10f, 6f), Color.Red * HUDAlpha);
                if (RoomChallengeType == 2 && MissionMode)
                    spriteBatch.DrawString(gameFont, "Coins: " + RoomChallengeCount + "/" + RoomChallengeGoal, new Vector2(10f, 6f), Color.Red * HUDAlpha);
            }
            else
            {
                if (RoomChallengeType == 1 && MissionMode)
                    spriteBatch.DrawString(gameFont, "Enemies: " + RoomChallengeCount + "/" + RoomChallengeGoal, new Vector2(10f, 6f), Color.Green * HUDAlpha);
                if (RoomChallengeType == 2 && MissionMode)
                    spriteBatch.DrawString(gameFont, "Coins: " + RoomChallengeCount + "/" + RoomChallengeGoal, new Vector2(10f, 6f), Color.Green * HUDAlpha);
            }
            // The boss bar's pixels-per-life scale grows with MaxBossLife: divide by 10, by 50
            // above 3000, by 100 above 20000 and by 300 above 100000, each later test overriding
            // the earlier. Max 25000 gives a 250-pixel bar, and life 12000 fills 120 pixels,
            // centred on x 512.
            if (BossMission)
            {
                int lifeWidth = BossLife / 10;
                int maxLifeWidth = MaxBossLife / 10;
                if (MaxBossLife > 3000)
                {
                    lifeWidth = BossLife / 50;
                    maxLifeWidth = MaxBossLife / 50;
                }
                if (MaxBossLife > 20000)
                {
                    lifeWidth = BossLife / 100;
                    maxLifeWidth = MaxBossLife / 100;
                }
                if (MaxBossLife > 100000)
                {
                    lifeWidth = BossLife / 300;
                    maxLifeWidth = MaxBossLife / 300;
                }
                DrawText(gameFont, spriteBatch, "BOSS:", Color.Black, Color.White, 1f, 0.0f, new Vector2(512f, 64f));
                spriteBatch.Draw(WhiteOutTexture, new Rectangle(512 - maxLifeWidth / 2, 85, maxLifeWidth, 16), Color.Red);
                spriteBatch.Draw(WhiteOutTexture, new Rectangle(512 - lifeWidth / 2, 85, lifeWidth, 16), Color.Green);
            }
            // The miniboss bar uses a fixed scale of 30 life per pixel, in the same place as the
            // boss bar.
            if (Miniboss.Active)
            {
                int lifeWidth = Miniboss.Life / 30;
                int maxLifeWidth = Miniboss.MaxLife / 30;
                DrawText(gameFont, spriteBatch, "MINIBOSS:", Color.Black, Color.White, 1f, 0.0f, new Vector2(512f, 64f));
                spriteBatch.Draw(WhiteOutTexture, new Rectangle(512 - maxLifeWidth / 2, 85, maxLifeWidth, 16), Color.Red);
                spriteBatch.Draw(WhiteOutTexture, new Rectangle(512 - lifeWidth / 2, 85, lifeWidth, 16), Color.Green);
            }
            // Coins are shown as four base-100 groups, each beside its own coin icon. For 1234567
            // the groups are 67, 45, 23 and 1, from lowest to highest.
            spriteBatch.Draw(BombArt[0], new Vector2(180f, -1f), Color.White * HUDAlpha);
            spriteBatch.DrawString(gameFont, "" + SavedData.Bombs, new Vector2(212f, 6f), Color.Black * HUDAlpha);
            spriteBatch.Draw(CoinArt[4], new Vector2(594f, 0.0f), Color.White * HUDAlpha);
            spriteBatch.DrawString(gameFont, "" + (SavedData.Coins % 100), new Vector2(628f, 6f), Color.Black * HUDAlpha);
            spriteBatch.Draw(CoinArt[8], new Vector2(694f, 0.0f), Color.White * HUDAlpha);
            spriteBatch.DrawString(gameFont, "" + (SavedData.Coins % 10000 / 100), new Vector2(728f, 6f), Color.Black * HUDAlpha);
            spriteBatch.Draw(CoinArt[12], new Vector2(794f, 0.0f), Color.White * HUDAlpha);
            spriteBatch.DrawString(gameFont, "" + (SavedData.Coins % 1000000 / 10000), new Vector2(828f, 6f), Color.Black * HUDAlpha);
            spriteBatch.Draw(CoinArt[16], new Vector2(894f, 0.0f), Color.White * HUDAlpha);
            spriteBatch.DrawString(gameFont, "" + (SavedData.Coins / 1000000), new Vector2(928f, 6f), Color.Black * HUDAlpha);
            if (ShowStatusUpdate)
                spriteBatch.DrawString(gameFont, StatusUpdateMessage, new Vector2(421f, 6f), Color.Black * HUDAlpha);
            // Later draws cover earlier ones, so the menus and overlays from here on sit above the
            // HUD in this order. The store is drawn whenever the game is paused.
            if (GamePaused)
                DrawStore();
            DrawTutorial();
            if (ShowGameMenu)
                DrawGameMenu();
            if (ShowLockMessage)
                DrawLockedDisplay();
            if (MissionSelect)
                DrawMissionSelect();
            if (ShowRoomChallenge)
                DrawRoomChallenge();
            // The cursor and info box appear only in shop mode or the game menu, and the info box
            // also needs GameMenuInfoBox set during this frame's update.
            if (ShopMode || ShowGameMenu)
            {
                spriteBatch.Draw(CursorArt, new Vector2(CurrentMouseState.X, CurrentMouseState.Y), Color.White);
                if (GameMenuInfoBox)
                    DrawInfoBox();
            }
            if (CitConMode)
                DrawCitCon();
            if (MissionClear)
                DrawProcessMissionClear(gameTime);
            if (BetaEndMode)
                spriteBatch.Draw(BetaEnd, new Vector2(12f, 12f), Color.White);
            // The red damage flash uses DamageTimer as its alpha and is skipped once Bob's life is
            // 0 or below.
            if (Bob.DamageTimer <= 0.0 || Bob.Life <= 0)
                return;
            spriteBatch.Draw(WhiteOutTexture, new Vector2(0.0f, 0.0f), Color.Red * Bob.DamageTimer);
        }
    }
}
