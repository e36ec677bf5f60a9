/*
 * Runs four boss fights inside the game: each boss class moves its body, fires enemy shots through
 * the shared Shoot call, takes damage from friendly shots and draws itself. RunAI is called every
 * frame to advance the millisecond timers, play the death explosions and count down to
 * MissionClear, then move and attack while alive. DamageandDeath feeds RunAI: it tests the shared
 * Shots pool against the hit box and starts the 5000 ms BodyDeathTimer that RunAI and Draw both
 * read. RunCollision reports body contact with Bob. Draw picks an animation frame as AnimTimer /
 * 120 and layers the red hit flash and the black death fade. Each class mirrors Life into the
 * shared BossLife, and the reset methods set MaxBossLife.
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
        /////////////////////////////////
        public partial class Maelflora
        {

            /// <summary>
            /// Accumulates elapsed milliseconds and drives the rise, attack and sink cycle in
            /// RunAI; it is zeroed only when that cycle wraps at 11000.
            /// </summary>
            public int AITimer = 0; //Determines time between actions

            /// <summary>
            /// Timers, the death explosions and the clear countdown run even after death, then the
            /// method returns early so a dead body neither moves nor fires. Movement adds
            /// MovementSpeed per call, not per millisecond, so travel speed follows the frame rate.
            /// </summary>
            public void RunAI(GameTime gameTime)
            {

                // ElapsedGameTime.Milliseconds is only the millisecond part of the TimeSpan (0 to
                // 999), so a frame longer than a second adds less than its real length.
                AITimer += gameTime.ElapsedGameTime.Milliseconds;
                AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                ShootTimer += gameTime.ElapsedGameTime.Milliseconds;
                // Clamped copy for the shared BossLife, so a last shot that takes Life below zero
                // shows as 0.
                BossLife = Life;
                if (BossLife < 0) BossLife = 0;
                // Starts only once the death timer set by DamageandDeath has run out, so a killing
                // blow leads to MissionClear after about 5000 + 2500 = 7500 ms.
                if ((BodyDead == true) && (BodyDeathTimer <= 0))
                {
                    ClearTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    if (ClearTimer <= 0)
                    {
                        MissionClear = true;
                        GamePaused = true;
                    }
                }

                AnimTimer += gameTime.ElapsedGameTime.Milliseconds;
                // ShotCheck sets the flash to 0.8 and it drops 0.05 per call, so it fades over 16
                // calls. It can end slightly below zero, which Draw treats as no flash.
                if (BodyDamage > 0) BodyDamage -= 0.05f;
                // Wrapping at 480 keeps AnimTimer / 120 in 0 to 3 for Draw, inside the 5-slot Art
                // array.
                if (AnimTimer >= 480) AnimTimer = 0;

                // Positive only during the 5000 ms after death; every call in that window spawns
                // two explosions at random points inside the body box and plays a sound.
                if (BodyDeathTimer > 0)
                {
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
                    Explosion1.Play(SFXVolume, 0.0f, 0.0f);
                }

                if (BodyDead == true) return;
                //Movement first - Variable AIStep used as main AI counter
                //Moveup and attack for 5 seconds, then movedown until 11 seconds each timecycle

                PlantEnemy = false;

                // The order of these checks matters: from 5000 to 10999 ms AIStep is forced back
                // to 2 on every call, overriding steps 1 and 3. At 11000 the second check wins and
                // restarts at step 0 with the timer zeroed.
                if (AITimer >= 5000) AIStep = 2;
                if (AITimer >= 11000) { AIStep = 0; AITimer = 0; }
                //Step 0 - Moveup
                if (AIStep == 0)
                {
                    // Rising stops once the bottom edge is 80 px above the screen bottom. The step
                    // then becomes 1, and PlantEnemy stays true for that one call only, because it
                    // is cleared near the start of every call.
                    if (MainY > ScreenHeight - BodyHeight - 80) { MainY -= MovementSpeed; }
                    else { AIStep = 1; PlantEnemy = true; }
                    // The start angles are re-rolled on every call while rising, so the values
                    // current when the attack begins become the two spiral starts. Values 0 to 31
                    // span about two turns of 0.39-radian steps.
                    ShootDir1 = randNum.Next(0, 32);
                    ShootDir2 = randNum.Next(0, 32);
                }
                //Step 2 - Movedown
                if (AIStep == 2)
                {
                    // Sinks until the top edge is one body height below the screen bottom, fully
                    // out of view. From the attack height that is 300 * 2 + 80 = 680 px, which is
                    // 85 calls at 8 px.
                    if (MainY < ScreenHeight + BodyHeight) MainY += MovementSpeed; else AIStep = 3;
                }
                // The step is forced back to 2 on each call until 11000 ms, so the off-screen body
                // alternates between steps 2 and 3 and gets a new X every call. The last X is
                // where it rises next. Next's upper bound is exclusive, so the whole width stays
                // on screen.
                if (AIStep == 3) MainX = randNum.Next(0, ScreenWidth - BodyWidth);

                //Step 1 - Attack
                if ((AIStep == 1))
                {
                    //Main Shooting
                    float velocity;
                    // Every 110 ms two shots leave from points 40 px in from each side edge and 20
                    // px below the top.
                    if (ShootTimer >= 110)
                    { 
                        velocity = 5;
                        // The angle is ShootDir1 * 0.39 radians, about 16 steps per turn. For
                        // ShootDir1 = 4 the angle is 1.56, giving velocity (5 cos, 5 sin) ≈ (0.05,
                        // 5.0), which points straight down because screen Y grows downward.
                        Shoot(false, MainX+40, MainY+20, 0f + velocity * (float)Math.Cos((ShootDir1 * 0.39f)), 0f + velocity * (float)Math.Sin((ShootDir1 * 0.39f)), 0f, 0f, 1, 4000, 2, 1);
                        // Each emitter advances one step per volley, so the two streams turn as
                        // separate spirals from their own random starts.
                        ShootDir1++;

                        Shoot(false, MainX+BodyWidth-40, MainY+20, 0f + velocity * (float)Math.Cos((ShootDir2 * 0.39f)), 0f + velocity * (float)Math.Sin((ShootDir2 * 0.39f)), 0f, 0f, 1, 4000, 2, 1);
                        ShootDir2++;

                        ShootTimer = 0;
                    }
                      

                }
            }

            /// <summary>
            /// Call to check collision only
            /// </summary>
            /// <param name="BobX"></param>
            /// <param name="BobY"></param>
            /// <returns></returns>
            public bool RunCollision(float BobX, float BobY)
            {
                bool ColDetected = false;

                // Contact uses the full BodyWidth by BodyHeight box, not the inset box that
                // ShotCheck uses for shots.
                if (DetectCollision(MainX, MainY, BodyWidth, BodyHeight, BobX, BobY)) ColDetected = true;

                return ColDetected;
            }

            //Detect collision at the animation frame range
            public bool DetectCollision(float DetX, float DetY, int Width, int Height, float BobX, float BobY)
            {

                //Adjust for where Bob hotspot is
                BobX += 16;
                // Bob's coordinates are his top-left corner; the 16 px shift on both axes tests
                // one point near his middle rather than his whole sprite. The parameters are value
                // copies, so the caller's values are unchanged.
                BobY += 16;

                // The comparisons are strict, so a point lying exactly on an edge is not a hit.
                if ((BobX > DetX) && (BobX < (DetX + Width))
                    && (BobY > DetY) && (BobY < (DetY + Height)))
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Shots are checked first, then Life &lt;= 0 starts or advances death. BodyDead is
            /// false only on the first such call, so the timer is set to 5000 once; later calls
            /// keep counting it down, past zero.
            /// </summary>
            public void DamageandDeath(GameTime gameTime)
            {
                ShotCheck(MainX, MainY, BodyWidth, BodyHeight, 0);

                if (Life > 0) return;

                if (BodyDead == false) BodyDeathTimer = 5000;
                BodyDeathTimer -= gameTime.ElapsedGameTime.Milliseconds;
                BodyDead = true;
            }

            //Basic shotcheck
            public void ShotCheck(float DetX, float DetY, int Width, int Height, int Part)
            {
                // Scans every slot of the shared shot pool; only shots that are both active and
                // friendly are tested.
                for (int i = 0; i < NumOfMaxShots; i++)
                {
                    if ((Shots[i].Friendly == true) && (Shots[i].Active == true))
                    {
                        // The shot point is offset 16 from its X and Y and must land inside the
                        // box shrunk by 10 px on every side. For this 414 by 300 body that is a
                        // 394 by 280 area.
                        if ((Shots[i].X + 16 > DetX + 10) && (Shots[i].X + 16 < DetX + Width - 10)
                            && (Shots[i].Y + 16 > DetY + 10) && (Shots[i].Y + 16 < DetY + Height - 10))
                        {
                            // Damage applies only for Part 0 and a living body. Life may go below
                            // zero here, and each hit also adds to SavedData.GoodShots.
                            if ((Part == 0) && (BodyDead == false))
                            {
                                BodyDamage = 0.8f;
                                SavedData.GoodShots++;
                                Shots[i].Active = false;
                                Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);
                                    Life -= Shots[i].Power;
                                    EnemyHurt.Play(SFXVolume, 0.0f, 0.0f);
                                // The damage number appears at the body's top-left corner plus 16,
                                // not where the shot hit.
                                PlaceDamageText((int)MainX + 16, (int)MainY + 16, Shots[i].Power);
                            }
                            // Runs for any overlapping shot, so a dead body still absorbs friendly
                            // shots without taking damage.
                            Shots[i].Active = false;
                        }
                    }

                }
            }

            public void Draw(SpriteBatch spriteBatch)
            {
                Color ColorNum = Color.White;
                Color DrawColor = Color.White;
                Color DeathBlack = Color.White;

                // A black tint draws the frame as a silhouette. XNA's Color * float scales every
                // channel, including alpha, and clamps at 255, so the silhouette is opaque while
                // more than 1000 ms remain and then fades out linearly. At 500 ms alpha is half;
                // at 0 or below it is invisible.
                if (BodyDead == true)
                    if (BodyDeathTimer <= 0)
                    { DeathBlack = Color.Black * 0.0f; }
                    else
                    { DeathBlack = Color.Black * ((float)BodyDeathTimer / 1000.0f); }

                spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), DeathBlack);
                // A second pass of the same frame, tinted red at BodyDamage strength, lays the hit
                // flash over the base sprite.
                if (BodyDamage > 0) spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), Color.Red * BodyDamage);
            }

            private Random randNum = new Random();
            public int Life = 500;
            public int AnimTimer = 0;
            public byte Direction = 0;
            public float MainX = 0f;
            public float MainY = 0f;
            public int BodyWidth = 414;
            public int BodyHeight = 300;
            public int BodyColWidth = 405;
            public int BodyColHeight = 290;
            public int AITimer2 = 0;
            public int ShootTimer = 0;
            public bool ShootMode = false;
            public int ShootCount = 0;
            public bool PlantEnemy = false;
            public int AIStep = 0;
            public float MovementSpeed = 8f;
            public int ShootDir1 = 0;
            public int ShootDir2 = 0;
            private float BodyDamage = 0f;
            public bool BodyDead = false;
            private int BodyDeathTimer = 0;
            private int ClearTimer = 2500;
            public Texture2D[] Art = new Texture2D[5];
        }

        /////////////////////////////////
        public class Boneheart
        {
            /// <summary>
            /// Puts the boss in its start state. The field initialisers differ (Life 500,
            /// StraightShoot true), so this must run before the fight. MaxBossLife is assigned
            /// after Life, so the shared maximum is 26000.
            /// </summary>
            public void ResetTheHeart()
            {
                Life = 26000;

                // Centres the body on x 512: 512 - 170 / 2 = 427.
                MainX = 512 - (BodyWidth / 2);
                MainY = ScreenHeight - BodyHeight - 80;
                AITimer = 0;
                AIStep = 0;
                BodyDead = false;
                BodyDamage = 0;
                BodyDeathTimer = 0;
                ClearTimer = 2500;
                Flash = false;
                StraightShoot = false;
                Mode = 0;
                MaxBossLife = Life;
            }

            public int AITimer = 0; //Determines time between actions

            /// <summary>
            /// Two behaviours, chosen by Mode: in mode 0 the boss wanders in eight directions
            /// firing a spiral; in mode 1 it teleports and raises StraightShoot on a fixed
            /// interval.
            /// </summary>
            public void RunAI(GameTime gameTime)
            { 
                AITimer += gameTime.ElapsedGameTime.Milliseconds;
                AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                ShootTimer += gameTime.ElapsedGameTime.Milliseconds;
                BossLife = Life;
                if (BossLife < 0) BossLife = 0;
                // A one-way switch: RunAI never sets Mode back to 0, only ResetTheHeart does.
                // Starting from 26000, mode 1 covers the last 11000 points of life.
                if (Life <= 11000) Mode = 1;
                if ((BodyDead == true) && (BodyDeathTimer <= 0))
                {
                    ClearTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    if (ClearTimer <= 0)
                    {
                        MissionClear = true;
                        GamePaused = true;
                    }
                }

                AnimTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (BodyDamage > 0) BodyDamage -= 0.05f;
                // Mode 0 cycles 12 frames (slots 0 to 11) and mode 1 cycles 4 frames drawn from
                // slots 12 to 15. Mode is updated before this wrap, so on the first mode-1 call
                // any AnimTimer of 480 or more is reset at once.
                if (Mode == 0) { if (AnimTimer >= 1440) AnimTimer = 0; }
                else { if (AnimTimer >= 480) AnimTimer = 0; }

                if (BodyDeathTimer > 0)
                {
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight)); 
                    Explosion1.Play(SFXVolume, 0.0f, 0.0f);
                }

                if (BodyDead == true) return;

                PlantEnemy = false;

                //Reset secondary timer every 35 seconds in mode 0
                if ((AITimer2 >= 35000) && (Mode == 0)) AITimer2 = 0;

                //Step 0 - Movement
                if (Mode == 0)
                {
                    // Every 1100 ms a new direction is picked and ShootDir1 returns to 0, so each
                    // leg's spiral restarts at angle 0, pointing right.
                    if (AITimer >= 1100)
                    {
                        AITimer = 0;
                        ShootDir1 = 0;
                        Direction = (byte)(randNum.Next(0, 8));
                    }
                    //Direction - 0 = left, 1 = up, 2 = right, 3 = down, 4 = up left, 5 = up right, 6 = down left, 7 = down right
                    //Movement happens in 8 directions for a bit then changes direction for a bit
                    if (Direction == 0) { MainX -= MovementSpeed; }
                    if (Direction == 1) { MainY -= MovementSpeed; }
                    if (Direction == 2) { MainX += MovementSpeed; }
                    if (Direction == 3) { MainY += MovementSpeed; }
                    // Diagonals move MovementSpeed on both axes, about 7.07 px per call against 5
                    // px for straight moves.
                    if (Direction == 4) { MainX -= MovementSpeed; MainY -= MovementSpeed; }
                    if (Direction == 5) { MainX += MovementSpeed; MainY -= MovementSpeed; }
                    if (Direction == 6) { MainX -= MovementSpeed; MainY += MovementSpeed; }
                    if (Direction == 7) { MainX += MovementSpeed; MainY += MovementSpeed; }

                    //Bounds checking
                    if (MainX < 0) MainX = 0;
                    // Clamping keeps the whole box on screen but leaves Direction unchanged, so
                    // the body can slide along an edge until the next re-roll.
                    if (MainX > ScreenWidth - BodyWidth) MainX = ScreenWidth - BodyWidth;
                    if (MainY < 0) MainY = 0;
                    if (MainY > ScreenHeight - BodyHeight) MainY = ScreenHeight - BodyHeight;
                }
                else
                {
                    // Flash is a one-call pulse: cleared on every call and set only on the call
                    // that teleports. Every 2000 ms the body jumps to a random spot fully on
                    // screen.
                    Flash = false;
                    if (AITimer >= 2000)
                    {
                        AITimer = 0;
                        Flash = true;
                        MainX = randNum.Next(0, ScreenWidth - BodyWidth);
                        MainY = randNum.Next(0, ScreenHeight - BodyHeight);
                    }
                }

               

                // Cleared on every call, so StraightShoot stays true only for the single call that
                // sets it below.
                StraightShoot = false;
                //Step 1 - Attack
                if (Mode == 0)
                {
                    //Main Shooting
                    if (ShootTimer >= 40)
                    {
                        // A single spiral from the body centre. The 0.22-radian step needs about
                        // 29 shots per turn, which at one shot per 40 ms is about 1.15 s, just
                        // past the 1100 ms leg that resets ShootDir1.
                        float velocity = 6;
                        Shoot(false, MainX + (BodyWidth / 2), MainY + (BodyHeight / 2), 0f + velocity * (float)Math.Cos((ShootDir1 * 0.22f)), 0f + velocity * (float)Math.Sin((ShootDir1 * 0.22f)), 0f, 0f, 1, 4000, 2, 1);
                        ShootDir1++;
                        ShootTimer = 0;
                    }
                    
                }
                else  //Mode 1 attack (teleport around and throw straight shots towards Bob)
                {
                    // The mode-1 shot interval in milliseconds is 90.
                    if (ShootTimer >= 90)
                    {
                        // Raised at most once per 90 ms; RunAI sets no velocity here.
                        if (BodyDead == false) StraightShoot = true;
                        ShootTimer = 0;
                    }
                }

            }

            /// <summary>
            /// Call to check collision only
            /// </summary>
            /// <param name="BobX"></param>
            /// <param name="BobY"></param>
            /// <returns></returns>
            public bool RunCollision(float BobX, float BobY)
            {
                bool ColDetected = false;

                if (DetectCollision(MainX, MainY, BodyWidth, BodyHeight, BobX, BobY)) ColDetected = true;

                return ColDetected;
            }

            //Detect collision at the animation frame range
            public bool DetectCollision(float DetX, float DetY, int Width, int Height, float BobX, float BobY)
            {

                //Adjust for where Bob hotspot is
                BobX += 16;
                BobY += 16;

                if ((BobX > DetX) && (BobX < (DetX + Width))
                    && (BobY > DetY) && (BobY < (DetY + Height)))
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Also clears Flash, so no teleport flash remains once the boss is dying.
            /// </summary>
            public void DamageandDeath(GameTime gameTime)
            {
                ShotCheck(MainX, MainY, BodyWidth, BodyHeight, 0);

                if (Life > 0) return;

                if (BodyDead == false) BodyDeathTimer = 5000;
                BodyDeathTimer -= gameTime.ElapsedGameTime.Milliseconds;
                BodyDead = true;
                Flash = false;
            }

            //Basic shotcheck
            public void ShotCheck(float DetX, float DetY, int Width, int Height, int Part)
            {
                for (int i = 0; i < NumOfMaxShots; i++)
                {
                    if ((Shots[i].Friendly == true) && (Shots[i].Active == true))
                    {
                        // Same inset test as Maelflora: for this 170 by 100 body the hit area is
                        // 150 by 80.
                        if ((Shots[i].X + 16 > DetX + 10) && (Shots[i].X + 16 < DetX + Width - 10)
                            && (Shots[i].Y + 16 > DetY + 10) && (Shots[i].Y + 16 < DetY + Height - 10))
                        {
                            // Hits count only while alive; the shot is consumed either way below.
                            if ((Part == 0) && (BodyDead == false))
                            {
                                BodyDamage = 0.8f;
                                SavedData.GoodShots++;
                                Shots[i].Active = false;
                                Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);
                                    Life -= Shots[i].Power;
                                    EnemyHurt.Play(SFXVolume, 0.0f, 0.0f);
                                                                    PlaceDamageText((int)MainX + 16, (int)MainY + 16, Shots[i].Power);
                            }
                            Shots[i].Active = false;
                        }
                    }

                }
            }

            public void Draw(SpriteBatch spriteBatch)
            {
                Color ColorNum = Color.White;
                Color DrawColor = Color.White;
                Color DeathBlack = Color.White;

                // Same death fade as Maelflora: opaque black above 1000 ms remaining, then fading
                // out.
                if (BodyDead == true) 
                    if (BodyDeathTimer <= 0)
                    { DeathBlack = Color.Black * 0.0f; }
                    else
                    { DeathBlack = Color.Black * ((float)BodyDeathTimer/1000.0f); }

                // Mode picks the frame set: slots 0 to 11 in mode 0, 12 to 15 in mode 1, indexed
                // by the AnimTimer range RunAI keeps for each mode.
                if (Mode == 0)
                    spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), DeathBlack);
                else
                    spriteBatch.Draw(Art[12 + (AnimTimer / 120)], new Vector2(MainX, MainY), DeathBlack);
                
                // The red flash reuses whichever frame set the base sprite used, so the overlay
                // matches the outline in both modes.
                if (BodyDamage > 0 && Mode == 0) spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), Color.Red * BodyDamage);
                if (BodyDamage > 0 && Mode == 1) spriteBatch.Draw(Art[12 + (AnimTimer / 120)], new Vector2(MainX, MainY), Color.Red * BodyDamage);

            }

            private Random randNum = new Random();
            public int Life = 500;
            public int AnimTimer = 0;
            public byte Direction = 0;
            public float MainX = 0f;
            public float MainY = 0f;
            public int BodyWidth = 170;
            public int BodyHeight = 100;
            public int BodyColWidth = 160;
            public int BodyColHeight = 90;
            public int AITimer2 = 0;
            public int ShootTimer = 0;
            public bool ShootMode = false;
            public int ShootCount = 0;
            public bool PlantEnemy = false;
            public int AIStep = 0;
            public float MovementSpeed = 5f;
            public int ShootDir1 = 0;
            public int ShootDir2 = 0;
            private float BodyDamage = 0f;
            public bool BodyDead = false;
            public bool Flash = false;
            public bool StraightShoot = true;
            private int BodyDeathTimer = 0;
            private int ClearTimer = 2500;
            private int Mode = 0;
            public Texture2D[] Art = new Texture2D[16];
        }
        /////////////////////////////////
        public class AngrySummit
        {
            /// <summary>
            /// Sets the 250000 life and start position; MaxBossLife is assigned after Life so the
            /// shared maximum matches.
            /// </summary>
            public void ResetTheSummit()
            {
                Life = 250000;

                // For the 196 px body this puts MainX at 512 - 98 = 414, which stays fixed because
                // this boss never changes X.
                MainX = 512 - (BodyWidth / 2);
                MainY = ScreenHeight - BodyHeight - 80;
                AITimer = 0;
                AIStep = 0;
                BodyDead = false;
                BodyDamage = 0;
                BodyDeathTimer = 0;
                ClearTimer = 2500;
                MaxBossLife = Life;
            }

            public int AITimer = 0; //Determines time between actions

            public void RunAI(GameTime gameTime)
            {

                AITimer += gameTime.ElapsedGameTime.Milliseconds;
                AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                ShootTimer += gameTime.ElapsedGameTime.Milliseconds;
                BossLife = Life;
                if (BossLife < 0) BossLife = 0;
                if ((BodyDead == true) && (BodyDeathTimer <= 0))
                {
                    ClearTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    if (ClearTimer <= 0)
                    {
                        MissionClear = true;
                        GamePaused = true;
                    }
                }

                AnimTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (BodyDamage > 0) BodyDamage -= 0.05f;
                // Wrapping at 1080 keeps AnimTimer / 120 in 0 to 8, matching the 9 Art slots.
                if (AnimTimer >= 1080) AnimTimer = 0;

                if (BodyDeathTimer > 0)
                {
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight)); 
                    Explosion1.Play(SFXVolume, 0.0f, 0.0f);
                }

                if (BodyDead == true) return;
                //Movement first - Variable AIStep used as main AI counter
                //Moveup and attack for 5 seconds, then movedown until 11 seconds each timecycle

                PlantEnemy = false;

                // This uses the same 5 s up and 11 s cycle as Maelflora, but the rise stops at a
                // height offset by 200.
                if (AITimer >= 5000) AIStep = 2;
                // Same 5 s attack and 11 s cycle as Maelflora. There is no step-3 handler, so the
                // body rises again at the same X.
                if (AITimer >= 11000) { AIStep = 0; AITimer = 0; }
                //Step 0 - Moveup
                if (AIStep == 0)
                {
                    // Stops rising when the bottom edge is 200 px above the screen bottom, then
                    // attacks.
                    if (MainY > ScreenHeight - BodyHeight - 200) { MainY -= MovementSpeed; }
                    else { AIStep = 1; PlantEnemy = true; }
                    ShootDir1 = randNum.Next(0, 32);
                    ShootDir2 = randNum.Next(0, 32);
                }
                //Step 2 - Movedown
                if (AIStep == 2)
                {
                    // Sinks until fully below the screen; AIStep 3 then just waits for the 11000
                    // ms wrap.
                    if (MainY < ScreenHeight + BodyHeight) MainY += MovementSpeed; else AIStep = 3;
                }
                

                //Step 1 - Attack
                if ((AIStep == 1) && (ShootTimer >= 20))
                {
                    //Main Shooting

                        Shoot(false, MainX + ((BodyWidth/2) - 16), MainY + 20, randNum.Next(-6, 6), randNum.Next(-7, 0), 0f, randNum.Next(1, 10), 5, 8000, 5, 1);

                        // The shot above starts at MainX + 82 and 20 px below the top. Next's
                        // exclusive upper bound gives horizontal velocity -6 to 5, vertical -7 to
                        // -1 (always upward), and a sixth argument of 1 to 9. Zeroing the timer
                        // allows at most one shot per call, even when a frame is longer than 20
                        // ms.
                        ShootTimer = 0;
                   
                }
            }

            /// <summary>
            /// Call to check collision only
            /// </summary>
            /// <param name="BobX"></param>
            /// <param name="BobY"></param>
            /// <returns></returns>
            public bool RunCollision(float BobX, float BobY)
            {
                bool ColDetected = false;

                // Contact uses the full 196 by 204 body box.
                if (DetectCollision(MainX, MainY, BodyWidth, BodyHeight, BobX, BobY)) ColDetected = true;

                return ColDetected;
            }

            //Detect collision at the animation frame range
            public bool DetectCollision(float DetX, float DetY, int Width, int Height, float BobX, float BobY)
            {

                //Adjust for where Bob hotspot is
                BobX += 16;
                // Tests the single point 16 px in from Bob's top-left corner.
                BobY += 16;

                if ((BobX > DetX) && (BobX < (DetX + Width))
                    && (BobY > DetY) && (BobY < (DetY + Height)))
                {
                    return true;
                }

                return false;
            }

            public void DamageandDeath(GameTime gameTime)
            {
                // The death timer starts once, on the first call with Life <= 0, and then keeps
                // counting down.
                ShotCheck(MainX, MainY, BodyWidth, BodyHeight, 0);

                if (Life > 0) return;

                if (BodyDead == false) BodyDeathTimer = 5000;
                BodyDeathTimer -= gameTime.ElapsedGameTime.Milliseconds;
                BodyDead = true;
            }

            //Basic shotcheck
            public void ShotCheck(float DetX, float DetY, int Width, int Height, int Part)
            {
                for (int i = 0; i < NumOfMaxShots; i++)
                {
                    if ((Shots[i].Friendly == true) && (Shots[i].Active == true))
                    {
                        // Inset by 10 px per side: a 176 by 184 hit area for this body.
                        if ((Shots[i].X + 16 > DetX + 10) && (Shots[i].X + 16 < DetX + Width - 10)
                            && (Shots[i].Y + 16 > DetY + 10) && (Shots[i].Y + 16 < DetY + Height - 10))
                        {
                            if ((Part == 0) && (BodyDead == false))
                            {
                                BodyDamage = 0.8f;
                                SavedData.GoodShots++;
                                Shots[i].Active = false;
                                Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);
                                    Life -= Shots[i].Power;
                                    EnemyHurt.Play(SFXVolume, 0.0f, 0.0f);
                                // The damage number appears at a fixed offset from the body, not
                                // at the shot.
                                PlaceDamageText((int)MainX + 16, (int)MainY + 16, Shots[i].Power);

                            }
                            // Consumes any overlapping shot, even after death.
                            Shots[i].Active = false;
                        }
                    }

                }
            }

            public void Draw(SpriteBatch spriteBatch)
            {
                Color ColorNum = Color.White;
                Color DrawColor = Color.White;
                Color DeathBlack = Color.White;

                // Same fade as the other bosses: opaque black while more than 1000 ms remain, then
                // fading to nothing.
                if (BodyDead == true)
                    if (BodyDeathTimer <= 0)
                    { DeathBlack = Color.Black * 0.0f; }
                    else
                    { DeathBlack = Color.Black * ((float)BodyDeathTimer / 1000.0f); }

                // Frames 0 to 8 follow the 1080 ms wrap in RunAI.
                spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), DeathBlack);
                if (BodyDamage > 0) spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), Color.Red * BodyDamage);
            }

            private Random randNum = new Random();
            public int Life = 250000;
            public int AnimTimer = 0;
            public byte Direction = 0;
            public float MainX = 0f;
            public float MainY = 0f;
            public int BodyWidth = 196;
            public int BodyHeight = 204;
            public int BodyColWidth = 196;
            public int BodyColHeight = 204;
            public int AITimer2 = 0;
            public int ShootTimer = 0;
            public bool ShootMode = false;
            public int ShootCount = 0;
            public bool PlantEnemy = false;
            public int AIStep = 0;
            public float MovementSpeed = 8f;
            public int ShootDir1 = 0;
            public int ShootDir2 = 0;
            private float BodyDamage = 0f;
            public bool BodyDead = false;
            private int BodyDeathTimer = 0;
            private int ClearTimer = 2500;
            public Texture2D[] Art = new Texture2D[9];
        }
        /////////////////////////////////
        public partial class SandSerpentClass
        {
            /// <summary>
            /// Places the body with its bottom edge on the screen bottom and the shield at the same
            /// X, its top 60 px above the body's top. MaxBossLife is assigned after Life, so the
            /// maximum is 14000.
            /// </summary>
            public void ResetTheSerpent()
            {

                Life = 14000;
                MainX = 512 - (BodyWidth / 2);
                MainY = ScreenHeight - BodyHeight;
                ShieldX = 512 - (BodyWidth / 2);
                ShieldY = ScreenHeight - BodyHeight - 60;
                AITimer = 0;
                AIStep = 0;
                BodyDead = false;
                BodyDamage = 0;
                ClearTimer = 2500;
                MaxBossLife = Life;
            }

            /// <summary>
            /// The body sweeps left and right along the bottom with random reversals, while the
            /// shield sweeps at half speed. The attack alternates a 1700 ms wait with a burst of
            /// eight-way volleys.
            /// </summary>
            public void RunAI(GameTime gameTime)
            {
                AITimer += gameTime.ElapsedGameTime.Milliseconds;
                AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                ShootTimer += gameTime.ElapsedGameTime.Milliseconds;
                BossLife = Life;
                if (BossLife < 0) BossLife = 0;
                if ((BodyDead == true) && (BodyDeathTimer <= 0))
                {
                    ClearTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    if (ClearTimer <= 0)
                    {
                        MissionClear = true;
                        GamePaused = true;
                    }
                }

                AnimTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (BodyDamage > 0) BodyDamage -= 0.05f;
                if (AnimTimer >= 720) AnimTimer = 0;

                if (BodyDeathTimer > 0)
                {
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
                    Explosion1.Play(SFXVolume, 0.0f, 0.0f);
                }

                if (BodyDead == true) return;

                //Main movement first
                //Main snake body moves along x towards right edge - changes direction when hitting right or left
                if (MainDirection == true) //True = right
                {
                    // The reversal happens only after passing the edge, so the body can overshoot
                    // by up to one step before turning back.
                    MainX += MovementSpeed;
                    if (MainX > ScreenWidth - BodyWidth) MainDirection = false;
                }
                else //False = left
                {
                    MainX -= MovementSpeed;
                    if (MainX < 0) MainDirection = true;
                }

                //Random chance of turning around
                if (randNum.Next(0, 200) >= 198)
                {
                    // Next(0, 200) returns 0 to 199, so 198 or 199 is a 2-in-200 (1%) chance per
                    // call of reversing.
                    MainDirection = !MainDirection; 
                }

                //Shield movement
                if (ShieldDirection == true) //True = right
                {
                    // The shield moves at half MovementSpeed, and its bounce bounds are checked
                    // against BodyWidth.
                    ShieldX += MovementSpeed / 2;
                    if (ShieldX > ScreenWidth - BodyWidth) ShieldDirection = false;
                }
                else //False = left
                {
                    ShieldX -= MovementSpeed / 2;
                    if (ShieldX < 0) ShieldDirection = true;
                }

                //Shooting mode - wait, then fire a series of bursts

                //Shoot in 8 directions
                if (ShootMode == false)
                {
                    // Idle phase: after 1700 ms the timer is zeroed and bursts begin.
                    if (ShootTimer >= 1700)
                    {
                        ShootTimer = 0;
                        ShootMode = true;
                    }
                }
                else
                {
                    if (ShootTimer >= 240)
                    {
                        ShootTimer = 0;
                        ShootCount++;
                        // ShootCount runs 1 to 15, and the volley still fires on the call that
                        // resets it, so each burst is 15 volleys (120 shots) over 3600 ms before
                        // the next wait.
                        if (ShootCount > 14) { ShootCount = 0; ShootMode = false; }
                        //Shooting Main Body
                        Shoot(false, MainX + (BodyWidth / 2) - 16, MainY + (BodyHeight / 2) - 16, 0, -9, 0f, 1f, 5, 9000, 5, 1);
                        // Eight shots leave from the body centre minus 16: up and down at 9, left
                        // and right at 6, and four diagonals that combine both, with a magnitude
                        // of about 10.8.
                        Shoot(false, MainX + (BodyWidth / 2) - 16, MainY + (BodyHeight / 2) - 16, 0, 9, 0f, 1f, 5, 9000, 5, 1);

                        Shoot(false, MainX + (BodyWidth / 2) - 16, MainY + (BodyHeight / 2) - 16, 6, 0, 0f, 1f, 5, 9000, 5, 1);
                        Shoot(false, MainX + (BodyWidth / 2) - 16, MainY + (BodyHeight / 2) - 16, -6, 0, 0f, 1f, 5, 9000, 5, 1);
                        Shoot(false, MainX + (BodyWidth / 2) - 16, MainY + (BodyHeight / 2) - 16, 6, -9, 0f, 1f, 5, 9000, 5, 1);
                        Shoot(false, MainX + (BodyWidth / 2) - 16, MainY + (BodyHeight / 2) - 16, 6, 9, 0f, 1f, 5, 9000, 5, 1);
                        Shoot(false, MainX + (BodyWidth / 2) - 16, MainY + (BodyHeight / 2) - 16, -6, 9, 0f, 1f, 5, 9000, 5, 1);
                        Shoot(false, MainX + (BodyWidth / 2) - 16, MainY + (BodyHeight / 2) - 16, -6, -9, 0f, 1f, 5, 9000, 5, 1);
                    }
                }
            }

            /// <summary>
            /// Call to check collision only
            /// </summary>
            /// <param name="BobX"></param>
            /// <param name="BobY"></param>
            /// <returns></returns>
            public bool RunCollision(float BobX, float BobY)
            {
                bool ColDetected = false;

                // Either part touching Bob counts as contact; the shield uses its own size fields.
                if (DetectCollision(MainX, MainY, BodyWidth, BodyHeight, BobX, BobY)) ColDetected = true;
                if (DetectCollision(ShieldX, ShieldY, ShieldWidth, ShieldHeight, BobX, BobY)) ColDetected = true;

                return ColDetected;
            }

            //Detect collision at the animation frame range
            public bool DetectCollision(float DetX, float DetY, int Width, int Height, float BobX, float BobY)
            {

                //Adjust for where Bob hotspot is
                BobX += 16;
                BobY += 16;

                if ((BobX > DetX) && (BobX < (DetX + Width))
                    && (BobY > DetY) && (BobY < (DetY + Height)))
                {
                    return true;
                }

                return false;
            }

            public void DamageandDeath(GameTime gameTime)
            {
                // The body is checked before the shield, so a shot overlapping both damages the
                // body and is already inactive when the shield is tested.
                ShotCheck(MainX, MainY, BodyWidth, BodyHeight, 0);
                ShotCheck(ShieldX, ShieldY, ShieldWidth, ShieldHeight, 1);

                if (Life > 0) return;

                if (BodyDead == false) BodyDeathTimer = 5000;
                BodyDeathTimer -= gameTime.ElapsedGameTime.Milliseconds;
                BodyDead = true;
            }

            //Basic shotcheck
            public void ShotCheck(float DetX, float DetY, int Width, int Height, int Part)
            {
                for (int i = 0; i < NumOfMaxShots; i++)
                {
                    if ((Shots[i].Friendly == true) && (Shots[i].Active == true))
                    {
                        // No 10 px inset here, unlike the other bosses, so the hit area is the
                        // full box.
                        if ((Shots[i].X + 16 > DetX) && (Shots[i].X + 16 < DetX + Width)
                            && (Shots[i].Y + 16 > DetY) && (Shots[i].Y + 16 < DetY + Height))
                        {
                            if ((Part == 0) && (BodyDead == false))
                            {
                                BodyDamage = 0.8f;
                                SavedData.GoodShots++;
                                Shots[i].Active = false;
                                Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);
                                    Life -= Shots[i].Power;
                                    EnemyHurt.Play(SFXVolume, 0.0f, 0.0f);
                                PlaceDamageText((int)MainX + 16, (int)MainY + 16, Shots[i].Power);
                            }
                            // The shield absorbs shots with an explosion and a Dink sound but
                            // never changes Life, and this holds whether or not the body is dead.
                            if (Part == 1)
                            {
                                Shots[i].Active = false;
                                Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);
                                Dink.Play(SFXVolume, 0.0f, 0.0f);
                            }
                            Shots[i].Active = false;
                        }
                    }

                }
            }

            public void Draw(SpriteBatch spriteBatch)
            {
                Color ColorNum = Color.White;
                Color DrawColor = Color.White;
                Color DeathBlack = Color.White;

                if (BodyDead == true)
                    if (BodyDeathTimer <= 0)
                    { DeathBlack = Color.Black * 0.0f; }
                    else
                    { DeathBlack = Color.Black * ((float)BodyDeathTimer / 1000.0f); }

                // Body frames 0 to 5 follow the 720 ms wrap in RunAI.
                spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), DeathBlack);

                // The shield always uses slot 6 with a white tint, so it does not fade with the
                // body's death tint.
                spriteBatch.Draw(Art[6], new Vector2(ShieldX, ShieldY), Color.White);


                // The red hit flash is drawn only over the body frame, never over the shield.
                if (BodyDamage > 0) spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), Color.Red * BodyDamage);
            }
        }
    }
}
