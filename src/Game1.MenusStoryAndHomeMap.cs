/*
 * Drives the game's front end each frame and builds the home overworld screen. ProcessMainMenus
 * compares mouse and keyboard state against fixed screen rectangles and moves between the title,
 * save-slot, options, credits and key-binding pages through MenuStep. Once a slot is picked, it
 * fades to white and then either resumes a saved game on the home map or starts the first story
 * video. ProcessStory and DrawStory play a story video and its song until the video ends or is
 * skipped, then hand control to the home map. LoadMapData must run before GenerateHomeMap, because
 * GenerateHomeMap copies one screen's slice out of the prefab arrays that LoadMapData fills. These
 * methods share many fields, notably GlobalTimer, WhiteOut, WhiteOutDirection and GameMode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Steamworks;

namespace Super_Mega_Bob
{
    public partial class Game1 : Game
    {
        // THIS FUNCTION PROCESSES THE MAIN MENU
        void ProcessMainMenus(GameTime gameTime)
        {
            // Set when a title-screen choice is committed this frame, so the same click or Enter
            // cannot also trigger a save-slot or link action on the page that just opened.
            bool SelectionMade = false;

            // MouseFree is one of the conditions for the save-slot and link actions further down;
            // its value comes from MoveMouseWithKeyboard.
            bool MouseFree = MoveMouseWithKeyboard(false);

            // Escape quits from any menu page, and it is checked before anything else each frame.
            if (CurrentKeyboardState.IsKeyDown(Keys.Escape))
                this.Exit();

            // TITLE SCREEN
            if (MenuStep == 0)
            {
                // Cleared every frame and then set by whichever rectangle the cursor is in; if
                // none matches, a commit below changes no page but still sets SelectionMade.
                MenuSelection = 0;

                // Accumulates elapsed milliseconds and wraps to 0 once past 1000, so on the title
                // page it cycles over roughly one second.
                GlobalTimer += gameTime.ElapsedGameTime.Milliseconds;

                if (GlobalTimer > 1000)
                    GlobalTimer = 0;


                // The four buttons share the x range 189 to 467, are 64 pixels tall and have
                // 6-pixel gaps; the topmost one (y 243 to 305) is selection 4, with 1, 2 and 3
                // stacked below it. The bounds are strict, so a cursor exactly on an edge selects
                // nothing.
                if (CurrentMouseState.X > 188 && CurrentMouseState.X < 468 && CurrentMouseState.Y > 312 && CurrentMouseState.Y < 376)
                    MenuSelection = 1;

                if (CurrentMouseState.X > 188 && CurrentMouseState.X < 468 && CurrentMouseState.Y > 382 && CurrentMouseState.Y < 446)
                    MenuSelection = 2;

                if (CurrentMouseState.X > 188 && CurrentMouseState.X < 468 && CurrentMouseState.Y > 452 && CurrentMouseState.Y < 516)
                    MenuSelection = 3;

                if (CurrentMouseState.X > 188 && CurrentMouseState.X < 468 && CurrentMouseState.Y > 242 && CurrentMouseState.Y < 306)
                    MenuSelection = 4;

                
                // A commit needs a fresh edge: Enter down now but up last frame, or the left
                // button pressed now but released last frame. Holding either one therefore does
                // not repeat the commit.
                if ((CurrentKeyboardState.IsKeyDown(Keys.Enter) && PreviousKeyboardState.IsKeyUp(Keys.Enter)) || (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released))
                {
                    // Selections 1, 2 and 3 open MenuStep 1 (save slots and links), 2 (options)
                    // and 3 (credits).
                    if (MenuSelection == 1)
                        MenuStep = 1;

                    if (MenuSelection == 2)
                        MenuStep = 2;

                    if (MenuSelection == 3)
                        MenuStep = 3;

                    // Survival runs on the stats worked out from the upgrades now held.
                    if (MenuSelection == 4)
                    {
                        FigureUpgrades(false);
                        StartSurvivalMode();
                    }

                    SelectionMade = true;
                }
            }

            // CONTROL MENU
            if (!WhiteOutDirection)
            {
                // Key-binding capture. KeyboardConfigStep walks from 0 to 10, binding one action
                // per step to the first key reported down; step 10 saves the bindings and returns
                // to the options page. This block and every page below it are skipped while
                // WhiteOutDirection is true, so menu input is ignored during the fade to white.
                if (MenuStep == 4)
                {
                    // GetPressedKeys lists every key down this frame; only element 0 is used, so
                    // when several keys are held the binding depends on the order of that array.
                    Keys[] PressedKeys = CurrentKeyboardState.GetPressedKeys();

                    // The steps are tested from 10 down to 0, so a step that has just incremented
                    // cannot be matched again in the same frame. Testing upward would let a single
                    // press fill every remaining binding in one update.
                    if (KeyboardConfigStep == 10)
                    {
                        if (PressedKeys != null)
                        {
                            if (PressedKeys.Length > 0)
                            {
                                // Requiring the key to have been up last frame means a key still
                                // held from the previous step is not taken again; the user must
                                // release and press again for each action.
                                if (PreviousKeyboardState.IsKeyUp(PressedKeys[0]))
                                {
                                    // The old entry is removed first, so the action keeps only the
                                    // new key after Add.
                                    keyMapping.Remove(Actions.CKey);
                                    keyMapping.Add(Actions.CKey, PressedKeys[0]);
                                    // Only this last step writes the bindings out with
                                    // SaveControls before leaving for MenuStep 2; the earlier
                                    // steps change keyMapping in memory only.
                                    SaveControls();

                                    MenuStep = 2;
                                }
                            }
                        }
                    }
                    if (KeyboardConfigStep == 9)
                    {
                        if (PressedKeys != null)
                        {
                            if (PressedKeys.Length > 0)
                            {
                                if (PreviousKeyboardState.IsKeyUp(PressedKeys[0]))
                                {
                                    keyMapping.Remove(Actions.ShiftKey);
                                    keyMapping.Add(Actions.ShiftKey, PressedKeys[0]);

                                    KeyboardConfigStep++;
                                }
                            }
                        }
                    }
                    if (KeyboardConfigStep == 8)
                    {
                        if (PressedKeys != null)
                        {
                            if (PressedKeys.Length > 0)
                            {
                                if (PreviousKeyboardState.IsKeyUp(PressedKeys[0]))
                                {
                                    keyMapping.Remove(Actions.EKey);
                                    keyMapping.Add(Actions.EKey, PressedKeys[0]);

                                    KeyboardConfigStep++;
                                }
                            }
                        }
                    }
                    if (KeyboardConfigStep == 7)
                    {
                        if (PressedKeys != null)
                        {
                            if (PressedKeys.Length > 0)
                            {
                                if (PreviousKeyboardState.IsKeyUp(PressedKeys[0]))
                                {
                                    keyMapping.Remove(Actions.RightKey);
                                    keyMapping.Add(Actions.RightKey, PressedKeys[0]);

                                    KeyboardConfigStep++;
                                }
                            }
                        }
                    }
                    if (KeyboardConfigStep == 6)
                    {
                        if (PressedKeys != null)
                        {
                            if (PressedKeys.Length > 0)
                            {
                                if (PreviousKeyboardState.IsKeyUp(PressedKeys[0]))
                                {
                                    keyMapping.Remove(Actions.LeftKey);
                                    keyMapping.Add(Actions.LeftKey, PressedKeys[0]);

                                    KeyboardConfigStep++;
                                }
                            }
                        }
                    }
                    if (KeyboardConfigStep == 5)
                    {
                        if (PressedKeys != null)
                        {
                            if (PressedKeys.Length > 0)
                            {
                                if (PreviousKeyboardState.IsKeyUp(PressedKeys[0]))
                                {
                                    keyMapping.Remove(Actions.DownKey);
                                    keyMapping.Add(Actions.DownKey, PressedKeys[0]);

                                    KeyboardConfigStep++;
                                }
                            }
                        }
                    }
                    if (KeyboardConfigStep == 4)
                    {
                        if (PressedKeys != null)
                        {
                            if (PressedKeys.Length > 0)
                            {
                                if (PreviousKeyboardState.IsKeyUp(PressedKeys[0]))
                                {
                                    keyMapping.Remove(Actions.UpKey);
                                    keyMapping.Add(Actions.UpKey, PressedKeys[0]);

                                    KeyboardConfigStep++;
                                }
                            }
                        }
                    }
                    if (KeyboardConfigStep == 3)
                    {
                        if (PressedKeys != null)
                        {

                            if (PressedKeys.Length > 0)
                            {
                                if (PreviousKeyboardState.IsKeyUp(PressedKeys[0]))
                                {
                                    keyMapping.Remove(Actions.DKey);
                                    keyMapping.Add(Actions.DKey, PressedKeys[0]);
                                    KeyboardConfigStep++;
                                }
                            }
                        }
                    }
                    if (KeyboardConfigStep == 2)
                    {
                        if (PressedKeys != null)
                        {
                            if (PressedKeys.Length > 0)
                            {
                                if (PreviousKeyboardState.IsKeyUp(PressedKeys[0]))
                                {
                                    keyMapping.Remove(Actions.AKey);
                                    keyMapping.Add(Actions.AKey, PressedKeys[0]);

                                    KeyboardConfigStep++;
                                }
                            }
                        }
                    }
                    if (KeyboardConfigStep == 1)
                    {
                        if (PressedKeys != null)
                        {
                            if (PressedKeys.Length > 0)
                            {
                                if (PreviousKeyboardState.IsKeyUp(PressedKeys[0]))
                                {
                                    keyMapping.Remove(Actions.SKey);
                                    keyMapping.Add(Actions.SKey, PressedKeys[0]);

                                    KeyboardConfigStep++;
                                }
                            }
                        }
                    }
                    // Across the steps the actions are bound in this order: WKey, SKey, AKey,
                    // DKey, UpKey, DownKey, LeftKey, RightKey, EKey, ShiftKey, CKey.
                    if (KeyboardConfigStep == 0)
                    {
                        if (PressedKeys != null)
                        {
                            if (PressedKeys.Length > 0)
                            {
                                if (PreviousKeyboardState.IsKeyUp(PressedKeys[0]))
                                {
                                    keyMapping.Remove(Actions.WKey);
                                    keyMapping.Add(Actions.WKey, PressedKeys[0]);

                                    KeyboardConfigStep++;
                                }
                            }
                        }
                    }
                }

                // SETTINGS MENU
                if (MenuStep == 1)
                {
                    // TempHeight.X holds the measured width of the first link's text, which widens
                    // that link's hit box to fit its label.
                    Vector2 TempHeight = gameFont.MeasureString("Like Us On Facebook!");

                    // Hit boxes on this page: 8 is the lighting toggle, 1 to 3 are the three text
                    // links across the top, 4 is the link at the bottom left, and 5 to 7 are the
                    // three save-slot panels, each 245 wide and 348 tall.
                    MenuSelection = 0;

                    if (CurrentMouseState.X > 195 && CurrentMouseState.X < 227 && CurrentMouseState.Y > 492 && CurrentMouseState.Y < 524)
                        MenuSelection = 8;

                    // Each text link's right edge is its left padding plus the rendered width from
                    // gameFont.MeasureString, so changing a label's text moves its box with it.
                    if (CurrentMouseState.X > 14 && CurrentMouseState.X < (46 + TempHeight.X) && CurrentMouseState.Y > 17 && CurrentMouseState.Y < 48)
                        MenuSelection = 1;

                    if (CurrentMouseState.X > 375 && CurrentMouseState.X < (407 + gameFont.MeasureString("Follow Us On Twitter!").X) && CurrentMouseState.Y > 17 && CurrentMouseState.Y < 48)
                        MenuSelection = 2;

                    if (CurrentMouseState.X > 708 && CurrentMouseState.X < (742 + gameFont.MeasureString("YouTube Channel!").X) && CurrentMouseState.Y > 17 && CurrentMouseState.Y < 48)
                        MenuSelection = 3;

                    if (CurrentMouseState.X > 14 && CurrentMouseState.X < (46 + gameFont.MeasureString("Visit www.studio.example!").X) && CurrentMouseState.Y > 729 && CurrentMouseState.Y < 761)
                        MenuSelection = 4;

                    if (CurrentMouseState.X > 83 && CurrentMouseState.X < 328 && CurrentMouseState.Y > 140 && CurrentMouseState.Y < 488)
                        MenuSelection = 5;

                    if (CurrentMouseState.X > 381 && CurrentMouseState.X < 626 && CurrentMouseState.Y > 140 && CurrentMouseState.Y < 488)
                        MenuSelection = 6;

                    if (CurrentMouseState.X > 689 && CurrentMouseState.X < 934 && CurrentMouseState.Y > 140 && CurrentMouseState.Y < 488)
                        MenuSelection = 7;


                    // Actions run when MouseFree is true, no title choice was committed this frame
                    // and the cursor lies inside the screen; this block itself does not test for a
                    // click.
                    if (MouseFree && !SelectionMade && (CurrentMouseState.X >= 0 && CurrentMouseState.X < ScreenWidth && CurrentMouseState.Y > 0 && CurrentMouseState.Y < ScreenHeight))
                    {
                        // Choosing any link turns DeleteMode off and then asks the shell to open
                        // the address. UseShellExecute passes it to the system's default handler,
                        // and any failure to launch is caught and ignored so the menu keeps
                        // running.
                        if (MenuSelection == 1)
                        {
                            DeleteMode = false;

                            string url = "http://facebook.example/studio/";

                            try
                            {
                                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
                            }
                            catch (System.ComponentModel.Win32Exception)
                            {
                            }
                            catch (System.Exception)
                            {
                            }
                        }

                        if (MenuSelection == 2)
                        {
                            DeleteMode = false;

                            string url = "http://twitter.example/studio/";

                            try
                            {
                                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
                            }
                            catch (System.ComponentModel.Win32Exception)
                            {
                            }
                            catch (System.Exception)
                            {
                            }
                        }

                        if (MenuSelection == 3)
                        {
                            DeleteMode = false;

                            string url = "http://youtube.example/studio/";

                            try
                            {
                                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
                            }
                            catch (System.ComponentModel.Win32Exception)
                            {
                            }
                            catch (System.Exception)
                            {
                            }
                        }

                        if (MenuSelection == 4)
                        {
                            DeleteMode = false;

                            string url = "http://www.studio.example/";

                            try
                            {
                                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
                            }
                            catch (System.ComponentModel.Win32Exception)
                            {
                            }
                            catch (System.Exception)
                            {
                            }
                        }

                        // Outside delete mode, a slot starts the fade to white and records which
                        // slot to load when the fade completes. In delete mode, the slot is marked
                        // inactive, written back with SaveData, and the slot list is refreshed
                        // with DetermineSaveSlots.
                        if (MenuSelection == 5)
                        {
                            if (!DeleteMode)
                            {
                                WhiteOutDirection = true;
                                SaveSlot = 0;
                            }

                            else
                            {
                                SavedData.Active = 0;
                                this.SaveData(0);
                                DeleteMode = false;
                                DetermineSaveSlots();

                                // Achievement calls to the Steam API are skipped whenever
                                // SteamActive is false; here the achievement is set and then
                                // stored.
                                if (SteamActive == true)
                                {
                                    SteamUserStats.SetAchievement("BOBKILLER");
                                    SteamUserStats.StoreStats();
                                }
                            }
                        }

                        if (MenuSelection == 6)
                        {
                            if (!DeleteMode)
                            {
                                WhiteOutDirection = true;
                                SaveSlot = 1;
                            }

                            else
                            {
                                SavedData.Active = 0;
                                this.SaveData(1);
                                DeleteMode = false;
                                DetermineSaveSlots();

                                if (SteamActive == true)
                                {
                                    SteamUserStats.SetAchievement("BOBKILLER");
                                    SteamUserStats.StoreStats();
                                }
                            }
                        }

                        if (MenuSelection == 7)
                        {
                            if (!DeleteMode)
                            {
                                WhiteOutDirection = true;
                                SaveSlot = 2;
                            }

                            else
                            {
                                SavedData.Active = 0;
                                this.SaveData(2);
                                DeleteMode = false;
                                DetermineSaveSlots();

                                if (SteamActive == true)
                                {
                                    SteamUserStats.SetAchievement("BOBKILLER");
                                    SteamUserStats.StoreStats();
                                }
                            }
                        }

                        // Flips lighting and saves the choice right away through SaveOptions.
                        if (MenuSelection == 8)
                        {
                            if (LightingActive == true)
                            {
                                LightingActive = false;
                                SaveOptions();
                            }

                            else
                            {
                                LightingActive = true;
                                SaveOptions();
                            }
                        }
                    }
                }

                // OPTIONS MENU
                if (MenuStep == 2)
                {
                    // Three input flags are built from the mouse and Enter: Pressed while held,
                    // Clicked on the frame the press starts, and Released on the frame it ends.
                    // Enter counts as the mouse button, using the cursor's current position.
                    MenuSelection = 0;

                    bool Pressed = false;
                    bool Clicked = false;
                    bool Released = false;

                    if (CurrentMouseState.LeftButton == ButtonState.Pressed || CurrentKeyboardState.IsKeyDown(Keys.Enter))
                        Pressed = true;

                    if ((CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released) || (CurrentKeyboardState.IsKeyDown(Keys.Enter) && PreviousKeyboardState.IsKeyUp(Keys.Enter)))
                        Clicked = true;

                    if ((CurrentMouseState.LeftButton == ButtonState.Released && PreviousMouseState.LeftButton == ButtonState.Pressed) || (CurrentKeyboardState.IsKeyUp(Keys.Enter) && PreviousKeyboardState.IsKeyDown(Keys.Enter)))
                        Released = true;

                    // The sliders use Pressed, so dragging updates them continuously. Across x 118
                    // to 218 the volume is (X - 118) / 100, so X = 168 gives 0.5 and X = 218 gives
                    // 1.0.
                    if (Pressed)
                    {
                        if (CurrentMouseState.X >= 118 && CurrentMouseState.X <= 218 && CurrentMouseState.Y >= 164 && CurrentMouseState.Y <= 196)
                            MediaPlayer.Volume = (CurrentMouseState.X - 118) / 100f;
                    }

                    if (Pressed)
                    {
                        // The second slider, at y 299 to 331, sets SFXVolume with the same
                        // formula.
                        if (CurrentMouseState.X >= 118 && CurrentMouseState.X <= 218 && CurrentMouseState.Y >= 299 && CurrentMouseState.Y <= 331)
                            SFXVolume = (CurrentMouseState.X - 118) / 100f;
                    }

                    // The toggles use Clicked, so holding the button flips a setting once rather
                    // than every frame.
                    if (Clicked)
                    {
                        if (CurrentMouseState.X >= 382 && CurrentMouseState.X <= 414 && CurrentMouseState.Y >= 473 && CurrentMouseState.Y <= 505)
                        {
                            LightingActive = !LightingActive;
                            SaveOptions();
                        }
                    }

                    if (Clicked)
                    {
                        if (CurrentMouseState.X >= 311 && CurrentMouseState.X <= 343 && CurrentMouseState.Y >= 595 && CurrentMouseState.Y <= 627)
                        {
                            Fullscreen = !Fullscreen;
                            SaveOptions();
                        }
                    }

                    // When the button is released over the sound slider, Dink plays at the new
                    // SFXVolume so the level can be heard.
                    if (Released)
                    {
                        if (CurrentMouseState.X >= 118 && CurrentMouseState.X <= 218 && CurrentMouseState.Y >= 299 && CurrentMouseState.Y <= 331)
                            Dink.Play(SFXVolume, 0.0f, 0.0f);
                    }

                    // Music volume below 0.05 snaps to silence, so cursor positions from X = 118
                    // to 122 on the music slider all mute the music.
                    if (MediaPlayer.Volume < 0.05f)
                        MediaPlayer.Volume = 0.0f;

                    // A fresh LeftShift press opens key binding at step 0. That same press is not
                    // bound to the first action, because on the next frame LeftShift was already
                    // down in the previous state.
                    if (CurrentKeyboardState.IsKeyDown(Keys.LeftShift) && PreviousKeyboardState.IsKeyUp(Keys.LeftShift))
                    {
                        MenuStep = 4;
                        KeyboardConfigStep = 0;
                    }
                }

                // CREDITS MENU
                if(MenuStep == 3)
                    MenuSelection = 0;

                // Shared by every page except the title: the rectangle at x 725 to 1003, y 685 to
                // 747 is the back button, marked as selection 99.
                if (MenuStep > 0)
                {
                    if (CurrentMouseState.X > 724 && CurrentMouseState.X < 1004 && CurrentMouseState.Y > 684 && CurrentMouseState.Y < 748)
                        MenuSelection = 99;

                    // Unlike the title page, this uses the held state rather than an edge, so a
                    // press carried over returns to the title as soon as the cursor is over the
                    // button.
                    if (MenuSelection == 99)
                    {
                        if (CurrentMouseState.LeftButton == ButtonState.Pressed || CurrentKeyboardState.IsKeyDown(Keys.Enter))
                            MenuStep = 0;
                    }

                    // Options are saved on every frame spent on a non-title page, which also keeps
                    // the slider values set above.
                    SaveOptions();
                }
            }

            // A fresh right click toggles DeleteMode on any page, even during the fade.
            if (CurrentMouseState.RightButton == ButtonState.Pressed && PreviousMouseState.RightButton == ButtonState.Released)
                DeleteMode = !DeleteMode;

            // The white-out fade moves by 0.05 per frame, so a full fade takes about 20 updates.
            // Fading toward 0 is the normal state; fading toward 1 happens after a save slot is
            // picked.
            if (!WhiteOutDirection)
            {
                if (WhiteOut > 0)
                    WhiteOut -= 0.05f;
            }
            else
            {
                if (WhiteOut < 1)
                    WhiteOut += 0.05f;

                // Once the screen is fully white, LoadData runs for the chosen slot and
                // SavedData.Active is checked. A value of 1 resumes the game on the home map; any
                // other value starts a new game, with the first story video playing in GameMode 2.
                if (WhiteOut >= 1)
                {
                    LoadData(SaveSlot);

                    if (SavedData.Active == 1)
                    {
                        // A resumed game gets TutorialStep 5 with TutorialShow off; the new-game
                        // path sets up the tutorial later, in ProcessStory.
                        TutorialStep = 5;
                        TutorialShow = false;
                        TutorialTimer = 0;

                        GamePaused = false;
                        WhiteOutDirection = false;
                        // Map data has to be loaded before GenerateHomeMap copies from the prefab
                        // arrays; passing false for SetMusic starts the home music.
                        LoadMapData(0);
                        GenerateHomeMap(false, false);
                        GlobalTimer = 0;
                        GlobalAnimTimer = 0;
                        GameMode = 3;
                        OverworldDir = false;
                        SurvivalMode = false;

                        if (SteamActive == true)
                        {
                            SteamUserStats.SetAchievement("CONTINUER");
                            SteamUserStats.StoreStats();
                        }
                        // A second achievement is set only when the resumed slot is the third one
                        // (index 2).
                        if (SteamActive == true && SaveSlot == 2)
                        {
                            SteamUserStats.SetAchievement("TREY");
                            SteamUserStats.StoreStats();
                        }
                    }
                    else
                    {
                        // The slot is marked active in memory here; this path does not call
                        // SaveData itself.
                        ResetGameVariables(false);
                        SavedData.Active = 1;
                        GameMode = 2;
                        WhiteOutDirection = false;
                        GlobalTimer = 0;
                        StoryNumber = 0;
                        // Starts story video 0; GlobalTimer is reset again inside, and
                        // ProcessStory treats GlobalTimer 0 as the signal to start the matching
                        // song.
                        SetStoryVariables(0);
                        OverworldDir = false;
                        SurvivalMode = false;

                        if (SteamActive == true)
                        {
                            SteamUserStats.SetAchievement("STARTUP");
                            SteamUserStats.StoreStats();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Resets story progress and the eight actors, then starts video StoryNumber once. The
        /// parameter hides the field of the same name, so the field is not changed here; callers
        /// set it themselves, as the new-game path does just before calling.
        /// </summary>
        void SetStoryVariables(int StoryNumber)
        {
            StoryShowText = false;
            StoryStep = 0;
            StoryTextIndex = 0;
            GlobalTimer = 0;
            StoryShowBG = false;
            TextOutlineColor = Color.Black;

            // BATTLE VARIABLES
            StoryBattleMeterLevel = 186;
            StoryBattleStepReturn = 0;
            StoryBattleTextReturn = 0;

            for (int i = 0; i < 8; i++)
                Actors[i].Active = false;

            // Looping is turned off so the player reaches the Stopped state at the end of the
            // video, which is what ProcessStory waits for.
            VidPlayer.IsLooped = false;
            VidPlayer.Play(SMBV[StoryNumber]);
        }

        /// <summary>
        /// Plays the current story video to its end, then moves to the home map. After video 0 it
        /// opens a fresh game with the tutorial shown and the game paused; after any other video it
        /// returns the player to the home map at the mission-end marker.
        /// </summary>
        void ProcessStory(GameTime gameTime)
        {
            // GlobalTimer 0 marks the first update after SetStoryVariables; on that frame any
            // playing music is replaced by this story's song, played once.
            if (GlobalTimer == 0)
            {
                if (MediaPlayer.State == MediaState.Playing)
                    MediaPlayer.Stop();

                MediaPlayer.IsRepeating = false;
                MediaPlayer.Play(VideoSongs[StoryNumber]);
            }

            GlobalTimer += gameTime.ElapsedGameTime.Milliseconds;

            // Skipping needs Enter held on both this and the previous frame and more than one
            // second elapsed, so the Enter press that led here cannot cut the video short
            // immediately.
            if (CurrentKeyboardState.IsKeyDown(Keys.Enter) && PreviousKeyboardState.IsKeyDown(Keys.Enter) && GlobalTimer > 1000)
                VidPlayer.Stop();

            // Once the video has stopped, whether it ended or was skipped, the song is stopped too
            // and the mode changes.
            if (VidPlayer.State == MediaState.Stopped)
            {
                if (MediaPlayer.State == MediaState.Playing)
                    MediaPlayer.Stop();

                // PLAY GAME THROUGH TUTORIAL INTRO MODE    
                if (StoryNumber == 0)
                {
                    // Video 0 ends the intro: game variables are reset, the save is marked active,
                    // the home map is built, and the game is paused with the tutorial shown after
                    // ResetTutorialVariables.
                    ResetGameVariables(false);
                    SavedData.Active = 1;
                    LoadMapData(0);
                    GenerateHomeMap(false, false);
                    GlobalTimer = 0;
                    GlobalAnimTimer = 0;
                    GameMode = 3;

                    ResetTutorialVariables();

                    GamePaused = true;
                    TutorialShow = true;
                }
                else
                {
                    // Later videos return from a mission. The screen starts fully white, the 90
                    // slots each of enemies, scraps and coins are cleared, and GenerateHomeMap is
                    // told the mission ended so that Bob is placed on the mission-end marker.
                    WhiteOut = 1;

                    GameMode = 3;
                    GlobalTimer = 0;
                    GlobalAnimTimer = 0;
                    GamePaused = false;
                    MissionClear = false;

                    if (BossMission == true)
                        BossMission = false;

                    GlobalTimer = 0;
                    WhiteOut = 1.0f;
                    DeathRed = 0f;
                    // GenerateHomeMap sets Bob's life again from SavedData, so this value is
                    // replaced at the end of this branch.
                    Bob.Life = Bob.MaxLife;
                    MissionMode = false;

                    for (int i = 0; i < 90; i++)
                    {
                        Enemies[i].Active = false;
                        Scraps[i].Active = false;
                        Coins[i].Active = false;
                    }

                    LoadMapData(0);
                    OverworldDir = false;

                    GenerateHomeMap(false, true);
                }
            }


            // Uses the same 0.05-per-frame fade as the menus; when a fade to white completes here,
            // it switches to GameMode 2 and clears WhiteOutDirection.
            if (!WhiteOutDirection)
            {
                if (WhiteOut > 0)
                    WhiteOut -= 0.05f;
            }
            else
            {
                if (WhiteOut < 1)
                    WhiteOut += 0.05f;

                if (WhiteOut >= 1)
                {
                    GameMode = 2;
                    WhiteOutDirection = false;
                    GlobalTimer = 0;
                }
            }
        }

        void DrawStory()
        {
            // Nothing is drawn once the video has stopped; the null check below also skips drawing
            // when no frame texture is returned.
            if (VidPlayer.State == MediaState.Stopped)
                return;

            VideoTexture = VidPlayer.GetTexture();

            // Draw the video, if we have a texture to draw.
            if (VideoTexture != null)
            {
                // The frame is drawn at the top-left at its own size with no tint; spriteBatch
                // must already be between Begin and End.
                spriteBatch.Draw(VideoTexture, new Vector2(0f, 0f), Color.White);
            }
        }

        /// <summary>
        /// Reads prefab set number PrefabNumber from the MapData folder under the content root.
        /// Each file name is the number in decimal followed by "prefabs." and an extension, so 0
        /// reads "0prefabs.tid" and so on.
        /// </summary>
        void LoadMapData(byte PrefabNumber)
        {
            string ContentDir = Path.Combine(Content.RootDirectory, "MapData") + Path.DirectorySeparatorChar;

            // These eleven files are required: File.ReadAllBytes throws if any is missing, and
            // each call replaces the previous array as a whole.
            PrefabTileData = File.ReadAllBytes(ContentDir + PrefabNumber + "prefabs.tid");
            PrefabAnimOVData = File.ReadAllBytes(ContentDir + PrefabNumber + "prefabs.aod");
            PrefabOVData = File.ReadAllBytes(ContentDir + PrefabNumber + "prefabs.ovd");

            PrefabBGData = File.ReadAllBytes(ContentDir + PrefabNumber + "prefabs.bgd");
            PrefabBG2Data = File.ReadAllBytes(ContentDir + PrefabNumber + "prefabs.b2d");
            PrefabAnimBGData = File.ReadAllBytes(ContentDir + PrefabNumber + "prefabs.abd");

            PrefabOBData = File.ReadAllBytes(ContentDir + PrefabNumber + "prefabs.obd");
            PrefabShopData = File.ReadAllBytes(ContentDir + PrefabNumber + "prefabs.shd");
            PrefabCoinData = File.ReadAllBytes(ContentDir + PrefabNumber + "prefabs.cod");

            PrefabLightData = File.ReadAllBytes(ContentDir + PrefabNumber + "prefabs.lid");

            PrefabCitData = File.ReadAllBytes(ContentDir + PrefabNumber + "prefabs.czd");

            // The .mbd file is optional. When it is absent, the existing PrefabMBData array is
            // zeroed in place rather than replaced, so it must already hold at least 106950 bytes
            // (150 × 713).
            if (File.Exists(ContentDir + PrefabNumber + "prefabs.mbd"))
            {
                PrefabMBData = File.ReadAllBytes(ContentDir + PrefabNumber + "prefabs.mbd");
            }
            else
            {
                for (int i = 0; i < 106950; i++)
                    PrefabMBData[i] = 0;
            }
            
        }

        /// <summary>
        /// Rebuilds the screen numbered OverworldScreen from the loaded prefabs. It clears
        /// projectiles, copies that screen's tiles, restores Bob's stats, places Bob on a marker
        /// tile, spawns citizens, snapshots the upgrade flags and resets lights; it starts the home
        /// song only when SetMusic is false.
        /// </summary>
        void GenerateHomeMap(bool SetMusic, bool MissionEnd)
        {
            Miniboss.Active = false;

            for (int i = 0; i < 10; i++)
                Bombs[i].Active = false;

            for (int i = 0; i < NumOfMaxShots; i++)
                Shots[i].Active = false;

            for (int i = 0; i < NumOfMaxLasers; i++)
                Lasers[i].Timer = 0;

            // Each screen is 713 bytes, a grid 31 tiles wide and 23 high, stored back to back, so
            // screen n starts at n × 713; for example, screen 2 copies bytes 1426 to 2138.
            for (int i = 0; i < 713; i++)
            {
                AnimBGData[i] = PrefabAnimBGData[i + (OverworldScreen * 713)];
                BGData[i] = PrefabBGData[i + (OverworldScreen * 713)];
                BG2Data[i] = PrefabBG2Data[i + (OverworldScreen * 713)];
                AnimOVData[i] = PrefabAnimOVData[i + (OverworldScreen * 713)];
                OVData[i] = PrefabOVData[i + (OverworldScreen * 713)];
                TileData[i] = PrefabTileData[i + (OverworldScreen * 713)];
                ShopData[i] = PrefabShopData[i + (OverworldScreen * 713)];
                OBData[i] = PrefabOBData[i + (OverworldScreen * 713)];
                CoinData[i] = PrefabCoinData[i + (OverworldScreen * 713)];
                LightData[i] = PrefabLightData[i + (OverworldScreen * 713)];
                CitData[i] = PrefabCitData[i + (OverworldScreen * 713)];
            }

            // Runs before Bob's speed and life are copied from SavedData below, so anything it
            // writes there is already in place.
            FigureUpgrades(true);

            Bob.Active = true;
            Bob.MaxXSpeed = SavedData.MaxSpeed;
            Bob.MaxYSpeed = SavedData.MaxSpeed;
            Bob.Life = SavedData.MaxLife;
            Bob.MaxLife = SavedData.MaxLife;
            BobTargetAlpha = 1f;

            // Tile value 4 in AnimBGData is the entry marker, and only the first one counts. Bob
            // is placed there only when OverworldDir is false and this is not a mission end. On
            // screen 0, that marker tile is also cleared to 0.
            for (int i = 0; i < 713; i++)
            {
                if (AnimBGData[i] == 4)
                {
                    if (OverworldDir == false && MissionEnd == false)
                    {
                        // Tile index to position: the column is i % 31 and the row is i / 31, each
                        // scaled by 32. For example, i = 65 gives column 3, row 2.
                        Bob.X = (i % 31) * 32;
                        Bob.Y = (i / 31) * 32;
                    }

                    if (OverworldScreen == 0)
                    {
                        AnimBGData[i] = 0;
                        break;
                    }

                    break;
                }
            }

            // Value 5 is the marker used when OverworldDir is true; again, only the first one
            // found counts.
            for (int i = 0; i < 713; i++)
            {
                if (AnimBGData[i] == 5)
                {
                    if (OverworldDir == true)
                    {
                        Bob.X = (i % 31) * 32;
                        Bob.Y = (i / 31) * 32;
                        break;
                    }

                    break;
                }
            }

            // Value 6 is the mission-end marker. It is checked last, so after a mission it
            // overrides any placement above; if no marker is found, Bob keeps his previous
            // position.
            if (MissionEnd == true)
            {
                for (int i = 0; i < 713; i++)
                {
                    if (AnimBGData[i] == 6)
                    {
                        Bob.X = (i % 31) * 32;
                        Bob.Y = (i / 31) * 32;
                        break;
                    }
                }
            }

            for (int i = 0; i < MaxNumOfCitizens; i++)
                Citizens[i].Active = false;

            // Each CitData byte other than 255 spawns a citizen at that tile, with Direction false
            // and Art set to four times the byte, so 3 gives 12. Citizens take the first free
            // slot; once all MaxNumOfCitizens slots are active, any further ones are dropped.
            for (int i = 0; i < 713; i++)
            {
                if (CitData[i] < 255)
                {
                    for (int j = 0; j < MaxNumOfCitizens; j++)
                    {
                        if (Citizens[j].Active == false)
                        {
                            Citizens[j].Active = true;
                            Citizens[j].Art = CitData[i] * 4;
                            Citizens[j].X = (i % 31) * 32;
                            Citizens[j].Y = (i / 31) * 32;
                            Citizens[j].Direction = false;
                            break;
                        }
                    }
                }
            }

            // Both snapshots start equal to the current unlocked flags of the first 150 upgrades,
            // so any later comparison between them begins with no differences.
            for (int i = 0; i < 150; i++)
            {
                CurrentUnlockedUps[i] = Upgrades[i].Unlocked;
                PreviousUnlockedUps[i] = Upgrades[i].Unlocked;
            }


            for (int i = 0; i < NumOfMaxShots; i++)
                Shots[i].Active = false;

            for (int i = 0; i < NumOfQuickMessages; i++)
                QuickMessages[i].Fade = 0;

            // Lights from the previous screen are cleared before SetupLights builds this screen's
            // set.
            ClearLights();
            SetupLights();

            // When SetMusic is false, the home song GameSongs[1] is restarted on a loop; when it
            // is true, whatever music is already playing is left alone.
            if (SetMusic == false)
            {
                if(MediaPlayer.State != MediaState.Stopped)
                    MediaPlayer.Stop();

                MediaPlayer.IsRepeating = true;
                MediaPlayer.Play(GameSongs[1]);
            }
        }
    }
}
