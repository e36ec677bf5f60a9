/*
 * Runs several boss fights for Game1: the sand serpent's fields, the Slime, SpirishiClass and
 * SphereClass bosses, and the Demon's reset. Each boss class works through static Game1 members:
 * it reads and writes the shared Shots pool, fires through Shoot, and writes BossLife,
 * MaxBossLife, MissionClear and GamePaused. A Reset method sets life, position and timers and
 * copies the starting life into MaxBossLife. RunAI advances millisecond timers, moves and shoots.
 * DamageandDeath deactivates friendly shots that land and starts the death countdown that RunAI
 * and Draw then read. Draw picks the animation frame as AnimTimer / 120, so each RunAI must wrap
 * AnimTimer before it reaches 120 times the number of body frames in Art.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using Steamworks;

namespace Super_Mega_Bob
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        public partial class SandSerpentClass
        {
            /// <summary>
            /// The serpent's fields follow the pattern of the other bosses here, with an extra
            /// shield box (ShieldX, ShieldY, ShieldWidth, ShieldHeight) and two direction flags.
            /// </summary>
            System.Random randNum = new System.Random();

            // These are random public fields i uses in the ai and shooting and such
            public int Life = 500;
            public int AnimTimer = 0;
            public byte Direction = 0;
            public float MainX = 0;
            public float MainY = 0;
            public int BodyWidth = 200;
            public int BodyHeight = 100;
            public int BodyColWidth = 200;
            public int BodyColHeight = 100;
            public int ShieldWidth = 200;
            public int ShieldHeight = 40;
            public float ShieldX = 0;
            public float ShieldY = 0;
            public int AITimer = 0;
            public int AITimer2 = 0;
            public int ShootTimer = 0;
            public bool ShootMode = false;
            public bool MainDirection = true;
            public bool ShieldDirection = false;
            public int ShootCount = 0;
            public bool PlantEnemy = false;
            public int AIStep = 0;
            public float MovementSpeed = 5;
            private float BodyDamage = 0;
            public bool BodyDead = false;
            private int BodyDeathTimer = 0;
            private int ClearTimer = 2500;

            //Art and animation
            public Texture2D[] Art = new Texture2D[7];
        }


        /// <summary>
        /// Boss that circles the screen clockwise and sprays a rotating stream of shots in timed
        /// bursts.
        /// </summary>
        public class Slime
        {
            /// <summary>
            /// Used only to pick random points inside the body for death explosions.
            /// </summary>
            System.Random randNum = new System.Random();

            // These are random public fields i uses in the ai and shooting and such
            public int Life = 500;
            public int AnimTimer = 0;
            public byte Direction = 0;
            public float MainX = 0;
            public float MainY = 0;
            public int BodyWidth = 170;
            public int BodyHeight = 100;
            public int BodyColWidth = 160;
            public int BodyColHeight = 90;
            public int AITimer = 0;
            public int AITimer2 = 0;
            public int ShootTimer = 0;
            public bool ShootMode = false;
            public int ShootCount = 0;
            public bool PlantEnemy = false;
            public int AIStep = 0;
            public float MovementSpeed = 6;
            public int ShootDir1 = 0;
            public int ShootDir2 = 0;
            private float BodyDamage = 0;
            public bool BodyDead = false;
            public bool Flash = false;
            public bool StraightShoot = true;
            private int BodyDeathTimer = 0;
            private int ClearTimer = 2500;
            /// <summary>
            /// Chooses the animation wrap length (600 or 480 ms) and whether the red damage flash
            /// is drawn; ResetTheSlime sets it to 0.
            /// </summary>
            private int Mode = 0;

            //Art and animation
            public Texture2D[] Art = new Texture2D[5];

            // this is here hopefully to act like the reset method for slimes
            public void ResetTheSlime()
            {
                // Overrides the field default of 500, so this reset must run before the fight.
                Life = 27000;
                MovementSpeed = 6;
                // Centres the 170-wide body on x 512: 512 - 85 = 427.
                MainX = 512 - BodyWidth / 2;
                // Puts the body 80 pixels above the bottom edge: ScreenHeight - 100 - 80.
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

                // Game1's MaxBossLife takes the starting life, 27000.
                MaxBossLife = Life;
            }

            // AI Part
            public void RunAI(GameTime gameTime)
            {
                // ElapsedGameTime.Milliseconds is the millisecond part of the frame time, so every
                // timer here counts roughly real milliseconds.
                AITimer += gameTime.ElapsedGameTime.Milliseconds;
                AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                ShootTimer += gameTime.ElapsedGameTime.Milliseconds;

                // BossLife is copied every call and clamped, because one shot can take Life below
                // zero: Life 50 hit for 200 gives -150, and BossLife becomes 0.
                BossLife = Life;
                if (BossLife < 0) // helps the boss life arent negative
                    BossLife = 0;

                // at a certain life it speeds up
                if (Life <= 12000)
                {
                    // Once life falls to 12000 or below the circling speed goes from 6 to 8; only
                    // ResetTheSlime sets it back to 6.
                    MovementSpeed = 8;
                }

                // ClearTimer only counts down after the 5000 ms death countdown has run out, so
                // the clear comes about 2.5 s after the explosions stop.
                if (BodyDead)
                {
                    if (BodyDeathTimer <= 0) // kills before death box effect ends
                    {
                        ClearTimer -= gameTime.ElapsedGameTime.Milliseconds;
                        if (ClearTimer <= 0)
                        {
                            MissionClear = true;
                            GamePaused = true;
                        }
                    }
                }

                AnimTimer += gameTime.ElapsedGameTime.Milliseconds;

                // Fades the red hit flash; from its 0.8 start it takes about 16 calls to reach
                // zero.
                if (BodyDamage > 0)
                    BodyDamage -= 0.05f;

                // resets animation to one not belonging to this boss
                if (Mode == 0)
                {
                    // Five frames of 120 ms each.
                    if (AnimTimer >= 600)
                    {
                        AnimTimer = 0;
                    }
                }
                else
                {
                    // Four frames of 120 ms each.
                    if (AnimTimer >= 480)
                    {
                        AnimTimer = 0;
                    }
                }

                // Every call while the death countdown is positive adds two explosions at random
                // points inside the body box and plays the explosion sound.
                if (BodyDeathTimer > 0) // it has died, starts death box effect and runs only once
                {
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
                    Explosion1.Play(SFXVolume, 0.0f, 0.0f);
                }

                if (!BodyDead) // if dead, cant move and cant shoot, if alive, you get red flashing and moving stuff
                {
                    // Direction 0 moves right, 1 down, 2 left and 3 up.
                    if (Direction == 0)
                        MainX += MovementSpeed;

                    if (Direction == 1)
                        MainY += MovementSpeed;

                    if (Direction == 2)
                        MainX -= MovementSpeed;

                    if (Direction == 3)
                        MainY -= MovementSpeed;

                    // Each turn test only fires for the current direction, so the boss goes
                    // clockwise around a rectangle: right until x passes 874, down until y passes
                    // 618, left until x drops below 50, then up until y drops below 50. It can
                    // overshoot each limit by up to one step.
                    if (MainX > 874 && Direction == 0)
                        Direction = 1;

                    if (MainY > 618 && Direction == 1)
                        Direction = 2;

                    if (MainX < 50 && Direction == 2)
                        Direction = 3;

                    if (MainY < 50 && Direction == 3)
                        Direction = 0;

                    // StraightShoot is true only on a call that fires a shot.
                    StraightShoot = false;
                    // AITimer runs from 0 to just over 1600, and shots only come while it is above
                    // 800, giving alternating gaps and bursts of about 800 ms.
                    if (AITimer > 800) // a tester used to see if the red shooting effect works
                    {
                        // One shot every 40 ms within a burst, about 20 per burst.
                        if (ShootTimer >= 40) // shoots major blast at bob
                        {
                            if (!BodyDead)
                            {
                                StraightShoot = true;

                                // The shot starts at MainX + 34, MainY + 34. Its angle is
                                // ShootDir1 * 0.39 radians, and 16 * 0.39 = 6.24 is close to a
                                // full turn, so about 16 shots make one loop. Because ShootDir1 is
                                // never reset, each burst carries on the spiral where the last one
                                // stopped.
                                Shoot(false, MainX + 50 - 16, MainY + 50 - 16, (float)(0 + (5 * Math.Cos(ShootDir1 * 0.39f))), (float)(0 + (5 * Math.Sin(ShootDir1 * 0.39f))), 0, 0, 1, 4000, 2, 1);

                                ShootDir1++;
                            }

                            ShootTimer = 0;
                        }


                        // The reset sits inside the burst block, so it only happens after AITimer
                        // has passed 800.
                        if (AITimer > 1600)
                            AITimer = 0;

                    }
                }
            }


            //This runs Collision detection and deletes health if hit
            public bool RunCollision(float BobX, float BobY)
            {
                // Reports a hit, which the caller reads as Bob dying, when Bob's test point is
                // inside the full body box.
                bool BobDie = false;

                // This collision checks if Bob hits the body and him dying
                if (DetectCollision(MainX, MainY, BodyWidth, BodyHeight, BobX, BobY))
                    BobDie = true;

                return BobDie;
            }

            //This goes through all the General Collision Detection
            public bool DetectCollision(float DetX, float DetY, int Width, int Height, float BobX, float BobY)
            {
                // Tests the point 16 right of and 16 below BobX/BobY, not the corner.
                BobX += 16;
                BobY += 16;

                // Strict comparisons, so a point exactly on an edge does not count as a hit.
                if (BobX > DetX && BobX < DetX + Width && BobY > DetY && BobY < DetY + Height)
                    return true;


                return false;
            }

            //Checks bullets and adds damage to what is supposed to be damaged
            public void DamageandDeath(GameTime gameTime)
            {
                // Shots are checked before the death test, so a shot in this same call can trigger
                // death.
                ShotCheck(MainX, MainY, BodyWidth, BodyHeight, 0); // for body

                if (Life <= 0) // death occurs
                {
                    // The 5000 ms countdown is set only on the first call with Life at or below
                    // zero, because BodyDead is set just after. Later calls only count it down,
                    // past zero into negative values.
                    if (!BodyDead)
                        BodyDeathTimer = 5000;

                    BodyDeathTimer -= gameTime.ElapsedGameTime.Milliseconds; // kills the death effect
                    BodyDead = true;
                    Flash = false;
                }
            }

            /// <summary>
            /// Scans the whole shot pool. A friendly, active shot counts as a hit when its point (X
            /// + 16, Y + 16) is inside the box shrunk by 10 on every side: for the 170 by 100 body
            /// that is a 150 by 80 inner box.
            /// </summary>
            public void ShotCheck(float DetX, float DetY, int Width, int Height, int Part)
            {
                for (int i = 0; i < NumOfMaxShots; i++)
                {
                    // Only Part 0, the body, is handled.
                    if (Shots[i].Friendly && Shots[i].Active && Shots[i].X + 16 > DetX + 10 && Shots[i].X + 16 < DetX + Width - 10 && Shots[i].Y + 16 > DetY + 10 && Shots[i].Y + 16 < DetY + Height - 10)  // checks for bullets hitting
                    {
                        //Body
                        if (Part == 0)
                        {
                            // After death a shot is still deactivated at the end of the loop, but
                            // it deals no damage and adds nothing to GoodShots.
                            if (!BodyDead)
                            {
                                // Starts the red flash at 0.8 opacity; RunAI fades it.
                                BodyDamage = 0.8f;
                                SavedData.GoodShots++;
                                Shots[i].Active = false;

                                Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);
                                Life -= Shots[i].Power;
                                EnemyHurt.Play(SFXVolume, 0.0f, 0.0f);
                                // The damage number appears at a fixed offset from the body's
                                // corner, not where the shot hit.
                                PlaceDamageText((int)MainX + 16, (int)MainY + 16, Shots[i].Power);
                            }
                        }

                        // Any shot that reaches this line is removed whether or not it did damage.
                        Shots[i].Active = false;
                    }
                }
            }

            // Displays the boss to screen with the damage and death thingy
            public void Draw(SpriteBatch spriteBatch)
            {
                Color SpriteColor = Color.White;
                Color DamageSprite = Color.White;
                Color DeathSprite = Color.White;

                
                // the death thing added to the boss
                if (BodyDead)
                {
                    // Tinting with black draws the body as a black silhouette with alpha
                    // BodyDeathTimer / 1000. It stays solid until the last second of the
                    // countdown, then fades: at 500 ms left it is half opaque. At zero or below it
                    // is fully transparent.
                    if (BodyDeathTimer <= 0)
                        DeathSprite = Color.Black * 0;
                    else
                        DeathSprite = Color.Black * ((float)BodyDeathTimer / 1000);
                }

                // normal display
                spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), DeathSprite); 

                // shows damage flash
                if (BodyDamage > 0 && Mode == 0)
                    spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), Color.Red * BodyDamage);
            }
        }



        /// <summary>
        /// Boss that drifts in random directions inside a band on the right side and fires
        /// five-shot volleys in timed bursts.
        /// </summary>
        public class SpirishiClass
        {
            System.Random randNum = new System.Random();

            // These are random public fields i uses in the ai and shooting and such
            public int Life = 500;
            public int AnimTimer = 0;
            public byte Direction = 0;
            public float MainX = 0;
            public float MainY = 0;
            public int BodyWidth = 170;
            public int BodyHeight = 102;
            public int BodyColWidth = 170;
            public int BodyColHeight = 102;
            public int AITimer = 0;
            public int AITimer2 = 0;
            public int ShootTimer = 0;
            public bool ShootMode = false;
            public int ShootCount = 0;
            public bool PlantEnemy = false;
            public int AIStep = 0;
            public float MovementSpeed = 4;
            private float BodyDamage = 0;
            public bool BodyDead = false;
            private int BodyDeathTimer = 0;
            private int ClearTimer = 2500;

            //Art and animation
            public Texture2D[] Art = new Texture2D[8];

            // this is here hopefully to act like the reset method for slimes
            public void ResetTheSpirishi()
            {
                // Places the 170 by 102 body against the right edge, centred on y 384: 384 - 51 =
                // 333.
                Life = 32000;
                MainX = ScreenWidth - BodyWidth;
                MainY = 384 - BodyHeight / 2;
                AITimer = 0;
                AIStep = 0;
                BodyDead = false;
                BodyDamage = 0;
                ClearTimer = 2500;

                MaxBossLife = Life;
            }

            // AI Part
            public void RunAI(GameTime gameTime)
            {
                AITimer += gameTime.ElapsedGameTime.Milliseconds;
                AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                ShootTimer += gameTime.ElapsedGameTime.Milliseconds;

                BossLife = Life;
                if (BossLife < 0) // helps the boss life arent negative
                    BossLife = 0;

                if (BodyDead)
                {
                    if (BodyDeathTimer <= 0) // kills before death box effect ends
                    {
                        ClearTimer -= gameTime.ElapsedGameTime.Milliseconds;
                        if (ClearTimer <= 0)
                        {
                            MissionClear = true;
                            GamePaused = true;
                        }
                    }
                }

                AnimTimer += gameTime.ElapsedGameTime.Milliseconds;

                if (BodyDamage > 0)
                    BodyDamage -= 0.05f;

                // resets animation to one not belonging to this boss
                    if (AnimTimer >= 120 * 8)
                    {
                        AnimTimer = 0;
                    }

                // Each call while the death countdown is positive adds two random explosions
                // inside the body and plays the sound.
                if (BodyDeathTimer > 0) // it has died, starts death box effect and runs only once
                {
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
                    Explosion1.Play(SFXVolume, 0.0f, 0.0f);
                }

                if (!BodyDead) // if dead, cant move and cant shoot, if alive, you get red flashing and moving stuff
                {
                    // Every 1100 ms a new direction from 0 to 7 is picked; Random.Next's upper
                    // bound of 8 is exclusive.
                    if (AITimer >= 1500 - 400)
                    {
                        AITimer = 0;

                        Direction = (byte)randNum.Next(0, 8);
                    }

                    // 0 is left, 1 up, 2 right, 3 down, and 4 to 7 are the diagonals up-left,
                    // up-right, down-left and down-right. Diagonals move the full speed on both
                    // axes.
                    if (Direction == 0)
                        MainX -= MovementSpeed;

                    if (Direction == 1)
                        MainY -= MovementSpeed;

                    if (Direction == 2)
                        MainX += MovementSpeed;

                    if (Direction == 3)
                        MainY += MovementSpeed;

                    if (Direction == 4)
                    {
                        MainX -= MovementSpeed;
                        MainY -= MovementSpeed;
                    }

                    if (Direction == 5)
                    {
                        MainX += MovementSpeed;
                        MainY -= MovementSpeed;
                    }

                    if (Direction == 6)
                    {
                        MainX -= MovementSpeed;
                        MainY += MovementSpeed;
                    }

                    if (Direction == 7)
                    {
                        MainX += MovementSpeed;
                        MainY += MovementSpeed;
                    }

                    // Clamps hold the corner to x 624 to 824 and y 0 to 678.
                    if (MainX < 624)
                        MainX = 624;

                    if (MainX > 824)
                        MainX = 824;

                    if (MainY < 0)
                        MainY = 0;

                    if (MainY > 678)
                        MainY = 678;

                    // PlantEnemy is true for a single call every 30000 ms and false otherwise.
                    PlantEnemy = false;
                    if (AITimer2 >= 30000)
                    {
                        AITimer2 = 0;
                        PlantEnemy = true;
                    }

                    // Cycle: wait 3000 ms, then fire a volley every 50 ms. ShootCount is raised
                    // before the test, so counts 1 to 20 fire, and the call that makes it 21 still
                    // fires before leaving the mode. That is 21 volleys of five shots, about 1.05
                    // s, and then the 3000 ms wait starts again.
                    if (!ShootMode)
                    {
                        if (ShootTimer >= 3000) // shoots stuff normal
                        {
                            ShootTimer = 0;
                            ShootMode = true;
                        }
                    }
                    else
                    {
                        if (ShootTimer >= 50) // shoots major blast at bob
                        {
                            ShootTimer = 0;
                            ShootCount++;
                            if (ShootCount > 20)
                            {
                                ShootCount = 0;
                                ShootMode = false;
                            }

                            // All five shots start 16 short of the body centre (MainX + 69, MainY
                            // + 35) with the same fourth and fifth arguments (-6, 0). They differ
                            // only in the next two arguments, (0.2, ±0.4), (0, 0) and (0.3, ±0.8),
                            // which come in mirrored pairs.
                            Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, -6, 0, 0.2f, -0.4f, 1, 6000, 2, 1);
                            Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, -6, 0, 0.2f, 0.4f, 1, 6000, 2, 1);
                            Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, -6, 0, 0, 0, 1, 6000, 2, 1);
                            Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, -6, 0, 0.3f, -0.8f, 1, 6000, 2, 1);
                            Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, -6, 0, 0.3f, 0.8f, 1, 6000, 2, 1);
                        }
                    }
                }
            }


            //This runs Collision detection and deletes health if hit
            public bool RunCollision(float BobX, float BobY)
            {
                bool BobDie = false;

                // This collision checks if Bob hits the body and him dying
                if (DetectCollision(MainX, MainY, BodyWidth, BodyHeight, BobX, BobY))
                    BobDie = true;

                // True when Bob's test point is inside the full body box.
                return BobDie;
            }

            //This goes through all the General Collision Detection
            public bool DetectCollision(float DetX, float DetY, int Width, int Height, float BobX, float BobY)
            {
                // Tests the point 16 right of and 16 below BobX/BobY; edges are excluded by the
                // strict comparisons.
                BobX += 16;
                BobY += 16;

                if (BobX > DetX && BobX < DetX + Width && BobY > DetY && BobY < DetY + Height)
                    return true;


                return false;
            }

            //Checks bullets and adds damage to what is supposed to be damaged
            public void DamageandDeath(GameTime gameTime)
            {
                // Shots are checked first, so a killing shot starts the death countdown in the
                // same call.
                ShotCheck(MainX, MainY, BodyWidth, BodyHeight, 0); // for body


                if (Life <= 0) // death occurs
                {
                    // The 5000 ms countdown is set only when death first happens; after that it
                    // only counts down.
                    if (!BodyDead)
                        BodyDeathTimer = 5000;

                    BodyDeathTimer -= gameTime.ElapsedGameTime.Milliseconds; // kills the death effect
                    BodyDead = true;
                }
            }

            public void ShotCheck(float DetX, float DetY, int Width, int Height, int Part)
            {
                for (int i = 0; i < NumOfMaxShots; i++)
                {
                    // Unlike the Slime, the full body box is used with no 10-pixel inset.
                    if (Shots[i].Friendly && Shots[i].Active && Shots[i].X + 16 > DetX && Shots[i].X + 16 < DetX + Width && Shots[i].Y + 16 > DetY && Shots[i].Y + 16 < DetY + Height)  // checks for bullets hitting
                    {
                        //Body
                        if (Part == 0 && !BodyDead)
                        {
                            // A hit lights the red flash, counts a good shot, deals the shot's
                            // Power and shows the number near the body's corner.
                            BodyDamage = 0.8f;
                            SavedData.GoodShots++;
                            Shots[i].Active = false;

                            Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);
                            Life -= Shots[i].Power;
                            EnemyHurt.Play(SFXVolume, 0.0f, 0.0f);
                            PlaceDamageText((int)MainX + 16, (int)MainY + 16, Shots[i].Power);
                        }

                        // Shots inside the box are removed even after death, without dealing
                        // damage.
                        Shots[i].Active = false;
                    }
                }
            }

            // Displays the boss to screen with the damage and death thingy
            public void Draw(SpriteBatch spriteBatch)
            {
                Color SpriteColor = Color.White;
                Color DamageSprite = Color.White;
                Color DeathSprite = Color.White;




                // the death thing added to the boss
                if (BodyDead)
                {
                    // A black silhouette whose alpha is BodyDeathTimer / 1000, solid until the
                    // last second and then fading to nothing.
                    if (BodyDeathTimer <= 0)
                        DeathSprite = Color.Black * 0;
                    else
                        DeathSprite = Color.Black * ((float)BodyDeathTimer / 1000);
                }

                // normal display
                spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), DeathSprite);

                // shows damage flash
                if (BodyDamage > 0)
                    spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), Color.Red * BodyDamage);


            }
        }

        /// <summary>
        /// Boss that alternates between drifting and spinning out a spiral of shots, shielded for
        /// most of a repeating cycle, and that adds a rising wall of shots once its life is low.
        /// </summary>
        public class SphereClass
        {
            /// <summary>
            /// Picks movement angles and death explosion points.
            /// </summary>
            System.Random randNum = new System.Random();

            // These are random public fields i uses in the ai and shooting and such
            public int Life = 500;
            public int AnimTimer = 0;
            public byte Direction = 0;
            public float MainX = 0;
            public float MainY = 0;
            public int BodyWidth = 298;
            public int BodyHeight = 298;
            public int BodyColWidth = 298;
            public int BodyColHeight = 298;
            public int AITimer = 0;
            public int AITimer2 = 0;
            public int ShootTimer = 0;
            public bool ShootMode = false;
            public int ShootCount = 0;
            public bool PlantEnemy = false;
            public int AIStep = 0;
            public float MovementSpeed = 6;
            private float BodyDamage = 0;
            public bool BodyDead = false;
            private int BodyDeathTimer = 0;
            private int ClearTimer = 2500;
            /// <summary>
            /// Per-call movement step, chosen as one random angle at speed MovementSpeed.
            /// </summary>
            private float XVector = 0;
            private float YVector = 0;
            /// <summary>
            /// Keeps increasing across firing phases so the spiral carries on where it stopped;
            /// ResetTheSphere sets it to 0.
            /// </summary>
            private int ShootDirection = 0;
            /// <summary>
            /// Counts at half speed from 0 to just over 3000; values above 2200 mean the shield is
            /// down.
            /// </summary>
            private int ShieldTimer = 0;
            private int FlashAttackTime = 0;
            public bool FlashAttack = false;

            //Art and animation
            public Texture2D[] Art = new Texture2D[7];

            // this is here hopefully to act like the reset method for slimes
            public void ResetTheSphere()
            {
                // Places the 298-square body against the right edge and centres it on y 384: 384 -
                // 149 = 235.
                Life = 70000;
                MainX = ScreenWidth - BodyWidth;
                MainY = 384 - BodyHeight / 2;
                AITimer = 0;
                AIStep = 0;
                BodyDead = false;
                BodyDamage = 0;
                ClearTimer = 2500;

                MaxBossLife = Life;
                FlashAttackTime = 0;
                ShootDirection = 0;

                // angle is 0 to 99, and times 0.06 that is 0 to 5.94 radians, nearly a full turn.
                // For example, 25 gives 1.5 radians, a step of about (0.42, 5.98), mostly
                // downward.
                int angle = randNum.Next(0, 100);
                XVector = (float)(0 + MovementSpeed * Math.Cos(angle * 0.06f));
                YVector = (float)(0 + MovementSpeed * Math.Sin(angle * 0.06f));
            }

            // AI Part
            public void RunAI(GameTime gameTime)
            {
                // Cleared each call so it is only true on the call that fires the flash attack.
                FlashAttack = false;
                // Integer division drops the remainder and makes this timer run at a third of the
                // speed: a 16 ms frame adds 5. The phases below (move under 700, shoot over 700,
                // new vector at 1100) therefore last about three times as long in real time.
                AITimer += gameTime.ElapsedGameTime.Milliseconds / 3;
                AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                ShootTimer += gameTime.ElapsedGameTime.Milliseconds;

                BossLife = Life;
                if (BossLife < 0) // helps the boss life arent negative
                    BossLife = 0;

                // A 16 ms frame adds 8, so the cycle to 3000 takes about 6 s of real time. The
                // shield is down only for the part above 2200, about 1.6 s of each cycle.
                ShieldTimer += gameTime.ElapsedGameTime.Milliseconds / 2;
                if (ShieldTimer > 3000)
                    ShieldTimer = 0;

                // Below 30000 Life a sweep of shots is sent every 4 s. It starts at Y 800 and
                // moves up at a random speed of 3 to 6, with 32 shots spaced 32 apart in X.
                // FlashAttack is true only on that frame.
                if (Life < 30000) // flash attack that can be escaped easily
                {
                    // This timer only counts while life is below 30000, and it keeps its value
                    // until a wave fires.
                    FlashAttackTime += gameTime.ElapsedGameTime.Milliseconds;
                    if (FlashAttackTime > 4000 && !BodyDead)
                    {
                        // The shots start at x 0, 32 and so on up to 992, all at y 800.
                        for (int i = 0; i < 32; i++)
                            Shoot(false, i * 32, 800, 0, -randNum.Next(3, 7), 0, 0, 2, 4000, 3, 4);

                        FlashAttack = true;
                        FlashAttackTime = 0;
                    }
                }

                // ClearTimer starts its 2500 ms only after the 5000 ms death countdown has run
                // out.
                if (BodyDead)
                {
                    if (BodyDeathTimer <= 0) // kills before death box effect ends
                    {
                        ClearTimer -= gameTime.ElapsedGameTime.Milliseconds;
                        if (ClearTimer <= 0)
                        {
                            MissionClear = true;
                            GamePaused = true;
                        }
                    }
                }

                AnimTimer += gameTime.ElapsedGameTime.Milliseconds;

                if (BodyDamage > 0)
                    BodyDamage -= 0.05f;

                // resets animation to one not belonging to this boss
                    if (AnimTimer >= 120 * 6)
                    {
                        AnimTimer = 0;
                    }

                // Each call while the death countdown is positive adds two explosions inside the
                // body and plays the sound.
                if (BodyDeathTimer > 0) // it has died, starts death box effect and runs only once
                {
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
                    Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
                    Explosion1.Play(SFXVolume, 0.0f, 0.0f);
                }

                if (!BodyDead) // if dead, cant move and cant shoot, if alive, you get red flashing and moving stuff
                {
                    // Every 1100 units of AITimer a new random direction is picked and the timer
                    // restarts, which also starts a new move phase.
                    if (AITimer >= 1500 - 400)
                    {
                        AITimer = 0;
                        int angle = randNum.Next(0, 100);
                        XVector = (float)(0 + MovementSpeed * Math.Cos(angle * 0.06f));
                        YVector = (float)(0 + MovementSpeed * Math.Sin(angle * 0.06f));
                        AITimer = 0;
                    }

                    // Moves only in the first 700 units of the cycle; at exactly 700 it neither
                    // moves nor shoots.
                    if (AITimer < 700)
                    {
                        MainX += XVector;
                        MainY += YVector;
                    }

                    // The clamps keep the 298-square body in x 0 to 726 and y 0 to 470, so its far
                    // edges stop at 1024 and 768.
                    if (MainX < 0)
                        MainX = 0;

                    if (MainX > 726)
                        MainX = 726;

                    if (MainY < 0)
                        MainY = 0;

                    if (MainY > 470)
                        MainY = 470;

                    PlantEnemy = false;
                    // PlantEnemy is true for one call every 11000 ms, but only while life is above
                    // 30000. Below that AITimer2 keeps growing without being reset.
                    if (AITimer2 >= 9000 + 2000 && Life > 30000)
                    {
                        AITimer2 = 0;
                        PlantEnemy = true;
                    }


                    // The firing phase runs while the boss stands still, from AITimer 701 until
                    // the 1100 reset.
                    if (AITimer > 700) // keeps shooting once you stop
                    {
                        // ShootTimer was already raised at the top of the method, so here it gains
                        // twice the frame time, and any frame longer than about 3 ms passes the
                        // check below.
                        ShootTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (ShootTimer > 7)
                        {
                            // Shots leave from MainX + 149, MainY + 149, the body centre, and each
                            // one turns 0.39 radians from the last. About 16 make a full circle.
                            Shoot(false, MainX + 149, MainY + 149, (float)(0 + 6 * Math.Cos(ShootDirection * 0.39f)), (float)(0 + 6 * Math.Sin(ShootDirection * 0.39f)), 0, 0, 1, 4000, 2, 1);

                            ShootDirection++;

                            ShootTimer = 0;
                        }
                    }
                }
            }


            //This runs Collision detection and deletes health if hit
            public bool RunCollision(float BobX, float BobY)
            {
                // True when Bob's test point is inside the full 298-square body box.
                bool BobDie = false;

                // This collision checks if Bob hits the body and him dying
                if (DetectCollision(MainX, MainY, BodyWidth, BodyHeight, BobX, BobY))
                    BobDie = true;

                return BobDie;
            }

            //This goes through all the General Collision Detection
            public bool DetectCollision(float DetX, float DetY, int Width, int Height, float BobX, float BobY)
            {
                // Tests the point 16 right of and 16 below BobX/BobY; points on an edge do not
                // count.
                BobX += 16;
                BobY += 16;

                if (BobX > DetX && BobX < DetX + Width && BobY > DetY && BobY < DetY + Height)
                    return true;


                return false;
            }

            //Checks bullets and adds damage to what is supposed to be damaged
            public void DamageandDeath(GameTime gameTime)
            {
                // Shots are checked before the death test, so a killing shot starts the countdown
                // in the same call.
                ShotCheck(MainX, MainY, BodyWidth, BodyHeight, 0); // for body


                if (Life <= 0) // death occurs
                {
                    // The 5000 ms countdown is set only on the first call after life reaches zero.
                    if (!BodyDead)
                        BodyDeathTimer = 5000;

                    BodyDeathTimer -= gameTime.ElapsedGameTime.Milliseconds; // kills the death effect
                    BodyDead = true;
                }
            }

            public void ShotCheck(float DetX, float DetY, int Width, int Height, int Part)
            {
                for (int i = 0; i < NumOfMaxShots; i++)
                {
                    // Uses the full body box with no inset.
                    if (Shots[i].Friendly && Shots[i].Active && Shots[i].X + 16 > DetX && Shots[i].X + 16 < DetX + Width && Shots[i].Y + 16 > DetY && Shots[i].Y + 16 < DetY + Height)  // checks for bullets hitting
                    {
                        //Body
                        if (Part == 0 && !BodyDead)
                        {
                            // Damage lands only while ShieldTimer is above 2200, the same range in
                            // which Draw hides the shield. At exactly 2200 the shield is not
                            // drawn, yet the shot is still refused.
                            if (ShieldTimer > 2900 - 700) // will accept a hit
                            {
                                BodyDamage = 0.8f;
                                SavedData.GoodShots++;
                                Shots[i].Active = false;

                                Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);
                                Life -= Shots[i].Power;
                                EnemyHurt.Play(SFXVolume, 0.0f, 0.0f);
                                PlaceDamageText((int)MainX + 16, (int)MainY + 16, Shots[i].Power);
                            }
                            else // goes away and you know wont take damage from this thing
                            {
                                // A blocked shot plays a different sound and counts no good shot,
                                // but it is still removed below.
                                Dink.Play(SFXVolume, 0.0f, 0.0f);
                            }
                        }

                        // Removes every friendly shot inside the box, whether it did damage, was
                        // blocked or arrived after death.
                        Shots[i].Active = false;
                    }
                }
            }

            // Displays the boss to screen with the damage and death thingy
            public void Draw(SpriteBatch spriteBatch)
            {
                Color SpriteColor = Color.White;
                Color DamageSprite = Color.White;
                Color DeathSprite = Color.White;




                // the death thing added to the boss
                if (BodyDead)
                {
                    // A black silhouette whose alpha is BodyDeathTimer / 1000, fading only during
                    // the last second of the countdown.
                    if (BodyDeathTimer <= 0)
                        DeathSprite = Color.Black * 0;
                    else
                        DeathSprite = Color.Black * ((float)BodyDeathTimer / 1000);
                }

                // normal display
                spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), DeathSprite);

                // shows damage flash
                if (BodyDamage > 0)
                    spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), Color.Red * BodyDamage);

                // the ward shield
                if (!BodyDead)
                    if (ShieldTimer < 2900 - 700)
                        spriteBatch.Draw(Art[6], new Vector2(MainX - 10, MainY - 10), Color.White * 0.8f);
            }
        }

        public partial class DemonClass
        {
            // this is here hopefully to act like the reset method for slimes
            public void ResetTheDemon()
            {
                // The Demon starts with far more life than the other bosses, 200000, and
                // MaxBossLife takes the same value.
                Life = 200000;
                // Centres the body on x 512 at the top edge.
                MainX = 512 - BodyWidth / 2;
                MainY = 0;
                AITimer = 0;
                AITimer2 = 0;
                AIStep = 0;
                BodyDead = false;
                BodyDamage = 0;
                ClearTimer = 2500;

                MaxBossLife = Life;
                FlashAttackTime = 0;
                ShootDirection = 0;
                Alpha = 0;
                // The two hands start at fixed points, (100, 618) and (824, 618).
                Hand1Pos = new Vector2(100, 618);
                Hand2Pos = new Vector2(824, 618);
                AlphaTimer = 0;

                // Same random heading as the Sphere: an integer from 0 to 99 times 0.06 radians,
                // scaled by MovementSpeed into XVector and YVector.
                int angle = randNum.Next(0, 100);
                XVector = (float)(0 + MovementSpeed * Math.Cos(angle * 0.06f));
                YVector = (float)(0 + MovementSpeed * Math.Sin(angle * 0.06f));
            }
        }
    }
}
