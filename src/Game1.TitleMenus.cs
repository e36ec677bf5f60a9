/*
 * Runs the title sequence and draws the title menus for Game1. ProcessGiftWrap is called once per
 * update: it starts the looping title song, waits 2.5 seconds, then raises and lowers the shared
 * WhiteOut value by 0.05 per call. Once the fade reaches full white it hands control to the menus
 * by setting GameMode to 1, picks a random message and, when Steam is active, asks Steam for the
 * player's stats. DetermineSaveSlots loads each of the three slots in turn into the shared
 * SavedData and copies its Active flag into Slot1 to Slot3. DrawMainMenus only reads state
 * (MenuStep, MenuSelection, DeleteMode, slot flags, volumes, mouse position) and draws; it changes
 * nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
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
        /// Draws the current splash image full-screen at the origin. GiftWrapTextures is indexed by
        /// GiftWrapStep, so it needs an entry for every step value this method can be drawn with.
        /// </summary>
        private void DrawGiftWrap()
        {
            spriteBatch.Draw(GiftWrapTextures[GiftWrapStep], new Vector2(0, 0), Color.White);
        }
        /// <summary>
        /// Per-update state machine for the splash. On the first call, step 0 jumps straight to 2
        /// and starts the music. Step 2 then counts time until the fade starts. WhiteOut climbs by
        /// 0.05 per call, so about twenty updates take it from 0 to 1. At full white with step 2,
        /// the sequence resets to step 0 and switches to the menus.
        /// </summary>
        private void ProcessGiftWrap(GameTime gameTime)
        {
            if (GiftWrapStep == 0) //Initialization
            {
                // The step moves past 0 here, so this setup block runs only once per pass through
                // the sequence.
                GiftWrapStep = 2;
                WhiteOutDirection = false;
                // Any track still playing is stopped first so that song 0 starts from its
                // beginning and loops.
                if (MediaPlayer.State != MediaState.Stopped)
                    MediaPlayer.Stop();
                MediaPlayer.IsRepeating = true;
                MediaPlayer.Play(GameSongs[0]);
            }
            if (GiftWrapStep == 2)
            {
                // Adds the millisecond part of this frame's elapsed time to GlobalTimer, which
                // starts at 0 here and is zeroed again when the sequence ends.
                GlobalTimer += gameTime.ElapsedGameTime.Milliseconds;
                // After 2500 ms (2.5 s) the fade to white begins. The check stays true on every
                // later call, which keeps the fade going until the step changes.
                if (GlobalTimer >= 2500)
                {
                    WhiteOutDirection = true;
                }
            }
            if (WhiteOutDirection)
            {
                // For example, starting from 0, twenty additions of 0.05 bring WhiteOut to about
                // 1. Floating-point rounding can push this to a 21st call.
                WhiteOut += 0.05f;
                if (WhiteOut >= 1)
                {
                    WhiteOutDirection = false;
                    // Picks what follows a full fade according to the current step.
                    if (GiftWrapStep == 0)
                        GiftWrapStep = 1;
                    else if (GiftWrapStep == 1)
                        GiftWrapStep = 2;
                    else if (GiftWrapStep == 2)
                    {
                        GiftWrapStep = 0;
                        // GameMode 1 hands control to the menu code. GlobalTimer is zeroed so
                        // later timed states start from 0.
                        GameMode = 1;
                        GlobalTimer = 0;
                        // Random.Next(0, 5) returns 0 to 4, so RandomMessages needs at least five
                        // entries. The chosen text is shown on the main and load menus.
                        SMBUpdate = RandomMessages[new Random().Next(0, 5)];
                        // Steam calls are made only when SteamActive is set. RequestUserStats is
                        // asynchronous, so its result arrives later through Steam's callbacks.
                        if (SteamActive)
                        {
                            PlayerSteamID = SteamUser.GetSteamID();
                            SteamUserStats.RequestUserStats(PlayerSteamID);
                        }
                    }
                }
            }
            // Fades back down whenever WhiteOut is not rising. Because this runs in the same call
            // as the block above, the value starts dropping on the very update that reached full
            // white.
            if (!WhiteOutDirection && WhiteOut > 0)
                WhiteOut -= 0.05f;
        }

        /// <summary>
        /// Each LoadData call overwrites the shared SavedData, so Active must be copied into its
        /// slot right after each load and before the next one. After the third load, SavedData
        /// still holds slot 3's data.
        /// </summary>
        private void DetermineSaveSlots()
        {
            LoadData(0);
            Slot1.Active = SavedData.Active;
            LoadData(1);
            Slot2.Active = SavedData.Active;
            LoadData(2);
            Slot3.Active = SavedData.Active;
            // Zeroes the Active flag left behind by the slot 3 load, so SavedData no longer
            // reports that slot as active after the probe.
            SavedData.Active = 0;
        }
        /// <summary>
        /// Draws the background for MenuStep, then that screen's widgets, then the back button on
        /// any screen past the first, and the cursor last. The selected item is drawn at full
        /// colour. Others are drawn with Color * 0.5f, which halves every channel, alpha included,
        /// so they appear dimmed. The method must be called between spriteBatch.Begin and End.
        /// </summary>
        private void DrawMainMenus()
        {
            spriteBatch.Draw(MenuArt[MenuStep], new Vector2(0, 0), Color.White);
            // MenuStep 4 is the key-binding screen. It shows one prompt at a time with its default
            // key.
            if (MenuStep == 4)
            {
                // KeyboardConfigStep runs through eleven bindings, 0 to 10. Any other value draws
                // no prompt, only the background art.
                if (KeyboardConfigStep == 0)
                {
                    spriteBatch.DrawString(gameFont, "Press the key that will be used to MOVE Bob UP", new Vector2(100f, 100), Color.Black);
                    spriteBatch.DrawString(gameFont, "(W by default)", new Vector2(100f, 200), Color.Black);
                }
                if (KeyboardConfigStep == 1)
                {
                    spriteBatch.DrawString(gameFont, "Press the key that will be used to MOVE Bob DOWN", new Vector2(100f, 100), Color.Black);
                    spriteBatch.DrawString(gameFont, "(S by default)", new Vector2(100f, 200), Color.Black);
                }
                if (KeyboardConfigStep == 2)
                {
                    spriteBatch.DrawString(gameFont, "Press the key that will be used to MOVE Bob LEFT", new Vector2(100f, 100), Color.Black);
                    spriteBatch.DrawString(gameFont, "(A by default)", new Vector2(100f, 200), Color.Black);
                }
                if (KeyboardConfigStep == 3)
                {
                    spriteBatch.DrawString(gameFont, "Press the key that will be used to MOVE Bob RIGHT", new Vector2(100f, 100), Color.Black);
                    spriteBatch.DrawString(gameFont, "(D by default)", new Vector2(100f, 200), Color.Black);
                }
                if (KeyboardConfigStep == 4)
                {
                    spriteBatch.DrawString(gameFont, "Press the key that will be used to SHOOT Berries UP", new Vector2(100f, 100), Color.Black);
                    spriteBatch.DrawString(gameFont, "(UP by default)", new Vector2(100f, 200), Color.Black);
                }
                if (KeyboardConfigStep == 5)
                {
                    spriteBatch.DrawString(gameFont, "Press the key that will be used to SHOOT Berries DOWN", new Vector2(100f, 100), Color.Black);
                    spriteBatch.DrawString(gameFont, "(DOWN by default)", new Vector2(100f, 200), Color.Black);
                }
                if (KeyboardConfigStep == 6)
                {
                    spriteBatch.DrawString(gameFont, "Press the key that will be used to SHOOT Berries LEFT", new Vector2(100f, 100), Color.Black);
                    spriteBatch.DrawString(gameFont, "(LEFT by default)", new Vector2(100f, 200), Color.Black);
                }
                if (KeyboardConfigStep == 7)
                {
                    spriteBatch.DrawString(gameFont, "Press the key that will be used to SHOOT Berries RIGHT", new Vector2(100f, 100), Color.Black);
                    spriteBatch.DrawString(gameFont, "(RIGHT by default)", new Vector2(100f, 200), Color.Black);
                }
                if (KeyboardConfigStep == 8)
                {
                    spriteBatch.DrawString(gameFont, "Press the key that will be used to INTERACT", new Vector2(100f, 100), Color.Black);
                    spriteBatch.DrawString(gameFont, "(E by default)", new Vector2(100f, 200), Color.Black);
                }
                if (KeyboardConfigStep == 9)
                {
                    spriteBatch.DrawString(gameFont, "Press the key that will be used to PLACE BOMBS", new Vector2(100f, 100), Color.Black);
                    spriteBatch.DrawString(gameFont, "(LEFT SHIFT by default)", new Vector2(100f, 200), Color.Black);
                }
                if (KeyboardConfigStep == 10)
                {
                    spriteBatch.DrawString(gameFont, "Press the key that will be used to SLOW TIME", new Vector2(100f, 100), Color.Black);
                    spriteBatch.DrawString(gameFont, "(C by default)", new Vector2(100f, 200), Color.Black);
                }
            }
            // MenuStep 0 is the first menu. MenuSelection 1 to 4 maps to Start, Options, Credits
            // and the Survival Mode button.
            if (MenuStep == 0)
            {
                // The message picked at the end of the splash sequence is drawn below the version
                // line, at the same spot used on MenuStep 1.
                spriteBatch.DrawString(gameFont, "You're Playing Version 1.2" + "\n\n" + parseText(SMBUpdate, 502, gameFont), new Vector2(84, 550), Color.Black);
                if (MenuSelection == 1)
                    spriteBatch.Draw(StartButton, new Vector2(188, 312), Color.White);
                else
                    spriteBatch.Draw(StartButton, new Vector2(188, 312), Color.White * 0.5f);
                if (MenuSelection == 2)
                    spriteBatch.Draw(OptionsButton, new Vector2(188, 382), Color.White);
                else
                    spriteBatch.Draw(OptionsButton, new Vector2(188, 382), Color.White * 0.5f);
                if (MenuSelection == 3)
                    spriteBatch.Draw(CreditsButton, new Vector2(188, 452), Color.White);
                else
                    spriteBatch.Draw(CreditsButton, new Vector2(188, 452), Color.White * 0.5f);
                // Selection 4 is the top button, at y 258, above Start at 312. It reuses the
                // generic button texture with a separate text label. Unlike the load screen
                // labels, this label is never dimmed.
                if (MenuSelection == 4)
                    spriteBatch.Draw(MenuButtonTexture, new Vector2(188, 258), Color.White);
                else
                    spriteBatch.Draw(MenuButtonTexture, new Vector2(188, 258), Color.White * 0.5f);
                spriteBatch.DrawString(gameFont, "Survival Mode", new Vector2(222, 263), Color.Black);
            }
            // MenuStep 1 has four link buttons (selections 1 to 4), three save-slot cards (5 to 7,
            // at x 83, 381 and 689) and the lighting toggle (8).
            if (MenuStep == 1)
            {
                spriteBatch.DrawString(gameFont, parseText(SMBUpdate, 502, gameFont), new Vector2(84, 550), Color.Black);
                spriteBatch.DrawString(gameFont, "Lighting Enabled?", new Vector2(16, 497), Color.Black);
                // Draws the lighting hint in the Pxlvetica font beneath the "Lighting Enabled?"
                // label.
                spriteBatch.DrawString(Pxlvetica, "Disable if game crashes on start!", new Vector2(16, 520), Color.Black);
                if (MenuSelection == 1)
                {
                    spriteBatch.Draw(MenuButtonTexture, new Vector2(12, 17), Color.White);
                    spriteBatch.DrawString(gameFont, "Like Us On Facebook!", new Vector2(46, 24), Color.Black);
                }
                else
                {
                    spriteBatch.Draw(MenuButtonTexture, new Vector2(12, 17), Color.White * 0.5f);
                    spriteBatch.DrawString(gameFont, "Like Us On Facebook!", new Vector2(46, 24), Color.Black * 0.5f);
                }
                if (MenuSelection == 2)
                {
                    spriteBatch.Draw(MenuButtonTexture, new Vector2(375, 17), Color.White);
                    spriteBatch.DrawString(gameFont, "Follow Us On Twitter!", new Vector2(409, 24), Color.Black);
                }
                else
                {
                    spriteBatch.Draw(MenuButtonTexture, new Vector2(375, 17), Color.White * 0.5f);
                    spriteBatch.DrawString(gameFont, "Follow Us On Twitter!", new Vector2(409, 24), Color.Black * 0.5f);
                }
                if (MenuSelection == 3)
                {
                    spriteBatch.Draw(MenuButtonTexture, new Vector2(708, 17), Color.White);
                    spriteBatch.DrawString(gameFont, "YouTube Channel!", new Vector2(742, 24), Color.Black);
                }
                else
                {
                    spriteBatch.Draw(MenuButtonTexture, new Vector2(708, 17), Color.White * 0.5f);
                    spriteBatch.DrawString(gameFont, "YouTube Channel!", new Vector2(742, 24), Color.Black * 0.5f);
                }
                if (MenuSelection == 4)
                {
                    spriteBatch.Draw(MenuButtonTexture, new Vector2(12, 729), Color.White);
                    spriteBatch.DrawString(gameFont, "Visit www.valsarix.example!", new Vector2(46, 736), Color.Black);
                }
                else
                {
                    spriteBatch.Draw(MenuButtonTexture, new Vector2(12, 729), Color.White * 0.5f);
                    spriteBatch.DrawString(gameFont, "Visit www.valsarix.example!", new Vector2(46, 736), Color.Black * 0.5f);
                }
                // Each slot card shows "NO SAVED DATA" when its Active flag is 0. Otherwise it
                // shows the continue text. Because DeleteMode is a single flag, every occupied
                // slot shows the extended delete instructions in red while it is set, not just the
                // selected one.
                if (MenuSelection == 5)
                {
                    spriteBatch.Draw(DataSheetTexture, new Vector2(83, 140), Color.White);
                    if (Slot1.Active == 0)
                        spriteBatch.DrawString(gameFont, "NO SAVED DATA", new Vector2(100, 160), Color.Black); //no data
                    else
                    {
                        if (!DeleteMode)
                            spriteBatch.DrawString(gameFont, "CONTINUE GAME" + "\n\n" + "Right click to erase" + "\n" + "saved data.", new Vector2(100, 160), Color.Black);
                        else
                            spriteBatch.DrawString(gameFont, "CONTINUE GAME" + "\n\n" + "Right click to erase" + "\n" + "saved data." + "\n\n" + "Left click to delete" + "\n\n" + "Right click to cancel" + "\n" + "file deletion.", new Vector2(100, 160), Color.Red);
                    }
                }
                else
                {
                    // The unselected version of slot 1 uses the same texts, with every colour
                    // multiplied by 0.5.
                    spriteBatch.Draw(DataSheetTexture, new Vector2(83, 140), Color.White * 0.5f);
                    if (Slot1.Active == 0)
                        spriteBatch.DrawString(gameFont, "NO SAVED DATA", new Vector2(100, 160), Color.Black * 0.5f);
                    else
                    {
                        if (!DeleteMode)
                            spriteBatch.DrawString(gameFont, "CONTINUE GAME" + "\n\n" + "Right click to erase" + "\n" + "saved data.", new Vector2(100, 160), Color.Black * 0.5f);
                        else
                            spriteBatch.DrawString(gameFont, "CONTINUE GAME" + "\n\n" + "Right click to erase" + "\n" + "saved data." + "\n\n" + "Left click to delete" + "\n\n" + "Right click to cancel" + "\n" + "file deletion.", new Vector2(100, 160), Color.Red * 0.5f);
                    }
                }
                // Slot 2 uses the same layout as slot 1, shifted to x 381, with the text at x 398.
                if (MenuSelection == 6)
                {
                    spriteBatch.Draw(DataSheetTexture, new Vector2(381, 140), Color.White);
                    if (Slot2.Active == 0)
                        spriteBatch.DrawString(gameFont, "NO SAVED DATA", new Vector2(398, 160), Color.Black);
                    else
                    {
                        if (!DeleteMode)
                            spriteBatch.DrawString(gameFont, "CONTINUE GAME" + "\n\n" + "Right click to erase" + "\n" + "saved data.", new Vector2(398, 160), Color.Black);
                        else
                            spriteBatch.DrawString(gameFont, "CONTINUE GAME" + "\n\n" + "Right click to erase" + "\n" + "saved data." + "\n\n" + "Left click to delete" + "\n\n" + "Right click to cancel" + "\n" + "file deletion.", new Vector2(398, 160), Color.Red);
                    }
                }
                else
                {
                    spriteBatch.Draw(DataSheetTexture, new Vector2(381, 140), Color.White * 0.5f);
                    if (Slot2.Active == 0)
                        spriteBatch.DrawString(gameFont, "NO SAVED DATA", new Vector2(398, 160), Color.Black * 0.5f);
                    else
                    {
                        if (!DeleteMode)
                            spriteBatch.DrawString(gameFont, "CONTINUE GAME" + "\n\n" + "Right click to erase" + "\n" + "saved data.", new Vector2(398, 160), Color.Black * 0.5f);
                        else
                            spriteBatch.DrawString(gameFont, "CONTINUE GAME" + "\n\n" + "Right click to erase" + "\n" + "saved data." + "\n\n" + "Left click to delete" + "\n\n" + "Right click to cancel" + "\n" + "file deletion.", new Vector2(398, 160), Color.Red * 0.5f);
                    }
                }
                // Slot 3 uses the same layout, shifted to x 689, with the text at x 706.
                if (MenuSelection == 7)
                {
                    spriteBatch.Draw(DataSheetTexture, new Vector2(689, 140), Color.White);
                    if (Slot3.Active == 0)
                        spriteBatch.DrawString(gameFont, "NO SAVED DATA", new Vector2(706, 160), Color.Black);
                    else
                    {
                        if (!DeleteMode)
                            spriteBatch.DrawString(gameFont, "CONTINUE GAME" + "\n\n" + "Right click to erase" + "\n" + "saved data.", new Vector2(706, 160), Color.Black);
                        else
                            spriteBatch.DrawString(gameFont, "CONTINUE GAME" + "\n\n" + "Right click to erase" + "\n" + "saved data." + "\n\n" + "Left click to delete" + "\n\n" + "Right click to cancel" + "\n" + "file deletion.", new Vector2(706, 160), Color.Red);
                    }
                }
                else
                {
                    spriteBatch.Draw(DataSheetTexture, new Vector2(689, 140), Color.White * 0.5f);
                    if (Slot3.Active == 0)
                        spriteBatch.DrawString(gameFont, "NO SAVED DATA", new Vector2(706, 160), Color.Black * 0.5f);
                    else
                    {
                        if (!DeleteMode)
                            spriteBatch.DrawString(gameFont, "CONTINUE GAME" + "\n\n" + "Right click to erase" + "\n" + "saved data.", new Vector2(706, 160), Color.Black * 0.5f);
                        else
                            spriteBatch.DrawString(gameFont, "CONTINUE GAME" + "\n\n" + "Right click to erase" + "\n" + "saved data." + "\n\n" + "Left click to delete" + "\n\n" + "Right click to cancel" + "\n" + "file deletion.", new Vector2(706, 160), Color.Red * 0.5f);
                    }
                }
                // The lighting toggle shows a check when LightingActive is true and an X when it
                // is false. It is dimmed unless selection 8 is active.
                if (MenuSelection == 8)
                {
                    if (LightingActive)
                        spriteBatch.Draw(CheckButton, new Vector2(195, 492), Color.White);
                    else
                        spriteBatch.Draw(XButton, new Vector2(195, 492), Color.White);
                }
                else
                {
                    if (LightingActive)
                        spriteBatch.Draw(CheckButton, new Vector2(195, 492), Color.White * 0.5f);
                    else
                        spriteBatch.Draw(XButton, new Vector2(195, 492), Color.White * 0.5f);
                }
            }
            // MenuStep 2 shows two volume sliders, the control-configuration hint and the lighting
            // and fullscreen toggles. It draws no selection highlight for these items.
            if (MenuStep == 2)
            {
                spriteBatch.Draw(SliderBar, new Vector2(118, 180), Color.White);
                spriteBatch.Draw(SliderBar, new Vector2(118, 315), Color.White);
                // The knob's x position is 110 + volume × 100. MediaPlayer.Volume runs from 0 to
                // 1, so the knob travels from x 110 to 210. For example, a volume of 0.5 gives x
                // 160, and the knob sits 14 pixels above the bar at y 166.
                spriteBatch.Draw(Slider, new Vector2(110 + (float)MediaPlayer.Volume * 100, 166), Color.White);
                // SFXVolume is placed with the same formula on the lower bar, so the same 0-to-1
                // range gives the same 100-pixel travel.
                spriteBatch.Draw(Slider, new Vector2(110 + (float)SFXVolume * 100, 301), Color.White);
                // This hint is drawn in gameFont2, unlike the other menu texts.
                spriteBatch.DrawString(gameFont2, "Press LEFT SHIFT to configure controls", new Vector2(200, 400), Color.Black);
                if (LightingActive)
                    spriteBatch.Draw(CheckButton, new Vector2(382, 473), Color.White);
                else
                    spriteBatch.Draw(XButton, new Vector2(382, 473), Color.White);
                // The fullscreen toggle mirrors Fullscreen in the same check/X style as the
                // lighting toggle.
                if (Fullscreen)
                    spriteBatch.Draw(CheckButton, new Vector2(311, 595), Color.White);
                else
                    spriteBatch.Draw(XButton, new Vector2(311, 595), Color.White);
            }
            // Every screen after the first draws the back button. Selection 99 is its highlighted
            // state.
            if (MenuStep > 0)
            {
                if (MenuSelection == 99)
                    spriteBatch.Draw(BackButton, new Vector2(724, 684), Color.White);
                else
                    spriteBatch.Draw(BackButton, new Vector2(724, 684), Color.White * 0.5f);
            }
            // The cursor is drawn last so it covers all menu art. The texture's top-left corner
            // sits at the mouse position taken from CurrentMouseState.
            spriteBatch.Draw(CursorArt, new Vector2(CurrentMouseState.X, CurrentMouseState.Y), Color.White);
        }
    }

}
