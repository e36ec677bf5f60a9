/*
 * Runs the upkeep for enemy laser beams, pickups, floating damage numbers and the mission-clear
 * screen in the Game1 partial class. PlaceLaser, PlaceCoin, PlaceScrap and PlaceDamageText each
 * fill the first free slot of a pool and drop the request when none is free. A laser slot is free
 * when its Timer is at most zero, and the other pools use Active. The matching Process methods
 * advance each live slot and test it against Bob's center point at (X + 16, Y + 16). Beams are
 * measured each pass from their owning enemy and from TileData. Pickups write into SavedData,
 * BobsInventory and MissionCoinData, and CheckACUpgrades turns SavedData totals into unlocked
 * upgrades.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Diagnostics;
using Steamworks;

namespace Super_Mega_Bob
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Starts a beam in the first slot whose Timer is at most zero, which is how ProcessLasers
        /// marks a slot free; if all NumOfMaxLasers slots are busy, no beam is created. LifeSpan is
        /// in milliseconds, because ProcessLasers subtracts elapsed milliseconds from Timer.
        /// ObjectTie indexes Enemies: the beam's origin comes from that enemy each pass, and the
        /// beam ends when the enemy goes inactive. Direction 0 extends right, 1 down, 2 left and 3
        /// up. Offset narrows the beam by that many pixels on each side.
        /// </summary>
        private void PlaceLaser(bool Friendly, int LifeSpan, int Strength, byte Type, byte Direction, int ObjectTie, byte R, byte G, byte B, int Offset)
        {
            for (int i = 0; i < NumOfMaxLasers; i++)
            {
                if (Lasers[i].Timer <= 0)
                {
                    // Only the settings are stored here; X, Y, Width, Height, Alpha and Show are
                    // filled in by the next ProcessLasers pass.
                    Lasers[i].Timer = LifeSpan;
                    Lasers[i].Friendly = Friendly;
                    Lasers[i].ObjectTie = ObjectTie;
                    Lasers[i].Strength = Strength;
                    Lasers[i].R = R;
                    Lasers[i].G = G;
                    Lasers[i].B = B;
                    Lasers[i].Type = Type;
                    Lasers[i].Direction = Direction;
                    Lasers[i].Offset = Offset;
                    // Returning at once keeps one call from taking more than one slot.
                    return;
                }
            }
        }

        /// <summary>
        /// For each live beam, counts down its lifetime and sets its blink and fade values. It
        /// rebuilds the beam's rectangle from the owning enemy's current position by scanning
        /// TileData for the first solid cell in the beam's direction. It then tests that rectangle
        /// against Bob's center. Because the rectangle is rebuilt on every pass, a beam follows a
        /// moving owner and is cut short as soon as a solid tile lies in its path.
        /// </summary>
        private void ProcessLasers(GameTime gameTime)
        {
            int i;
            for (i = 0; i < NumOfMaxLasers; i++)
            {
                if (Lasers[i].Timer > 0)
                {
                    // A laser whose owning enemy is gone is zeroed here and skipped, so the slot is
                    // free for PlaceLaser again and the beam no longer hits.
                    if (!Enemies[(int)Lasers[i].ObjectTie].Active) { Lasers[i].Timer = 0; continue; }
                    // A slot whose Timer drops to zero or below here is still measured and
                    // hit-tested in this pass, and is free from the next pass on.
                    Lasers[i].Timer -= (int)gameTime.ElapsedGameTime.Milliseconds;

                    // Blink pattern from the shared GlobalAnimTimer. The beam is hidden when that
                    // timer is 50 or below, and also when it is above 100 but no higher than 150.
                    // It is shown when the timer is above 50 up to 100, and when it is above 150.
                    // For example, 120 hides the beam and 160 shows it.
                    if (GlobalAnimTimer > 100) Lasers[i].Show = GlobalAnimTimer > 150;
                    else Lasers[i].Show = GlobalAnimTimer > 50;

                    // The beam stays at 0.8 until its last 500 ms, then fades in a straight line:
                    // Timer * 2 / 1000 gives 0.5 with 250 ms left and 0.1 with 50 ms left. The
                    // clamp only matters between 400 and 500 ms, where the formula gives 0.8 to
                    // 1.0.
                    if (Lasers[i].Timer > 500)
                    {
                        Lasers[i].Alpha = 0.8f;
                    }
                    else
                    {
                        Lasers[i].Alpha = ((float)Lasers[i].Timer * 2) / (float)1000;
                        if (Lasers[i].Alpha > 0.8) Lasers[i].Alpha = 0.8f;
                    }

                    if (Lasers[i].Direction == 0)
                    {
                        // A rightward beam starts 32 px to the right of the enemy's X, at the same
                        // Y.
                        Lasers[i].X = (int)Enemies[Lasers[i].ObjectTie].X + 32;
                        Lasers[i].Y = (int)Enemies[Lasers[i].ObjectTie].Y;
                        // The default length reaches the screen edge; the scan below shortens it
                        // at the first solid tile.
                        Lasers[i].Width = ScreenWidth - (int)Lasers[i].X;
                        // Scans one pixel at a time. 991 is the last pixel of 31 columns of 32 px
                        // (31 * 32 = 992), so z / 32 never passes column 30. Example: a beam
                        // starting at X 100 with the first solid cell in column 6 stops at z =
                        // 192, giving Width 92.
                        for (int z = (int)Lasers[i].X; z < 991; z++)
                        {
                            // The tile grid is 31 columns wide with 32 px cells, so index = column
                            // + row * 31. The row is taken from Y shifted by 16, the
                            // same shift the hit messages apply to Bob.
                            if (TileData[(z / 32) + (((int)Lasers[i].Y + 16) / 32) * 31] > 0)
                            {
                                Lasers[i].Width = z - (int)Lasers[i].X;
                                break;
                            }
                        }
                        // A horizontal beam is one 32 px cell tall minus Offset at the top and
                        // bottom. For example, Offset 10 gives Height 12, hit-tested from Y + 10.
                        Lasers[i].Height = 32 - Lasers[i].Offset * 2;

                    }
                    // Leftward beam: the scan walks from the enemy's X toward 0. On a solid cell,
                    // X moves to that pixel, so the rectangle spans from the wall to the enemy.
                    // Example: enemy X 320 and a solid cell in column 5 (pixels 160 to 191) stop
                    // the scan at z = 191, giving X 191 and Width 129.
                    if (Lasers[i].Direction == 2)
                    {
                        Lasers[i].X = (int)Enemies[Lasers[i].ObjectTie].X;
                        Lasers[i].Y = (int)Enemies[Lasers[i].ObjectTie].Y;
                        bool foundOne = false;
                        for (int z = (int)Lasers[i].X; z > 0; z--)
                        {
                            if (TileData[(z / 32) + (((int)Lasers[i].Y + 16) / 32) * 31] > 0)
                            {
                                Lasers[i].Width = (int)Lasers[i].X - z;
                                Lasers[i].X = z;

                                foundOne = true;
                                break;
                            }
                        }
                        // With no solid cell in the way, the beam runs to the left edge of the
                        // screen.
                        if (!foundOne)
                        {
                            Lasers[i].Width = (int)Lasers[i].X;
                            Lasers[i].X = 0;
                        }
                        Lasers[i].Height = 32 - Lasers[i].Offset * 2;

                    }
                    // Upward beam: works like the leftward one but on the Y axis. Y moves up to
                    // the first solid pixel row found, and Height covers the gap down to the
                    // enemy.
                    if (Lasers[i].Direction == 3) //"Up"
                    {
                        Lasers[i].X = (int)Enemies[Lasers[i].ObjectTie].X;
                        Lasers[i].Y = (int)Enemies[Lasers[i].ObjectTie].Y;
                        bool foundOne = false;
                        for (int z = (int)Lasers[i].Y; z > 0; z--)
                        {
                            // Vertical beams take the tile column from X + 16, while the
                            // horizontal ones add 16 to Y instead.
                            if (TileData[((int)Lasers[i].X + 16) / 32 + (z / 32) * 31] > 0)
                            {
                                // Example: enemy Y 256 with a solid cell in row 3 (pixels 96 to
                                // 127) gives Y 127 and Height 129.
                                Lasers[i].Height = (int)Lasers[i].Y - z;
                                Lasers[i].Y = z;

                                foundOne = true;
                                break;
                            }
                        }
                        // If nothing blocks it, the beam reaches the top of the screen.
                        if (!foundOne)
                        {
                            Lasers[i].Height = (int)Lasers[i].Y;
                            Lasers[i].Y = 0;
                        }
                        // Vertical beams are narrowed on the X axis instead, which is why the hit
                        // test below adds Offset to X for them.
                        Lasers[i].Width = 32 - Lasers[i].Offset * 2;

                    }
                    if (Lasers[i].Direction == 1) //"Down"
                    {
                        Lasers[i].X = (int)Enemies[Lasers[i].ObjectTie].X;
                        // A downward beam starts 32 px below the enemy's Y and by default reaches
                        // ScreenHeight.
                        Lasers[i].Y = (int)Enemies[Lasers[i].ObjectTie].Y + 32;
                        Lasers[i].Height = ScreenHeight - (int)Lasers[i].Y;
                        // 735 is the last pixel of 23 rows of 32 px (23 * 32 = 736). This matches
                        // the 713 = 31 * 23 cells used per room elsewhere in this file, so the row
                        // index stays inside the grid.
                        for (int z = (int)Lasers[i].Y; z < 735; z++)
                        {
                            if (TileData[((int)Lasers[i].X + 16) / 32 + (z / 32) * 31] > 0)
                            {
                                Lasers[i].Height = z - (int)Lasers[i].Y;
                                break;
                            }
                        }
                        Lasers[i].Width = 32 - Lasers[i].Offset * 2;

                    }

                    //Check Hit on Bob
                    if (!Lasers[i].Friendly)
                    {
                        // Only unfriendly beams hurt Bob. The test requires his center point to
                        // lie strictly inside the beam rectangle, with Offset applied on the
                        // beam's narrow axis; horizontal beams (0 and 2) inset Y. A hit is only
                        // taken while Bob.DamageTimer is at most zero, and each hit sets it to
                        // 0.8. No beam can hurt him again until that value drops back to zero or
                        // below.
                        if (Lasers[i].Direction == 0 || Lasers[i].Direction == 2)
                        {
                            if (Bob.X + 16 > Lasers[i].X && Bob.X + 16 < Lasers[i].X + Lasers[i].Width &&
                                Bob.Y + 16 > Lasers[i].Y + Lasers[i].Offset && Bob.Y + 16 < Lasers[i].Y + Lasers[i].Offset + Lasers[i].Height
                                && Bob.DamageTimer <= 0)
                            {
                                // DamageTaken is the running total that CheckACUpgrades reads for
                                // its damage-based unlocks. It is also checked for one of the
                                // achievements on the final story mission.
                                SavedData.DamageTaken += (int)Lasers[i].Strength;
                                Bob.Life -= (int)Lasers[i].Strength;
                                BobHurt.Play(SFXVolume, 0, 0);
                                Bob.DamageTimer = 0.8f;
                                PlaceQuickMessage((int)Bob.X + 16, (int)Bob.Y, Color.Red, "Life -" + Lasers[i].Strength);
                            }
                        }
                        else
                        {
                            // Vertical beams (1 and 3) inset the X range by Offset instead; the
                            // damage steps are the same as for horizontal beams.
                            if (Bob.X + 16 > Lasers[i].X + Lasers[i].Offset && Bob.X + 16 < Lasers[i].X + Lasers[i].Offset + Lasers[i].Width &&
                                Bob.Y + 16 > Lasers[i].Y && Bob.Y + 16 < Lasers[i].Y + Lasers[i].Height && Bob.DamageTimer <= 0)
                            {
                                SavedData.DamageTaken += (int)Lasers[i].Strength;
                                Bob.Life -= (int)Lasers[i].Strength;
                                BobHurt.Play(SFXVolume, 0, 0);
                                Bob.DamageTimer = 0.8f;
                                PlaceQuickMessage((int)Bob.X + 16, (int)Bob.Y, Color.Red, "Life -" + Lasers[i].Strength);                            
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a pickup for each non-zero cell of the room's CoinData grid. Cell index i maps
        /// to pixel (i % 31 * 32, i / 31 * 32); for example, i = 40 lands in column 9, row 1, at
        /// (288, 32). The cell value becomes the pickup type. The index i is kept as TileRef so
        /// that collecting the pickup can clear the same cell in MissionCoinData.
        /// </summary>
        private void PlaceCoins()
        {
            for (int i = 0; i < 713; i++)
            {
                if (CoinData[i] > 0)
                    PlaceCoin((i % 31) * 32, (i / 31) * 32, (int)CoinData[i], i);
            }
        }
        /// <summary>
        /// Coins use the same pool size as enemies. The first inactive slot among NumOfEnemies is
        /// taken, and the coin is dropped if none is free. Fader 1 marks a pickup still waiting to
        /// be collected; ProcessCoins treats any other value as the fly-off animation.
        /// </summary>
        private void PlaceCoin(int X, int Y, int Type, int TileRef)
        {
            for (int i = 0; i < NumOfEnemies; i++)
            {
                if (!Coins[i].Active)
                {
                    Coins[i].Active = true;
                    Coins[i].Fader = 1;
                    Coins[i].ScrapRef = Type;
                    Coins[i].TileRef = TileRef;
                    Coins[i].X = X;
                    Coins[i].Y = Y;
                    return;
                }
            }
        }

        /// <summary>
        /// A waiting pickup is collected when Bob's center lies strictly inside its 32 px cell.
        /// Each collection sets Fader to 0.95, so the pickup cannot be collected twice. It also
        /// zeroes the pickup's entry in MissionCoinData at TileRef + CurrentRoomNumber * 713, which
        /// is that room's block of the array; for example, tile 40 in room 2 is entry 1466.
        /// </summary>
        private void ProcessCoins()
        {
            for (int i = 0; i < NumOfEnemies; i++)
            {
                if (Coins[i].Active)
                {
                    if (Coins[i].Fader == 1)
                    {
                        if (Bob.X + 16 > Coins[i].X && Bob.X + 16 < Coins[i].X + 32 &&
                           Bob.Y + 16 > Coins[i].Y && Bob.Y + 16 < Coins[i].Y + 32)
                        {
                            // Coin values: type 1 gives CoinAdd, type 2 gives CoinAdd + 100, type
                            // 3 gives CoinAdd + 10000 and type 4 gives CoinAdd + 1000000. All four
                            // count toward CoinsGotten and, when RoomChallengeType is 2, toward
                            // RoomChallengeCount; types 5 and 6 count toward neither.
                            if (Coins[i].ScrapRef == 1)
                            {
                                Coins[i].Fader = 0.95f;
                                SavedData.Coins += SavedData.CoinAdd;
                                SavedData.CoinsGotten++;
                                if (RoomChallengeType == 2) RoomChallengeCount++;
                                MissionCoinData[Coins[i].TileRef + CurrentRoomNumber * 713] = 0;
                                GetCoin.Play(SFXVolume, 0, 0);
                                PlaceQuickMessage((int)Bob.X, (int)Bob.Y + 16, Color.Gold, "Coins +" + SavedData.CoinAdd);
                            }
                            else if (Coins[i].ScrapRef == 2)
                            {
                                Coins[i].Fader = 0.95f;
                                SavedData.Coins += SavedData.CoinAdd + 100;
                                SavedData.CoinsGotten++;
                                if (RoomChallengeType == 2) RoomChallengeCount++;
                                MissionCoinData[Coins[i].TileRef + CurrentRoomNumber * 713] = 0;
                                GetCoin.Play(SFXVolume, 0, 0);
                                PlaceQuickMessage((int)Bob.X, (int)Bob.Y + 16, Color.Gold, "Coins +" + (SavedData.CoinAdd + 100));
                            }
                            else if (Coins[i].ScrapRef == 3)
                            {
                                Coins[i].Fader = 0.95f;
                                SavedData.Coins += SavedData.CoinAdd + 10000;
                                SavedData.CoinsGotten++;
                                if (RoomChallengeType == 2) RoomChallengeCount++;
                                MissionCoinData[Coins[i].TileRef + CurrentRoomNumber * 713] = 0;
                                GetCoin.Play(SFXVolume, 0, 0);
                                PlaceQuickMessage((int)Bob.X, (int)Bob.Y + 16, Color.Gold, "Coins +" + (SavedData.CoinAdd + 10000));
                            }
                            else if (Coins[i].ScrapRef == 4)
                            {
                                Coins[i].Fader = 0.95f;
                                SavedData.Coins += SavedData.CoinAdd + 1000000;
                                SavedData.CoinsGotten++;
                                if (RoomChallengeType == 2) RoomChallengeCount++;
                                MissionCoinData[Coins[i].TileRef + CurrentRoomNumber * 713] = 0;
                                GetCoin.Play(SFXVolume, 0, 0);
                                PlaceQuickMessage((int)Bob.X, (int)Bob.Y + 16, Color.Gold, "Coins +" + (SavedData.CoinAdd + 1000000));
                            }
                            else if (Coins[i].ScrapRef == 5 && Bob.Life != Bob.MaxLife)
                            {
                                // Type 5 is only taken while Bob is below MaxLife. At full life
                                // the branch is skipped, Fader stays 1, and the pickup waits in
                                // place until his life drops below MaxLife.
                                Coins[i].Fader = 0.95f;
                                Bob.Life += 1;
                                if (Bob.Life > Bob.MaxLife) Bob.Life = Bob.MaxLife;
                                GetLife.Play(SFXVolume, 0, 0);
                                MissionCoinData[Coins[i].TileRef + CurrentRoomNumber * 713] = 0;
                                PlaceQuickMessage((int)Bob.X, (int)Bob.Y + 16, Color.Green, "Life +1");
                            }
                            else if (Coins[i].ScrapRef == 6 && SavedData.Bombs < 200)
                            {
                                // Type 6 likewise stays in place while SavedData.Bombs is 200 or
                                // more; otherwise it adds two bombs.
                                Coins[i].Fader = 0.95f;
                                SavedData.Bombs += 2;
                                GetLife.Play(SFXVolume, 0, 0);
                                MissionCoinData[Coins[i].TileRef + CurrentRoomNumber * 713] = 0;
                                PlaceQuickMessage((int)Bob.X, (int)Bob.Y + 16, Color.Purple, "Bombs +2");
                            }
                        }
                    }
                    else
                    {
                        // Fly-off animation: each call fades the pickup by 0.05 and moves it 3 px
                        // up and 3 px left. Starting from 0.95, it takes about twenty calls for
                        // Fader to reach zero and free the slot.
                        Coins[i].Fader -= 0.05f;
                        Coins[i].Y -= 3;
                        Coins[i].X -= 3;
                        if (Coins[i].Fader <= 0) Coins[i].Active = false;
                    }
                }
            }
        }

        /// <summary>
        /// Unlocks milestone upgrades from four SavedData totals: Kills, GoodShots, CoinsGotten and
        /// DamageTaken. The whole method is one else-if chain, so a call unlocks at most one
        /// upgrade and then calls FigureUpgrades(false). Within each total the tiers run from
        /// highest to lowest. A later total is only checked once every tier of the earlier totals
        /// that is met has been unlocked. Example: with Kills at 100 and upgrades 13 and 10 both
        /// locked, the first call unlocks 13 and the second unlocks 10, so a large jump in a total
        /// needs several calls to catch up.
        /// </summary>
        private void CheckACUpgrades()
        {
            if (SavedData.Kills >= 6500 && !Upgrades[149].Unlocked)
            {
                Upgrades[149].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 4800 && !Upgrades[142].Unlocked)
            {
                Upgrades[142].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 3800 && !Upgrades[141].Unlocked)
            {
                Upgrades[141].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 3200 && !Upgrades[140].Unlocked)
            {
                Upgrades[140].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 2800 && !Upgrades[125].Unlocked)
            {
                Upgrades[125].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 2500 && !Upgrades[126].Unlocked)
            {
                Upgrades[126].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 2200 && !Upgrades[120].Unlocked)
            {
                Upgrades[120].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 1900 && !Upgrades[77].Unlocked)
            {
                Upgrades[77].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 1400 && !Upgrades[76].Unlocked)
            {
                Upgrades[76].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 1100 && !Upgrades[72].Unlocked)
            {
                Upgrades[72].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 900 && !Upgrades[63].Unlocked)
            {
                Upgrades[63].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 770 && !Upgrades[62].Unlocked)
            {
                Upgrades[62].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 660 && !Upgrades[61].Unlocked)
            {
                Upgrades[61].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 550 && !Upgrades[60].Unlocked)
            {
                Upgrades[60].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 490 && !Upgrades[26].Unlocked)
            {
                Upgrades[26].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 370 && !Upgrades[22].Unlocked)
            {
                Upgrades[22].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 270 && !Upgrades[20].Unlocked)
            {
                Upgrades[20].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 170 && !Upgrades[19].Unlocked)
            {
                Upgrades[19].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 80 && !Upgrades[13].Unlocked)
            {
                Upgrades[13].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 35 && !Upgrades[12].Unlocked)
            {
                Upgrades[12].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.Kills >= 10 && !Upgrades[10].Unlocked)
            {
                Upgrades[10].Unlocked = true;
                FigureUpgrades(false);
            }

            else if (SavedData.GoodShots >= 9300 && !Upgrades[146].Unlocked)
            {
                // Each threshold is tied to a fixed upgrade index, and the index need not rise
                // with the threshold; for example, 2880 good shots unlocks upgrade 70, while 2580
                // unlocks 71.
                Upgrades[146].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 7400 && !Upgrades[145].Unlocked)
            {
                Upgrades[145].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 6300 && !Upgrades[144].Unlocked)
            {
                Upgrades[144].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 5300 && !Upgrades[129].Unlocked)
            {
                Upgrades[129].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 4500 && !Upgrades[127].Unlocked)
            {
                Upgrades[127].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 3880 && !Upgrades[121].Unlocked)
            {
                Upgrades[121].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 2880 && !Upgrades[70].Unlocked)
            {
                Upgrades[70].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 2580 && !Upgrades[71].Unlocked)
            {
                Upgrades[71].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 1920 && !Upgrades[73].Unlocked)
            {
                Upgrades[73].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 1420 && !Upgrades[67].Unlocked)
            {
                Upgrades[67].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 1120 && !Upgrades[65].Unlocked)
            {
                Upgrades[65].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 950 && !Upgrades[64].Unlocked)
            {
                Upgrades[64].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 840 && !Upgrades[28].Unlocked)
            {
                Upgrades[28].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 620 && !Upgrades[23].Unlocked)
            {
                Upgrades[23].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 350 && !Upgrades[21].Unlocked)
            {
                Upgrades[21].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 160 && !Upgrades[17].Unlocked)
            {
                Upgrades[17].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.GoodShots >= 40 && !Upgrades[11].Unlocked)
            {
                Upgrades[11].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.CoinsGotten >= 4500 && !Upgrades[148].Unlocked)
            {
                Upgrades[148].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.CoinsGotten >= 3500 && !Upgrades[147].Unlocked)
            {
                Upgrades[147].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.CoinsGotten >= 2500 && !Upgrades[143].Unlocked)
            {
                Upgrades[143].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.CoinsGotten >= 2000 && !Upgrades[124].Unlocked)
            {
                Upgrades[124].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.CoinsGotten >= 1600 && !Upgrades[123].Unlocked)
            {
                Upgrades[123].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.CoinsGotten >= 1200 && !Upgrades[75].Unlocked)
            {
                Upgrades[75].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.CoinsGotten >= 750 && !Upgrades[74].Unlocked)
            {
                Upgrades[74].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.CoinsGotten >= 500 && !Upgrades[66].Unlocked)
            {
                Upgrades[66].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.CoinsGotten >= 380 && !Upgrades[27].Unlocked)
            {
                Upgrades[27].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.CoinsGotten >= 270 && !Upgrades[29].Unlocked)
            {
                Upgrades[29].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.CoinsGotten >= 150 && !Upgrades[14].Unlocked)
            {
                Upgrades[14].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.CoinsGotten >= 50 && !Upgrades[15].Unlocked)
            {
                Upgrades[15].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.DamageTaken >= 1700 && !Upgrades[128].Unlocked)
            {
                Upgrades[128].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.DamageTaken >= 1300 && !Upgrades[122].Unlocked)
            {
                Upgrades[122].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.DamageTaken >= 900 && !Upgrades[79].Unlocked)
            {
                Upgrades[79].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.DamageTaken >= 600 && !Upgrades[78].Unlocked)
            {
                Upgrades[78].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.DamageTaken >= 380 && !Upgrades[69].Unlocked)
            {
                Upgrades[69].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.DamageTaken >= 270 && !Upgrades[68].Unlocked)
            {
                Upgrades[68].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.DamageTaken >= 200 && !Upgrades[24].Unlocked)
            {
                Upgrades[24].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.DamageTaken >= 130 && !Upgrades[25].Unlocked)
            {
                Upgrades[25].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.DamageTaken >= 55 && !Upgrades[18].Unlocked)
            {
                Upgrades[18].Unlocked = true;
                FigureUpgrades(false);
            }
            else if (SavedData.DamageTaken >= 18 && !Upgrades[16].Unlocked)
            {
                Upgrades[16].Unlocked = true;
                FigureUpgrades(false);
            }
        }

        /// <summary>
        /// Drops a collectible part of the given Type at a pixel position, using the first inactive
        /// slot of a pool sized NumOfEnemies. The part is dropped if every slot is active. On
        /// pickup, Type is used as the index into both BobsInventory and ScrapNames.
        /// </summary>
        private void PlaceScrap(int X, int Y, int Type)
        {
            for (int i = 0; i < NumOfEnemies; i++)
            {
                if (!Scraps[i].Active)
                {
                    Scraps[i].Active = true;
                    Scraps[i].Fader = 1;
                    Scraps[i].ScrapRef = Type;
                    Scraps[i].X = X;
                    Scraps[i].Y = Y;
                    return;
                }
            }
        }

        /// <summary>
        /// Uses the same waiting and fly-off scheme as ProcessCoins: Fader 1 means the part is
        /// waiting. When Bob's center is inside its 32 px square, the part is collected, one is
        /// added to its inventory stack and the fade begins. Unlike coins, scraps keep no TileRef
        /// and write nothing to MissionCoinData, so a collected scrap is not recorded for the room.
        /// </summary>
        private void ProcessScraps()
        {
            for (int i = 0; i < NumOfEnemies; i++)
            {
                if (Scraps[i].Active)
                {
                    if (Scraps[i].Fader == 1)
                    {
                        //Check Hit
                        if (Bob.X + 16 > Scraps[i].X && Bob.X + 16 < Scraps[i].X + 32 &&
                           Bob.Y + 16 > Scraps[i].Y && Bob.Y + 16 < Scraps[i].Y + 32)
                        {
                            Scraps[i].Fader = 0.95f;
                            // The stack for each scrap type is capped at 200. The
                            // pickup still fades out and shows its message when the stack is full.
                            if (BobsInventory[Scraps[i].ScrapRef] < 200) BobsInventory[Scraps[i].ScrapRef]++;
                            GetScrap.Play(SFXVolume, 0, 0);
                            PlaceQuickMessage((int)Bob.X + 16, (int)Bob.Y, Color.Green, ScrapNames[Scraps[i].ScrapRef] + " +1");
                        }
                    }
                    else
                    {
                        // Fly-off animation identical to coins: each call fades by 0.05 and moves
                        // 3 px up and left until Fader reaches zero.
                        Scraps[i].Fader -= 0.05f;
                        Scraps[i].Y -= 3;
                        Scraps[i].X -= 3;
                        if (Scraps[i].Fader <= 0) Scraps[i].Active = false;
                    }
                }
            }
        }

        /// <summary>
        /// Because the method is static, DamageTexts and NumOfDamageTexts must be static members of
        /// the type as well. It fills the first inactive slot, sets Timer to 1 and picks a random
        /// drift; the text is dropped if no slot is free. Random.Next excludes its upper bound, so
        /// XSpeed is -2 to 2 and YSpeed is -4 to -2, which always moves the number upward on
        /// screen.
        /// </summary>
        private static void PlaceDamageText(int X, int Y, int DamageAmount)
        {
            Random newRand = new Random();
            for (int i = 0; i < NumOfDamageTexts; i++)
            {
                if (!DamageTexts[i].Active)
                {
                    DamageTexts[i].Active = true;
                    DamageTexts[i].DamageAmount = DamageAmount;
                    DamageTexts[i].Timer = 1f;
                    DamageTexts[i].X = X;
                    DamageTexts[i].Y = Y;
                    DamageTexts[i].XSpeed = newRand.Next(-2, 3);
                    DamageTexts[i].YSpeed = newRand.Next(-4, -1);
                    return;
                }
            }
        }

        /// <summary>
        /// Each call removes 0.05 from Timer, so a text lasts about twenty calls, and moves it by
        /// its fixed XSpeed and YSpeed. The slot is marked inactive in the same call that its Timer
        /// reaches zero, and the move after that check still applies once.
        /// </summary>
        private void ProcessDamageTexts()
        {
            for (int i = 0; i < NumOfDamageTexts; i++)
            {
                if (DamageTexts[i].Active)
                {
                    DamageTexts[i].Timer -= (float)0.02500f * 2;

                    if (DamageTexts[i].Timer <= 0) DamageTexts[i].Active = false;
                    DamageTexts[i].X += DamageTexts[i].XSpeed;
                    DamageTexts[i].Y += DamageTexts[i].YSpeed;
                }
            }
        }

        /// <summary>
        /// Handles input on the mission-clear screen. The hovered item is worked out again from the
        /// mouse on every call. Items 1 to 4 are link labels at the top and bottom edges, and their
        /// hit boxes widen with the measured label text; item 7 is the continue button. Clicking a
        /// link opens it through the shell. Clicking continue unlocks the next mission in the
        /// current zone, then either starts that mission's story scene or ends the mission and
        /// rebuilds the home map.
        /// </summary>
        private void ProcessMissionClear()
        {
            MenuSelection = 0;
            bool MouseButtonActivated = MoveMouseWithKeyboard(false);

            string Link;

            Vector2 TextCenter = gameFont.MeasureString("Like Us On Facebook!");
            // Hover is rebuilt from scratch on each call. Where two boxes overlap, the later test
            // wins.
            MenuSelection = 0;
            // Each label's box runs from a fixed left edge to that edge plus 32 plus the label's
            // width from gameFont, within a band from y 17 to 48.
            if (CurrentMouseState.X > 14 && CurrentMouseState.X < 46 + TextCenter.X
                && CurrentMouseState.Y > 17 && CurrentMouseState.Y < 48) MenuSelection = 1;

            TextCenter = gameFont.MeasureString("Follow Us On Twitter!");
            if (CurrentMouseState.X > 375 && CurrentMouseState.X < 407 + TextCenter.X
              && CurrentMouseState.Y > 17 && CurrentMouseState.Y < 48) MenuSelection = 2;

            TextCenter = gameFont.MeasureString("YouTube Channel!");
            if (CurrentMouseState.X > 708 && CurrentMouseState.X < 742 + TextCenter.X
              && CurrentMouseState.Y > 17 && CurrentMouseState.Y < 48) MenuSelection = 3;

            TextCenter = gameFont.MeasureString("Visit www.studio.example!");
            if (CurrentMouseState.X > 14 && CurrentMouseState.X < 46 + TextCenter.X
              && CurrentMouseState.Y > 729 && CurrentMouseState.Y < 761) MenuSelection = 4;

            // Links only respond when the click lands inside the window.
            if (MouseButtonActivated && (CurrentMouseState.X >= 0 && CurrentMouseState.X < ScreenWidth
                && CurrentMouseState.Y > 0 && CurrentMouseState.Y < ScreenHeight))
            {
                if (MenuSelection == 1)
                {
                    Link = "http://www.facebook.com/pages/Example-Studio/000000000000000/";
                    // UseShellExecute makes the system open the link with its default handler
                    // rather than run it as a program path. Both catch blocks swallow launch
                    // failures, so if the browser fails to start, the game stays on this screen.
                    try
                    {
                        Process.Start(new ProcessStartInfo(Link) { UseShellExecute = true });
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
                    Link = "http://www.twitter.com/ExampleDev/";
                    try
                    {
                        Process.Start(new ProcessStartInfo(Link) { UseShellExecute = true });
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
                    Link = "http://www.youtube.com/user/examplestudio/";
                    try
                    {
                        Process.Start(new ProcessStartInfo(Link) { UseShellExecute = true });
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
                    Link = "http://www.studio.example/";
                    try
                    {
                        Process.Start(new ProcessStartInfo(Link) { UseShellExecute = true });
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            // The continue button is tested after the link handling, so a click on it is never
            // treated as a link. It acts on the MenuSelection value 7 set just above.
            if (CurrentMouseState.X > 469 && CurrentMouseState.X < 555
                && CurrentMouseState.Y > 550 && CurrentMouseState.Y < 576) MenuSelection = 7;
            if (MouseButtonActivated && MenuSelection == 7)
            {
                if (OverworldScreen == 0)
                {
                    // Unlocks the next mission in the current zone's lock array. The guard keeps
                    // the index written at 31 or below, so mission 31 unlocks nothing.
                    if (CurrentMissionNumber < 31) StartZoneMissionLocks[CurrentMissionNumber + 1] = 1;
                }
                if (OverworldScreen == 1)
                {
                    if (CurrentMissionNumber < 31) SandZoneMissionLocks[CurrentMissionNumber + 1] = 1;
                }
                if (OverworldScreen == 2)
                {
                    if (CurrentMissionNumber < 31) ForestZoneMissionLocks[CurrentMissionNumber + 1] = 1;
                }
                if (OverworldScreen == 3)
                {
                    if (CurrentMissionNumber < 31) ScaryZoneMissionLocks[CurrentMissionNumber + 1] = 1;
                }
                if (OverworldScreen == 4)
                {
                    if (CurrentMissionNumber < 31) StormrockZoneMissionLocks[CurrentMissionNumber + 1] = 1;
                }
                // A mission flagged Story switches to GameMode 2 for its cutscene and skips the
                // return to the overworld below. OverworldScreen 3 has no branch here, so its
                // missions always go straight back to the overworld.
                bool Cutscene = false;

                if (OverworldScreen == 0)
                {
                    if (StartZoneMissionData[CurrentMissionNumber].Story)
                    {
                        GameMode = 2;
                        WhiteOutDirection = false;
                        WhiteOut = 0;
                        GlobalTimer = 0;
                        StoryNumber = StartZoneMissionData[CurrentMissionNumber].StoryNumber;
                        SetStoryVariables(StartZoneMissionData[CurrentMissionNumber].StoryNumber);
                        Cutscene = true;
                    }
                }
                else if (OverworldScreen == 1)
                {
                    if (SandZoneMissionData[CurrentMissionNumber].Story)
                    {
                        GameMode = 2;
                        WhiteOutDirection = false;
                        WhiteOut = 0;
                        GlobalTimer = 0;
                        StoryNumber = SandZoneMissionData[CurrentMissionNumber].StoryNumber;
                        SetStoryVariables(SandZoneMissionData[CurrentMissionNumber].StoryNumber);
                        Cutscene = true;
                    }
                }
                else if (OverworldScreen == 2)
                {
                    if (ForestZoneMissionData[CurrentMissionNumber].Story)
                    {
                        GameMode = 2;
                        WhiteOutDirection = false;
                        WhiteOut = 0;
                        GlobalTimer = 0;
                        StoryNumber = ForestZoneMissionData[CurrentMissionNumber].StoryNumber;
                        SetStoryVariables(ForestZoneMissionData[CurrentMissionNumber].StoryNumber);
                        Cutscene = true;
                    }
                }
                else if (OverworldScreen == 4)
                {
                    if (StormrockZoneMissionData[CurrentMissionNumber].Story)
                    {
                        GameMode = 2;
                        WhiteOutDirection = false;
                        WhiteOut = 0;
                        GlobalTimer = 0;
                        StoryNumber = StormrockZoneMissionData[CurrentMissionNumber].StoryNumber;
                        SetStoryVariables(StormrockZoneMissionData[CurrentMissionNumber].StoryNumber);
                        Cutscene = true;

                        // Finishing the story mission in zone 4 also sets Steam achievements when
                        // SteamActive, calling StoreStats after each one. The third achievement
                        // requires SavedData.DamageTaken to be zero or below.
                        if (SteamActive) { SteamUserStats.SetAchievement("THEEND"); SteamUserStats.StoreStats(); }
                        if (SteamActive) { SteamUserStats.SetAchievement("DARKTIDINGS"); SteamUserStats.StoreStats(); }
                        if (SteamActive && SavedData.DamageTaken <= 0) { SteamUserStats.SetAchievement("INSANITY"); SteamUserStats.StoreStats(); }
                    }
                }

                // Leaving the mission clears the pause and mission-clear flags and refills Bob's
                // life. It deactivates every enemy, scrap and coin slot, walking all three pools
                // with the same NumOfEnemies bound. Finally it loads map 0 and regenerates the
                // home map.
                if (!Cutscene)
                {
                    GamePaused = false;
                    MissionClear = false;
                    if (BossMission) BossMission = false;
                    GlobalTimer = 0;
                    WhiteOut = 1f;
                    DeathRed = 0f;
                    Bob.Life = Bob.MaxLife;
                    MissionMode = false;
                    for (int i = 0; i < NumOfEnemies; i++)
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
        }
    }
}
