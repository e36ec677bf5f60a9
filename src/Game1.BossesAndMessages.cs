/*
 * Shows the mission-clear reward screen, runs the ten boss encounters, keeps a small pool of
 * floating text messages and rebuilds Bob's stats from upgrades. All of it is part of Game1 and
 * works on its shared fields. The mission-clear drawer credits scrap and coins on its first frame
 * and only draws after that. SetupBoss, DrawBoss and ProcessBoss each pick one boss object by an
 * index from 0 to 9, and ProcessBoss reports hits on Bob through PlaceQuickMessage.
 * ProcessQuickMessages fades and lifts the messages that PlaceQuickMessage fills in, and
 * FigureUpgrades adds unlocked upgrades onto base values before writing them to SavedData and Bob.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using System.Security;
using System.Xml.Serialization;

namespace Super_Mega_Bob
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Draw Mission Clear Screen

        /// <summary>
        /// Draws the mission-clear overlay for one frame and, on the first frame only, credits the
        /// mission rewards. It is called between spriteBatch Begin and End, because it draws with
        /// spriteBatch directly.
        /// </summary>
        void DrawProcessMissionClear(GameTime gameTime)
        {
            // Rewards are credited only while GlobalTimer is 0. Adding the frame's elapsed
            // milliseconds below moves it off zero, so later frames skip this block and the
            // rewards are not added again.
            if (GlobalTimer == 0)
            {
                // Each scrap type indexes Bob's inventory directly, so MissionScrap1 and
                // MissionScrap2 must be valid inventory indices. If both name the same type, that
                // slot receives both amounts.
                BobsInventory[MissionScrap1] += MissionScrapAmount1;
                BobsInventory[MissionScrap2] += MissionScrapAmount2;
                SavedData.Coins += MissionCoinAmount;

                // This increment must stay inside the block; otherwise the zero check above would
                // keep holding and the rewards would be added again on the next frame.
                GlobalTimer += gameTime.ElapsedGameTime.Milliseconds;
            }


            // A 70 percent white layer dims whatever was drawn before this call, so the reward
            // panel stands out from the level behind it.
            spriteBatch.Draw(WhiteOutTexture, new Vector2(0f, 0f), Color.White * 0.7f);



            //Buttons

            if (MenuSelection == 1)
            {
                // The button matching MenuSelection is drawn at full opacity and the rest at 60
                // percent. Selections 1 to 3 are the top row, at the left, centre and right, and
                // selection 4 is at the bottom left.
                spriteBatch.Draw(MenuButtonTexture, new Vector2(12f, 17f), Color.White);
                spriteBatch.DrawString(gameFont, "Like Us On Facebook!", new Vector2(46f, 24f), Color.Black);
            }
            else
            {
                spriteBatch.Draw(MenuButtonTexture, new Vector2(12f, 17f), Color.White * 0.6f);
                spriteBatch.DrawString(gameFont, "Like Us On Facebook!", new Vector2(46f, 24f), Color.Black * 0.6f);
            }

            if (MenuSelection == 2)
            {
                spriteBatch.Draw(MenuButtonTexture, new Vector2(375f, 17f), Color.White);
                spriteBatch.DrawString(gameFont, "Follow Us On Twitter!", new Vector2(409f, 24f), Color.Black);
            }
            else
            {
                spriteBatch.Draw(MenuButtonTexture, new Vector2(375f, 17f), Color.White * 0.6f);
                spriteBatch.DrawString(gameFont, "Follow Us On Twitter!", new Vector2(409f, 24f), Color.Black * 0.6f);
            }

            if (MenuSelection == 3)
            {
                spriteBatch.Draw(MenuButtonTexture, new Vector2(708f, 17f), Color.White);
                spriteBatch.DrawString(gameFont, "YouTube Channel!", new Vector2(742f, 24f), Color.Black);
            }
            else
            {
                spriteBatch.Draw(MenuButtonTexture, new Vector2(708f, 17f), Color.White * 0.6f);
                spriteBatch.DrawString(gameFont, "YouTube Channel!", new Vector2(742f, 24f), Color.Black * 0.6f);
            }

            if (MenuSelection == 4)
            {
                spriteBatch.Draw(MenuButtonTexture, new Vector2(12f, 729f), Color.White);
                spriteBatch.DrawString(gameFont, "Visit www.gamestudio.example!", new Vector2(46f, 736f), Color.Black);
            }
            else
            {
                spriteBatch.Draw(MenuButtonTexture, new Vector2(12f, 729f), Color.White * 0.6f);
                spriteBatch.DrawString(gameFont, "Visit www.gamestudio.example!", new Vector2(46f, 736f), Color.Black * 0.6f);
            }

            //Draw The GIANT Mission Clear BG

            spriteBatch.Draw(MissionClearBG, new Vector2(162f, 170f), Color.White);

            //Draw Scrap BG

            DrawText(gameFont, spriteBatch, "Scrap Bonus:", Color.Black, Color.White, 1f, 0f, new Vector2(512f, 336f));
            // Each scrap type takes four consecutive entries in ScrapArt, and
            // GlobalObjectAnimTimer in steps of 100 picks the frame among them. For example, type
            // 2 with a timer of 250 reads entry 2 * 4 + 2 = 10.
            spriteBatch.Draw(ScrapArt[MissionScrap1 * 4 + GlobalObjectAnimTimer / 100], new Vector2(448f, 370f), Color.White);
            // The numbers shown are this mission's amounts, not the inventory totals that were
            // credited above.
            DrawText(gameFont, spriteBatch, "" + MissionScrapAmount1, Color.Black, Color.White, 1f, 0f, new Vector2(488f, 385f));
            spriteBatch.Draw(ScrapArt[MissionScrap2 * 4 + GlobalObjectAnimTimer / 100], new Vector2(512f, 370f), Color.White);
            DrawText(gameFont, spriteBatch, "" + MissionScrapAmount2, Color.Black, Color.White, 1f, 0f, new Vector2(552f, 385f));

            //Draw Coin BG

            DrawText(gameFont, spriteBatch, "Coin Bonus:", Color.Black, Color.White, 1f, 0f, new Vector2(512f, 420f));

            //Draw Coin Amount Numbers

            spriteBatch.Draw(CoinArt[4], new Vector2(312f, 440f), Color.White);
            // The coin amount is split into base-100 digit pairs, one pair beside each coin icon.
            // For example, 1234567 shows 67, then 45, then 23, then 1 for everything of a million
            // and above.
            spriteBatch.DrawString(gameFont, "" + MissionCoinAmount % 100, new Vector2(346f, 440f), Color.White); //Pennies
            // The coin icons come from every fourth CoinArt entry, which lines up with the
            // four-entries-per-item layout used for the scrap art.
            spriteBatch.Draw(CoinArt[8], new Vector2(412f, 440f), Color.White);
            spriteBatch.DrawString(gameFont, "" + ((MissionCoinAmount % 10000) / 100), new Vector2(446f, 440f), Color.White); //Nickles
            spriteBatch.Draw(CoinArt[12], new Vector2(512f, 440f), Color.White);
            spriteBatch.DrawString(gameFont, "" + ((MissionCoinAmount % 1000000) / 10000), new Vector2(546f, 440f), Color.White); //Dimes
            spriteBatch.Draw(CoinArt[16], new Vector2(612f, 440f), Color.White);
            spriteBatch.DrawString(gameFont, "" + (MissionCoinAmount / 1000000), new Vector2(646f, 440f), Color.White); //Quarters

            // Selection 7 highlights the exit button; when it is not selected, the button is drawn
            // at 50 percent opacity instead of the 60 percent used for the link buttons.
            if (MenuSelection == 7)
                spriteBatch.Draw(ExitButton, new Vector2(469f, 550f), Color.White);
            else
                spriteBatch.Draw(ExitButton, new Vector2(469f, 550f), Color.White * 0.5f);

            //Draw Cursor
            spriteBatch.Draw(CursorArt, new Vector2(CurrentMouseState.X, CurrentMouseState.Y), Color.White);
        }

        #endregion
        #region Boss Module

        /// <summary>
        /// Resets the boss chosen by BossRef before a fight. Indices 0 to 9 each map to one boss
        /// object, and any other value resets nothing.
        /// </summary>
        void SetupBoss(Int32 BossRef)
        {
            if (BossRef == 0)
                SiliconWorm.ResetTheWorm();
            if (BossRef == 1)
                BoxOfPain1.ResetTheBox();
            if (BossRef == 2)
                Maelflora1.ResetTheFlora();
            if (BossRef == 3)
                Boneheart1.ResetTheHeart();
            if (BossRef == 4)
                AngrySummit1.ResetTheSummit();
            if (BossRef == 5)
                SandSerpent.ResetTheSerpent();
            if (BossRef == 6)
                TheSlime.ResetTheSlime();
            if (BossRef == 7)
                Spirishi.ResetTheSpirishi();
            if (BossRef == 8)
                Sphere.ResetTheSphere();
            if (BossRef == 9)
                Demon.ResetTheDemon();
        }

        /// <summary>
        /// Draws the boss chosen by BossRef, using the same 0 to 9 mapping as SetupBoss; any other
        /// index draws nothing.
        /// </summary>
        void DrawBoss(Int32 BossRef)
        {
            if (BossRef == 0)
                SiliconWorm.Draw(spriteBatch);
            if (BossRef == 1)
                BoxOfPain1.Draw(spriteBatch);
            if (BossRef == 2)
                Maelflora1.Draw(spriteBatch);
            if (BossRef == 3)
                Boneheart1.Draw(spriteBatch);
            if (BossRef == 4)
                AngrySummit1.Draw(spriteBatch);
            if (BossRef == 5)
                SandSerpent.Draw(spriteBatch);
            if (BossRef == 6)
                TheSlime.Draw(spriteBatch);
            if (BossRef == 7)
                Spirishi.Draw(spriteBatch);
            if (BossRef == 8)
                Sphere.Draw(spriteBatch);
            if (BossRef == 9)
                Demon.Draw(spriteBatch);
        }

        /// <summary>
        /// Advances the chosen boss by one frame. Each branch follows the same order: run the AI,
        /// test collision with Bob only while the body is alive, update damage and death, handle
        /// any spawn, shot or flash requests the boss raised, and then apply a hit to Bob.
        /// </summary>
        void ProcessBoss(Int32 BossRef, GameTime gameTime)
        {

            // A single generator serves every random choice in this call: knockback direction,
            // spawn positions and coin positions.
            Random Rand = new Random();

            if (BossRef == 0)
            {
                Boolean Damage = false;

                // The worm fight uses lights 1 to 3, one centred on the body and one on each hand,
                // placed at depth 100. The body light has a decay of 300 and the hand lights 200,
                // and all three follow the worm on every frame.
                _lights[1].IsEnabled = true;
                _lights[2].IsEnabled = true;
                _lights[3].IsEnabled = true;
                _lights[1].Position = new Vector3(SiliconWorm.MainX + SiliconWorm.BodyWidth / 2, SiliconWorm.MainY + SiliconWorm.BodyHeight / 2, 100);
                _lights[1].LightDecay = 300;
                _lights[2].Position = new Vector3(SiliconWorm.Hand1X + SiliconWorm.HandWidth / 2, SiliconWorm.Hand1Y + SiliconWorm.HandHeight / 2, 100);
                _lights[2].LightDecay = 200;
                _lights[3].Position = new Vector3(SiliconWorm.Hand2X + SiliconWorm.HandWidth / 2, SiliconWorm.Hand2Y + SiliconWorm.HandHeight / 2, 100);
                _lights[3].LightDecay = 200;


                SiliconWorm.RunAI(gameTime);

                // A dead body no longer hurts on contact, so Damage stays false. DamageandDeath
                // still runs so the death sequence can continue.
                if (SiliconWorm.BodyDead == false)
                    Damage = SiliconWorm.RunCollision(Bob.X, Bob.Y);

                SiliconWorm.DamageandDeath(gameTime);

                // A hit counts only when Bob's damage timer is at zero or below, so touching the
                // boss on consecutive frames costs a single life.
                if (Damage && Bob.DamageTimer <= 0)
                {
                    SavedData.DamageTaken++;
                    Bob.Life--;
                    BobHurt.Play(Game1.SFXVolume, 0f, 0f);
                    // Restarting the timer at 0.8 blocks further hits until it is back at zero or
                    // below.
                    Bob.DamageTimer = 0.8f;
                    // The message is placed 16 pixels right of Bob's position and shows in red in
                    // the message pool.
                    PlaceQuickMessage((Int32)Bob.X + 16, (Int32)Bob.Y, Color.Red, "Life -1");
                    // If Bob has no horizontal acceleration, he is pushed left or right at random;
                    // Next(0, 11) gives 0 to 10, so left wins on 6 of the 11 values. Otherwise his
                    // direction is reversed at full speed, so an AccX of 2 becomes -MaxXSpeed.
                    Bob.AccX = Bob.AccX == 0 ? Bob.AccX = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccX > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed);
                    Bob.AccY = Bob.AccY == 0 ? Bob.AccY = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccY > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed); //Use MaxXSpeed To Kick AccY Around. I Don't Care.
                }
            }
            if (BossRef == 1)
            {
                Boolean Damage = false;

                BoxOfPain1.RunAI(gameTime);

                if (BoxOfPain1.BodyDead == false)
                    Damage = BoxOfPain1.RunCollision(Bob.X, Bob.Y);

                BoxOfPain1.DamageandDeath(gameTime);

                // The boss raises PlantEnemy to ask for a minion. Clearing the flag right after
                // placing it limits each request to one enemy.
                if (BoxOfPain1.PlantEnemy)
                {
                    // The minion appears 100 pixels right of and below the boss's main position.
                    PlaceEnemy(0, 10, (Int32)BoxOfPain1.MainX + 100, (Int32)BoxOfPain1.MainY + 100);
                    BoxOfPain1.PlantEnemy = false;
                }

                if (Damage && Bob.DamageTimer <= 0)
                {
                    SavedData.DamageTaken++;
                    Bob.Life--;
                    BobHurt.Play(Game1.SFXVolume, 0f, 0f);
                    Bob.DamageTimer = 0.8f;
                    PlaceQuickMessage((Int32)Bob.X + 16, (Int32)Bob.Y, Color.Red, "Life -1");
                    Bob.AccX = Bob.AccX == 0 ? Bob.AccX = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccX > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed);
                    Bob.AccY = Bob.AccY == 0 ? Bob.AccY = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccY > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed); //Use MaxXSpeed To Kick AccY Around. I Don't Care.
                }
            }
            if (BossRef == 2)
            {
                Boolean Damage = false;

                Maelflora1.RunAI(gameTime);

                if (Maelflora1.BodyDead == false)
                    Damage = Maelflora1.RunCollision(Bob.X, Bob.Y);

                Maelflora1.DamageandDeath(gameTime);

                if (Maelflora1.PlantEnemy)
                {
                    PlaceEnemy(0, 17, (Int32)Maelflora1.MainX + 50, (Int32)Maelflora1.MainY + 50);
                    Maelflora1.PlantEnemy = false;
                }

                if (Damage && Bob.DamageTimer <= 0)
                {
                    SavedData.DamageTaken++;
                    Bob.Life--;
                    BobHurt.Play(Game1.SFXVolume, 0f, 0f);
                    Bob.DamageTimer = 0.8f;
                    PlaceQuickMessage((Int32)Bob.X + 16, (Int32)Bob.Y, Color.Red, "Life -1");
                    Bob.AccX = Bob.AccX == 0 ? Bob.AccX = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccX > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed);
                    Bob.AccY = Bob.AccY == 0 ? Bob.AccY = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccY > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed); //Use MaxXSpeed To Kick AccY Around. I Don't Care.
                }
            }
            if (BossRef == 3)
            {
                Boolean Damage = false;

                Boneheart1.RunAI(gameTime);

                if (Boneheart1.BodyDead == false)
                    Damage = Boneheart1.RunCollision(Bob.X, Bob.Y);

                Boneheart1.DamageandDeath(gameTime);

                // A flash from this boss sets the white-out strength to full; other bosses use
                // 0.8.
                if (Boneheart1.Flash)
                    WhiteOut = 1f;

                if (Boneheart1.PlantEnemy)
                {
                    PlaceEnemy(0, 27, (Int32)Boneheart1.MainX + 85, (Int32)Boneheart1.MainY + 50);
                    Boneheart1.PlantEnemy = false;
                }

                // The shot is aimed at Bob from a point 85 pixels right of and 50 below the boss's
                // main position, and only a living boss fires.
                if (Boneheart1.StraightShoot && Boneheart1.BodyDead == false) //SHOOT
                {
                    float DistX = Bob.X <= Boneheart1.MainX + 85.0f ? Boneheart1.MainX + 85.0f - Bob.X : Bob.X - (Boneheart1.MainX + 85.0f);
                    float DistY = Bob.Y <= Boneheart1.MainY + 50.0f ? Boneheart1.MainY + 50.0f - Bob.Y : Bob.Y - (Boneheart1.MainY + 50.0f);
                    // R scales the larger distance to exactly 6, so the shot's faster axis moves
                    // at 6 and the other axis keeps the same ratio. For example, with Bob 120 to
                    // the left and 60 above, R is 20 and the speeds are -6 and -3.
                    float R = DistX <= DistY ? DistY / 6.0f : DistX / 6.0f;
                    float HorSpeed = DistX / R;
                    float VertSpeed = DistY / R;
                    // Distances were taken as positive values, so the signs are restored here to
                    // point the shot toward Bob.
                    if (Bob.X < Boneheart1.MainX + 85.0f)
                        HorSpeed = -HorSpeed;
                    if (Bob.Y < Boneheart1.MainY + 50.0f)
                        VertSpeed = -VertSpeed;
                    Shoot(false, Boneheart1.MainX + 85.0f, Boneheart1.MainY + 50.0f, HorSpeed, VertSpeed, 0f, 0f, 1, 6000, 2, 1);

                }

                if (Damage && Bob.DamageTimer <= 0)
                {
                    SavedData.DamageTaken++;
                    Bob.Life--;
                    BobHurt.Play(Game1.SFXVolume, 0f, 0f);
                    Bob.DamageTimer = 0.8f;
                    PlaceQuickMessage((Int32)Bob.X + 16, (Int32)Bob.Y, Color.Red, "Life -1");
                    Bob.AccX = Bob.AccX == 0 ? Bob.AccX = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccX > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed);
                    Bob.AccY = Bob.AccY == 0 ? Bob.AccY = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccY > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed); //Use MaxXSpeed To Kick AccY Around. I Don't Care.
                }
            }

            if (BossRef == 4)
            {
                Boolean Damage = false;

                AngrySummit1.RunAI(gameTime);

                if (AngrySummit1.BodyDead == false)
                    Damage = AngrySummit1.RunCollision(Bob.X, Bob.Y);

                AngrySummit1.DamageandDeath(gameTime);

                if (AngrySummit1.PlantEnemy)
                {
                    // The minion spawns at a random x from 100 to 699 and y from 0 to 499, not at
                    // the boss, and an explosion effect marks the same spot.
                    Int32 Plantx = Rand.Next(100, 700);
                    Int32 Planty = Rand.Next(0, 500);

                    PlaceEnemy(0, 35, Plantx, Planty);
                    Explode(1, Plantx, Planty); //Explosion

                    AngrySummit1.PlantEnemy = false;
                }

                if (Damage && Bob.DamageTimer <= 0)
                {
                    SavedData.DamageTaken++;
                    Bob.Life--;
                    BobHurt.Play(Game1.SFXVolume, 0f, 0f);
                    Bob.DamageTimer = 0.8f;
                    PlaceQuickMessage((Int32)Bob.X + 16, (Int32)Bob.Y, Color.Red, "Life -1");
                    Bob.AccX = Bob.AccX == 0 ? Bob.AccX = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccX > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed);
                    Bob.AccY = Bob.AccY == 0 ? Bob.AccY = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccY > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed); //Use MaxXSpeed To Kick AccY Around. I Don't Care.
                }
            }

            if (BossRef == 5)
            {
                Boolean Damage = false;

                SandSerpent.RunAI(gameTime);

                if (SandSerpent.BodyDead == false)
                    Damage = SandSerpent.RunCollision(Bob.X, Bob.Y);

                SandSerpent.DamageandDeath(gameTime);

                if (Damage && Bob.DamageTimer <= 0)
                {
                    SavedData.DamageTaken++;
                    Bob.Life--;
                    BobHurt.Play(Game1.SFXVolume, 0f, 0f);
                    Bob.DamageTimer = 0.8f;
                    PlaceQuickMessage((Int32)Bob.X + 16, (Int32)Bob.Y, Color.Red, "Life -1");
                    Bob.AccX = Bob.AccX == 0 ? Bob.AccX = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccX > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed);
                    Bob.AccY = Bob.AccY == 0 ? Bob.AccY = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccY > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed); //Use MaxXSpeed To Kick AccY Around. I Don't Care.
                }
            }

            if (BossRef == 6)
            {
                Boolean Damage = false;

                TheSlime.RunAI(gameTime);

                if (TheSlime.BodyDead == false)
                    Damage = TheSlime.RunCollision(Bob.X, Bob.Y);

                TheSlime.DamageandDeath(gameTime);

                // The slime aims from 50 pixels right of and below its main position, with the
                // faster axis scaled to 10 instead of 6.
                if (TheSlime.StraightShoot && TheSlime.BodyDead == false) //SHOOT
                {
                    float DistX = Bob.X <= TheSlime.MainX + 50.0f ? TheSlime.MainX + 50.0f - Bob.X : Bob.X - (TheSlime.MainX + 50.0f);
                    float DistY = Bob.Y <= TheSlime.MainY + 50.0f ? TheSlime.MainY + 50.0f - Bob.Y : Bob.Y - (TheSlime.MainY + 50.0f);
                    float R = DistX <= DistY ? DistY / 10.0f : DistX / 10.0f;
                    float HorSpeed = DistX / R;
                    float VertSpeed = DistY / R;
                    if (Bob.X < TheSlime.MainX + 50.0f)
                        HorSpeed = -HorSpeed;
                    if (Bob.Y < TheSlime.MainY + 50.0f)
                        VertSpeed = -VertSpeed;
                    // The spawn point is moved 16 pixels up and left from the aim origin. The aim
                    // speeds are still worked out from the unshifted centre.
                    Shoot(false, (TheSlime.MainX + 50) - 16, (TheSlime.MainY + 50) - 16, HorSpeed, VertSpeed, 0f, 0f, 7, 6000, 6, 1);

                }

                if (Damage && Bob.DamageTimer <= 0)
                {
                    SavedData.DamageTaken++;
                    Bob.Life--;
                    BobHurt.Play(Game1.SFXVolume, 0f, 0f);
                    Bob.DamageTimer = 0.8f;
                    PlaceQuickMessage((Int32)Bob.X + 16, (Int32)Bob.Y, Color.Red, "Life -1");
                    Bob.AccX = Bob.AccX == 0 ? Bob.AccX = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccX > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed);
                    Bob.AccY = Bob.AccY == 0 ? Bob.AccY = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccY > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed); //Use MaxXSpeed To Kick AccY Around. I Don't Care.
                }
            }

            if (BossRef == 7)
            {
                Boolean Damage = false;

                Spirishi.RunAI(gameTime);

                if (Spirishi.BodyDead == false)
                    Damage = Spirishi.RunCollision(Bob.X, Bob.Y);

                Spirishi.DamageandDeath(gameTime);

                if (Spirishi.PlantEnemy)
                {
                    PlaceEnemy(0, 23, (Int32)Spirishi.MainX + 100, (Int32)Spirishi.MainY + 100);
                    Spirishi.PlantEnemy = false;
                }

                if (Damage && Bob.DamageTimer <= 0)
                {
                    SavedData.DamageTaken++;
                    Bob.Life--;
                    BobHurt.Play(Game1.SFXVolume, 0f, 0f);
                    Bob.DamageTimer = 0.8f;
                    PlaceQuickMessage((Int32)Bob.X + 16, (Int32)Bob.Y, Color.Red, "Life -1");
                    Bob.AccX = Bob.AccX == 0 ? Bob.AccX = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccX > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed);
                    Bob.AccY = Bob.AccY == 0 ? Bob.AccY = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccY > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed); //Use MaxXSpeed To Kick AccY Around. I Don't Care.
                }
            }

            if (BossRef == 8)
            {
                Boolean Damage = false;

                Sphere.RunAI(gameTime);

                // This flash is checked right after RunAI, so the white-out starts on the same
                // frame the boss raises it.
                if (Sphere.FlashAttack)
                    WhiteOut = 0.8f;

                if (Sphere.BodyDead == false)
                    Damage = Sphere.RunCollision(Bob.X, Bob.Y);

                Sphere.DamageandDeath(gameTime);

                if (Sphere.PlantEnemy)
                {
                    // The minion appears 149 pixels right of and below the sphere's main position.
                    PlaceEnemy(0, 27, (Int32)Sphere.MainX + 149, (Int32)Sphere.MainY + 149);
                    Sphere.PlantEnemy = false;
                }

                if (Damage && Bob.DamageTimer <= 0)
                {
                    SavedData.DamageTaken++;
                    Bob.Life--;
                    BobHurt.Play(Game1.SFXVolume, 0f, 0f);
                    Bob.DamageTimer = 0.8f;
                    PlaceQuickMessage((Int32)Bob.X + 16, (Int32)Bob.Y, Color.Red, "Life -1");
                    Bob.AccX = Bob.AccX == 0 ? Bob.AccX = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccX > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed);
                    Bob.AccY = Bob.AccY == 0 ? Bob.AccY = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccY > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed); //Use MaxXSpeed To Kick AccY Around. I Don't Care.
                }
            }

            if (BossRef == 9)
            {
                Boolean Damage = false;

                // This boss's AI takes Bob's position, truncated to whole pixels, so it can react
                // to where he is.
                Demon.RunAI(gameTime, (Int32)Bob.X, (Int32)Bob.Y);

                if (Demon.FlashAttack)
                    WhiteOut = 0.8f;

                if (Demon.BodyDead == false)
                    Damage = Demon.RunCollision(Bob.X, Bob.Y);

                Demon.DamageandDeath(gameTime);

                // The flag is not cleared here, so a coin is placed on every frame it stays set,
                // at a random x from 0 to 959 and y from 0 to 703.
                if (Demon.LifePlant)
                {
                    PlaceCoin(Rand.Next(0, 960), Rand.Next(0, 704), 5, 0);
                }

                if (Damage && Bob.DamageTimer <= 0)
                {
                    SavedData.DamageTaken++;
                    Bob.Life--;
                    BobHurt.Play(Game1.SFXVolume, 0f, 0f);
                    Bob.DamageTimer = 0.8f;
                    PlaceQuickMessage((Int32)Bob.X + 16, (Int32)Bob.Y, Color.Red, "Life -1");
                    Bob.AccX = Bob.AccX == 0 ? Bob.AccX = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccX > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed);
                    Bob.AccY = Bob.AccY == 0 ? Bob.AccY = (Rand.Next(0, 11) <= 5 ? -Bob.MaxXSpeed : Bob.MaxXSpeed) : (Bob.AccY > 0 ? -Bob.MaxXSpeed : Bob.MaxXSpeed); //Use MaxXSpeed To Kick AccY Around. I Don't Care.
                }
            }
        }

        #endregion

        #region QuickMessages

        /// <summary>
        /// Puts a floating message into the first free slot of the QuickMessages pool, where a slot
        /// is free once its Fade is zero or below. If every slot is busy, the message is dropped.
        /// </summary>
        private void PlaceQuickMessage(Int32 X, Int32 Y, Color TextColor, String Text)
        {
            for (Int32 i = 0; i < NumOfQuickMessages; i++)
            {
                if (QuickMessages[i].Fade <= 0)
                {
                    // Fade starts at 1, and ProcessQuickMessages counts it down until the slot is
                    // free again.
                    QuickMessages[i].Fade = 1;
                    QuickMessages[i].Text = Text;
                    QuickMessages[i].TextColor = TextColor;
                    QuickMessages[i].X = X;
                    QuickMessages[i].Y = Y;
                    // Returning here makes sure a single call fills only one slot.
                    return;
                }
            }
        }

        /// <summary>
        /// Advances every active message once per call, fading it and moving it up one pixel.
        /// Starting from 1, a message frees its slot after 134 calls, since 1 / 0.0075 is about
        /// 133.3.
        /// </summary>
        void ProcessQuickMessages()
        {
            for (Int32 i = 0; i < NumOfQuickMessages; i++)
            {
                if (QuickMessages[i].Fade > 0)
                {
                    QuickMessages[i].Fade -= 0.0075f;
                    QuickMessages[i].Y--;
                }
            }
        }

        #endregion

        #region Figure Upgrades

        /// <summary>
        /// Rebuilds Bob's stats by adding the bonuses of every counted upgrade onto fixed base
        /// values. Purchase set to true also refills Bob's life to the new maximum.
        /// </summary>
        private void FigureUpgrades(Boolean Purchase)
        {

            #region Balancing Variables

            // These are the base values before any upgrade is added. With no upgrades, for
            // example, max life comes out at 8 and reload time at 320.
            float ShotAdd = 4.5f;
            Int32 ShotPowerAdd = 3;
            Int32 ShotCriticalAdd = 3;
            Int32 ReloadTimeAdd = 320;
            Int32 ShotLifeSpanAdd = 700;
            float MaxSpeedAdd = 4f;
            Int32 MaxLifeAdd = 8;
            Int32 CoinAddAdd = 1;

            #endregion

            #region Get All Unlocked Upgrades And Go Through The Equation

            // The loop walks a fixed 150 entries, so Upgrades must hold at least 150 items.
            for (Int32 i = 0; i < 150; i++)
            {
                // Upgrades that cannot be equipped and are neither hat nor costume are marked as
                // equipped, so they count as soon as they are unlocked.
                if (Upgrades[i].Equippable == false && Upgrades[i].Hat == false && Upgrades[i].Costume == false)
                    Upgrades[i].Equipped = true;

                // Ordinary upgrades count only when both unlocked and equipped. Hats and costumes
                // are left to the two checks below.
                if (Upgrades[i].Unlocked && Upgrades[i].Equipped && Upgrades[i].Hat == false && Upgrades[i].Costume == false)
                {
                    ShotAdd += Upgrades[i].ShotSpeed;
                    ShotPowerAdd += Upgrades[i].ShotPower;
                    ReloadTimeAdd += Upgrades[i].ReloadTime;
                    ShotLifeSpanAdd += Upgrades[i].ShotLifeSpan;
                    MaxSpeedAdd += Upgrades[i].SpeedAdd;
                    MaxLifeAdd += Upgrades[i].LifeAdd;
                    CoinAddAdd += Upgrades[i].CoinAdd;
                    ShotCriticalAdd += Upgrades[i].ShotCritical;
                }

                // A hat counts only when it is unlocked and its HatRef matches the hat Bob is
                // wearing; its Equipped flag plays no part here.
                if (Upgrades[i].Unlocked && Upgrades[i].Hat && Upgrades[i].HatRef == Bob.HatRef)
                {
                    ShotAdd += Upgrades[i].ShotSpeed;
                    ShotPowerAdd += Upgrades[i].ShotPower;
                    ReloadTimeAdd += Upgrades[i].ReloadTime;
                    ShotLifeSpanAdd += Upgrades[i].ShotLifeSpan;
                    MaxSpeedAdd += Upgrades[i].SpeedAdd;
                    MaxLifeAdd += Upgrades[i].LifeAdd;
                    CoinAddAdd += Upgrades[i].CoinAdd;
                    ShotCriticalAdd += Upgrades[i].ShotCritical;
                }

                // Costumes follow the same rule as hats, matched on CostumeRef.
                if (Upgrades[i].Unlocked && Upgrades[i].Costume && Upgrades[i].CostumeRef == Bob.CostumeRef)
                {
                    ShotAdd += Upgrades[i].ShotSpeed;
                    ShotPowerAdd += Upgrades[i].ShotPower;
                    ReloadTimeAdd += Upgrades[i].ReloadTime;
                    ShotLifeSpanAdd += Upgrades[i].ShotLifeSpan;
                    MaxSpeedAdd += Upgrades[i].SpeedAdd;
                    MaxLifeAdd += Upgrades[i].LifeAdd;
                    CoinAddAdd += Upgrades[i].CoinAdd;
                    ShotCriticalAdd += Upgrades[i].ShotCritical;
                }
            }

            // In survival mode the totals are neither saved nor applied, so Bob keeps his current
            // limits. Only the life refill and cap below still run.
            if (SurvivalMode == false)
            {
                SavedData.ShotSpeed = ShotAdd;
                // The saved reload time is never lower than 90.
                SavedData.ReloadTime = ReloadTimeAdd < 90 ? 90 : ReloadTimeAdd;
                SavedData.ShotLifeSpan = ShotLifeSpanAdd;
                SavedData.ShotPower = ShotPowerAdd;
                SavedData.ShotCritical = ShotCriticalAdd;
                SavedData.MaxSpeed = MaxSpeedAdd;
                SavedData.MaxLife = MaxLifeAdd;
                SavedData.CoinAdd = CoinAddAdd;
                // The same total is used for both horizontal and vertical top speed.
                Bob.MaxXSpeed = MaxSpeedAdd;
                Bob.MaxYSpeed = MaxSpeedAdd;
                Bob.MaxLife = MaxLifeAdd;
                // Bob's acceleration step is reset to a fixed 0.5 whatever upgrades are counted.
                Bob.Speed = 0.5f;
            }

            #endregion

            // After a purchase, life is set to the freshly computed maximum, even in survival mode
            // where Bob.MaxLife was not updated; the cap below then brings it back to Bob.MaxLife.
            if (Purchase)
                Bob.Life = MaxLifeAdd;

            // This cap runs on every call, so unequipping a life upgrade lowers current life to
            // the new maximum.
            if (Bob.Life > Bob.MaxLife)
                Bob.Life = Bob.MaxLife;
        }

        #endregion
    }
}
