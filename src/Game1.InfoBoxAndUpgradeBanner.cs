/*
 * Draws a tooltip box that follows the mouse, and moves an upgrade-unlock banner onto and off the
 * bottom of the screen. DrawInfoBox reads the mouse position and GameMenuInfoBoxRef. In game menu
 * mode 1 it shows a scrap name. During mission select it shows one mission's scrap rewards, coins,
 * room count, boss and story flags, taken from the zone array that the zone index constants (0 to
 * 4) match to OverworldScreen. ProcessUpgradeBanner compares CurrentUnlockedUps with
 * PreviousUnlockedUps and stores the first changed index in UpgradeReference. It also keeps
 * UpgradeNoteTimer and UpgradeNoteY in step, so the banner rises while the timer runs and sinks
 * once it expires.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Super_Mega_Bob
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //Index refs used for safety checking
        const byte StartZoneIndex = 0,
            SandZoneIndex = 1,
            ForestZoneIndex = 2,
            ScaryZoneIndex = 3,
            StormrockZoneIndex = 4;

        /// <summary>
        /// Uses spriteBatch, so it must run between spriteBatch.Begin and End. Every element is
        /// offset from the mouse cursor, so the box moves with the pointer each frame. The game
        /// menu box and the mission box are checked separately, so when ShowGameMenu with mode 1
        /// and MissionSelect are both set, both are drawn, with the mission box on top.
        /// </summary>
        private void DrawInfoBox()
        {
            //GAME MENU ITEM INFOBOX
            if (ShowGameMenu)
                if (GameMenuMode == 1)
                {
                    // GameMenuInfoBoxRef indexes ScrapNames here and the mission arrays further
                    // down, so it must be in range for whichever array the active mode reads.
                    spriteBatch.Draw(InfoBox1, new Vector2(CurrentMouseState.X, CurrentMouseState.Y), Color.White);

                    // The name starts 100 px right of and 13 px below the cursor, over the
                    // InfoBox1 art.
                    DrawText(gameFont, spriteBatch, ScrapNames[GameMenuInfoBoxRef], Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 13));
                }

            //MISSION SELECT INFOBOX
            if (!MissionSelect)
                return;

            // The mission box starts here; if OverworldScreen matches none of the five zone
            // indexes, only this background and the "Scraps:" label appear.
            spriteBatch.Draw(InfoBox2, new Vector2(CurrentMouseState.X, CurrentMouseState.Y), Color.White);

            DrawText(gameFont, spriteBatch, "Scraps:", Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 15));

            //Start zone
            if (OverworldScreen == StartZoneIndex)
            {
                // Frame index = ScrapType1 * 4 + GlobalObjectAnimTimer / 100, using integer
                // division, so each scrap type owns four consecutive ScrapArt entries and the
                // timer steps through them; for example, type 2 with a timer of 250 gives 2 * 4 +
                // 2 = 10. The timer has to stay below 400 for the index to stay within that type's
                // four entries.
                spriteBatch.Draw(ScrapArt[StartZoneMissionData[GameMenuInfoBoxRef].ScrapType1 * 4 + GlobalObjectAnimTimer / 100], //16x16
    new Vector2(CurrentMouseState.X + 4, CurrentMouseState.Y + 30), Color.White);
                // The amount is drawn to the right of its icon; the "" + turns the number into a
                // string for DrawText.
                DrawText(gameFont, spriteBatch, "" + StartZoneMissionData[GameMenuInfoBoxRef].ScrapAmount1, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 41, CurrentMouseState.Y + 45));
                // The second scrap slot uses the same frame arithmetic as the first, drawn 56 px
                // further right.
                spriteBatch.Draw(ScrapArt[StartZoneMissionData[GameMenuInfoBoxRef].ScrapType2 * 4 + GlobalObjectAnimTimer / 100], //16x16
    new Vector2(CurrentMouseState.X + 60, CurrentMouseState.Y + 30), Color.White);
                DrawText(gameFont, spriteBatch, "" + StartZoneMissionData[GameMenuInfoBoxRef].ScrapAmount2, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 97, CurrentMouseState.Y + 45));

                // Coins and rooms share one column, 30 px apart, below the scrap row.
                DrawText(gameFont, spriteBatch, "Coins: " + StartZoneMissionData[GameMenuInfoBoxRef].CoinAmount, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 90));
                DrawText(gameFont, spriteBatch, "Rooms: " + StartZoneMissionData[GameMenuInfoBoxRef].NumOfRooms, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 120));

                // The boss label and name are only drawn for missions flagged as having a boss.
                if (StartZoneMissionData[GameMenuInfoBoxRef].Boss)
                {
                    DrawText(gameFont, spriteBatch, "BOSS:", Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 150));
                    // A null BossText becomes an empty string, so DrawText always gets a string
                    // and only the "BOSS:" label shows.
                    DrawText(gameFont, spriteBatch, StartZoneMissionData[GameMenuInfoBoxRef].BossText == null ? "" : StartZoneMissionData[GameMenuInfoBoxRef].BossText, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 170));
                }

                // The story line uses the Pxlvetica font rather than gameFont and sits at y+185,
                // 15 px below the boss name, so both can show at once.
                if (StartZoneMissionData[GameMenuInfoBoxRef].Story)
                    DrawText(Pxlvetica, spriteBatch, "STORY MOVIE", Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 185));
            }
            else if (OverworldScreen == SandZoneIndex)
            {
                // The sand zone uses the same positions and frame formula as the start zone but
                // reads SandZoneMissionData, so any layout change has to be made in all five
                // branches.
                spriteBatch.Draw(ScrapArt[SandZoneMissionData[GameMenuInfoBoxRef].ScrapType1 * 4 + GlobalObjectAnimTimer / 100], //16x16
    new Vector2(CurrentMouseState.X + 4, CurrentMouseState.Y + 30), Color.White);
                DrawText(gameFont, spriteBatch, "" + SandZoneMissionData[GameMenuInfoBoxRef].ScrapAmount1, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 41, CurrentMouseState.Y + 45));
                spriteBatch.Draw(ScrapArt[SandZoneMissionData[GameMenuInfoBoxRef].ScrapType2 * 4 + GlobalObjectAnimTimer / 100], //16x16
new Vector2(CurrentMouseState.X + 60, CurrentMouseState.Y + 30), Color.White);
                DrawText(gameFont, spriteBatch, "" + SandZoneMissionData[GameMenuInfoBoxRef].ScrapAmount2, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 97, CurrentMouseState.Y + 45));

                DrawText(gameFont, spriteBatch, "Coins: " + SandZoneMissionData[GameMenuInfoBoxRef].CoinAmount, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 90));
                DrawText(gameFont, spriteBatch, "Rooms: " + SandZoneMissionData[GameMenuInfoBoxRef].NumOfRooms, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 120));

                if (SandZoneMissionData[GameMenuInfoBoxRef].Boss)
                {
                    DrawText(gameFont, spriteBatch, "BOSS:", Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 150));
                    DrawText(gameFont, spriteBatch, SandZoneMissionData[GameMenuInfoBoxRef].BossText == null ? "" : SandZoneMissionData[GameMenuInfoBoxRef].BossText, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 170));
                }

                if (SandZoneMissionData[GameMenuInfoBoxRef].Story)
                    DrawText(Pxlvetica, spriteBatch, "STORY MOVIE", Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 185));
            }
            else if (OverworldScreen == ForestZoneIndex)
            {
                // The forest zone reads ForestZoneMissionData; the same GameMenuInfoBoxRef must
                // point at valid data in whichever zone array is selected.
                spriteBatch.Draw(ScrapArt[ForestZoneMissionData[GameMenuInfoBoxRef].ScrapType1 * 4 + GlobalObjectAnimTimer / 100], //16x16
    new Vector2(CurrentMouseState.X + 4, CurrentMouseState.Y + 30), Color.White);
                DrawText(gameFont, spriteBatch, "" + ForestZoneMissionData[GameMenuInfoBoxRef].ScrapAmount1, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 41, CurrentMouseState.Y + 45));
                spriteBatch.Draw(ScrapArt[ForestZoneMissionData[GameMenuInfoBoxRef].ScrapType2 * 4 + GlobalObjectAnimTimer / 100], //16x16
new Vector2(CurrentMouseState.X + 60, CurrentMouseState.Y + 30), Color.White);
                DrawText(gameFont, spriteBatch, "" + ForestZoneMissionData[GameMenuInfoBoxRef].ScrapAmount2, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 97, CurrentMouseState.Y + 45));

                DrawText(gameFont, spriteBatch, "Coins: " + ForestZoneMissionData[GameMenuInfoBoxRef].CoinAmount, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 90));
                DrawText(gameFont, spriteBatch, "Rooms: " + ForestZoneMissionData[GameMenuInfoBoxRef].NumOfRooms, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 120));

                if (ForestZoneMissionData[GameMenuInfoBoxRef].Boss)
                {
                    DrawText(gameFont, spriteBatch, "BOSS:", Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 150));
                    DrawText(gameFont, spriteBatch, ForestZoneMissionData[GameMenuInfoBoxRef].BossText == null ? "" : ForestZoneMissionData[GameMenuInfoBoxRef].BossText, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 170));
                }

                if (ForestZoneMissionData[GameMenuInfoBoxRef].Story)
                    DrawText(Pxlvetica, spriteBatch, "STORY MOVIE", Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 185));
            }
            else if (OverworldScreen == ScaryZoneIndex)
            {
                // The scary zone branch has the same layout, reading ScaryZoneMissionData.
                spriteBatch.Draw(ScrapArt[ScaryZoneMissionData[GameMenuInfoBoxRef].ScrapType1 * 4 + GlobalObjectAnimTimer / 100], //16x16
    new Vector2(CurrentMouseState.X + 4, CurrentMouseState.Y + 30), Color.White);
                DrawText(gameFont, spriteBatch, "" + ScaryZoneMissionData[GameMenuInfoBoxRef].ScrapAmount1, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 41, CurrentMouseState.Y + 45));
                spriteBatch.Draw(ScrapArt[ScaryZoneMissionData[GameMenuInfoBoxRef].ScrapType2 * 4 + GlobalObjectAnimTimer / 100], //16x16
new Vector2(CurrentMouseState.X + 60, CurrentMouseState.Y + 30), Color.White);
                DrawText(gameFont, spriteBatch, "" + ScaryZoneMissionData[GameMenuInfoBoxRef].ScrapAmount2, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 97, CurrentMouseState.Y + 45));

                DrawText(gameFont, spriteBatch, "Coins: " + ScaryZoneMissionData[GameMenuInfoBoxRef].CoinAmount, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 90));
                DrawText(gameFont, spriteBatch, "Rooms: " + ScaryZoneMissionData[GameMenuInfoBoxRef].NumOfRooms, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 120));

                if (ScaryZoneMissionData[GameMenuInfoBoxRef].Boss)
                {
                    DrawText(gameFont, spriteBatch, "BOSS:", Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 150));
                    DrawText(gameFont, spriteBatch, ScaryZoneMissionData[GameMenuInfoBoxRef].BossText == null ? "" : ScaryZoneMissionData[GameMenuInfoBoxRef].BossText, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 170));
                }

                if (ScaryZoneMissionData[GameMenuInfoBoxRef].Story)
                    DrawText(Pxlvetica, spriteBatch, "STORY MOVIE", Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 185));
            }
            else if (OverworldScreen == StormrockZoneIndex)
            {
                // The Stormrock zone, index 4, is the last zone the chain handles.
                spriteBatch.Draw(ScrapArt[StormrockZoneMissionData[GameMenuInfoBoxRef].ScrapType1 * 4 + GlobalObjectAnimTimer / 100], //16x16
    new Vector2(CurrentMouseState.X + 4, CurrentMouseState.Y + 30), Color.White);
                DrawText(gameFont, spriteBatch, "" + StormrockZoneMissionData[GameMenuInfoBoxRef].ScrapAmount1, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 41, CurrentMouseState.Y + 45));
                spriteBatch.Draw(ScrapArt[StormrockZoneMissionData[GameMenuInfoBoxRef].ScrapType2 * 4 + GlobalObjectAnimTimer / 100], //16x16
new Vector2(CurrentMouseState.X + 60, CurrentMouseState.Y + 30), Color.White);
                DrawText(gameFont, spriteBatch, "" + StormrockZoneMissionData[GameMenuInfoBoxRef].ScrapAmount2, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 97, CurrentMouseState.Y + 45));

                DrawText(gameFont, spriteBatch, "Coins: " + StormrockZoneMissionData[GameMenuInfoBoxRef].CoinAmount, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 90));
                DrawText(gameFont, spriteBatch, "Rooms: " + StormrockZoneMissionData[GameMenuInfoBoxRef].NumOfRooms, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 120));

                if (StormrockZoneMissionData[GameMenuInfoBoxRef].Boss)
                {
                    DrawText(gameFont, spriteBatch, "BOSS:", Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 150));
                    DrawText(gameFont, spriteBatch, StormrockZoneMissionData[GameMenuInfoBoxRef].BossText == null ? "" : StormrockZoneMissionData[GameMenuInfoBoxRef].BossText, Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 170));
                }

                if (StormrockZoneMissionData[GameMenuInfoBoxRef].Story)
                    DrawText(Pxlvetica, spriteBatch, "STORY MOVIE", Color.Black, Color.White, 1f, 0f, new Vector2(CurrentMouseState.X + 100, CurrentMouseState.Y + 185));
            }
        }

        /// <summary>
        /// Takes the frame's GameTime. The banner moves a fixed 10 px per call rather than an
        /// amount scaled by elapsed time, so its speed follows the update rate, while the timer
        /// counts milliseconds.
        /// </summary>
        private void ProcessUpgradeBanner(GameTime gameTime)
        {
            // ElapsedGameTime.Milliseconds is the millisecond part of the frame time. The guard
            // stops the countdown once it is at or below zero, but the last step can leave it
            // negative, e.g. 5 left minus 16 elapsed gives -11, which still counts as expired.
            if (UpgradeNoteTimer > 0)
                UpgradeNoteTimer -= gameTime.ElapsedGameTime.Milliseconds;

            //Check for new unlocked ups
            for (int i = 0; i < 150; i++)
                if (CurrentUnlockedUps[i] != PreviousUnlockedUps[i])
                {
                    // The loop scans all 150 slots on every call and stops at the lowest index
                    // that differs, so if several upgrades change at once, only the first is
                    // reported. The scan runs even while a banner is showing, so a new difference
                    // replaces the reference.
                    UpgradeReference = i; //reference of the new unlocked up
                    // While the two arrays still differ, the timer is reset to 5000 on every call,
                    // so the five-second countdown only starts after they match again.
                    UpgradeNoteTimer = 5000; //prepare for timer
                    break;
                }

            //Upgrade Banner
            if (UpgradeNoteTimer > 0)
            {
                // While the timer runs, the banner rises 10 px per call.
                UpgradeNoteY -= 10;

                // 638 is the banner's resting position, and the clamp absorbs overshoot: starting
                // from 720, it goes 710, 700, …, 640, then 630, which clamps to 638 on the ninth
                // call.
                if (UpgradeNoteY < 638)
                    UpgradeNoteY = 638;
            }
            else
            {
                // Once the timer has expired, the banner sinks 10 px per call.
                UpgradeNoteY += 10;

                // Clamping holds UpgradeNoteY at ScreenHeight, so it never drifts further down
                // between banners, and the next banner always starts rising from the screen's
                // height.
                if (UpgradeNoteY > ScreenHeight)
                    UpgradeNoteY = ScreenHeight;
            }

        }
    }
}
