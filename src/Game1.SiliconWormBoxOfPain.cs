/*
 * Runs three bosses. The first has a body and two hands: it cycles through movement and shooting
 * phases, takes shots on each part separately, and fades each part out when it dies. The second is
 * a box that wanders inside a clamped area and fires eight-way bursts. The third part is a reset
 * routine for a boss class whose other members are declared elsewhere. For the first two, RunAI
 * advances the timers, moves the boss and copies Life into Game1.BossLife. DamageandDeath scans
 * Game1.Shots and starts the death timers that RunAI and Draw then read. RunCollision and Draw
 * work from the same position fields.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Super_Mega_Bob
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        public partial class SiliconWormClass
        {
            /// <summary>
            /// One random source per boss instance, shared by the hand placement rolls and the
            /// death-explosion jitter.
            /// </summary>
            System.Random randNum = new System.Random();

            /// <summary>
            /// The body's own pool. ShotCheck lowers it only after both hand pools have run out.
            /// </summary>
            public int Life = 500;
            public int Hand1Life = 250;
            public int Hand2Life = 250;
            public float MainX = 0f;
            public float MainY = 0f;
            public float Hand1X = 0f;
            public float Hand1Y = 0f;
            public float Hand2X = 0f;
            public float Hand2Y = 0f;
            /// <summary>
            /// HandWidth and HandHeight size each hand's hit rectangle, explosion spread and shot
            /// origin. The segment loops in RunCollision and Draw also use these sizes.
            /// </summary>
            public int HandWidth = 100;
            public int HandHeight = 100;
            public int BodyWidth = 200;
            public int BodyHeight = 300;
            /// <summary>
            /// BodyColWidth and BodyColHeight are not read anywhere in this class. Body hit tests
            /// use BodyWidth and BodyHeight with fixed insets instead.
            /// </summary>
            public int BodyColWidth = 180;
            public int BodyColHeight = 212;
            /// <summary>
            /// Phase clock. It accumulates while AIStep is 0 or 1 and is cleared each time the
            /// phase changes.
            /// </summary>
            public int AITimer = 0;
            public int AIStep = 0;
            public bool MovementDirection = true;
            /// <summary>
            /// Pixels moved per RunAI call, not per millisecond, so patrol speed follows the update
            /// rate.
            /// </summary>
            public float MovementSpeed = 4f;
            public int ShootTimer = 0;
            public int ShootTimer2 = 0;
            public int Hand1YDest = 0;
            public int Hand2YDest = 0;
            /// <summary>
            /// Wraps at 300 ms, so HandAnimationTimer / 50 is always 0 to 5 and picks one of six
            /// frames from a block in Art.
            /// </summary>
            public int HandAnimationTimer = 0;
            /// <summary>
            /// Sideways wobble offsets for the arm segments. They move in opposite directions and
            /// swing between -8 and 8.
            /// </summary>
            public int HorizAnim1 = 0;
            public int HorizAnim2 = 0;
            public bool HorizAnimDirection = false;
            public int HorizAnimTimer = 0;
            /// <summary>
            /// Alternates the two hands' volleys between straight and diagonal eight-shot patterns
            /// in phase 1.
            /// </summary>
            bool ShootDirection = false;
            /// <summary>
            /// Red flash strength. ShotCheck sets it to 0.8 and RunAI lowers it by 0.05 per call,
            /// so a hit flashes for about 16 updates.
            /// </summary>
            private float BodyDamage = 0f;
            private float Hand1Damage = 0f;
            private float Hand2Damage = 0f;
            /// <summary>
            /// Once set, these flags stay true. They pick the body hit rectangles and stop further
            /// damage to that part.
            /// </summary>
            private bool Hand1Dead = false;
            private bool Hand2Dead = false;
            public bool BodyDead = false;
            /// <summary>
            /// Death timers in milliseconds, counted down only by DamageandDeath. Above zero they
            /// drive explosions; Draw uses them for the fade.
            /// </summary>
            private int Hand1DeathTimer = 0;
            private int Hand2DeathTimer = 0;
            private int BodyDeathTimer = 0;
            /// <summary>
            /// Extra delay after the body's death timer runs out before the mission is marked
            /// clear.
            /// </summary>
            private int ClearTimer = 2500;
            /// <summary>
            /// Index blocks used by Draw: 2 and 3 are arm segments, 4–9 hand frames, 10–15 body
            /// frames while a hand lives, and 16–21 the exposed body frames.
            /// </summary>
            public Texture2D[] Art = new Texture2D[22];

            /// <summary>
            /// Per-update brain. It advances every timer by the frame's elapsed milliseconds,
            /// handles fading and explosions, then runs one of three phases picked by AIStep. Phase
            /// 0 shows the body and hides the hands, phase 1 sinks the body and raises the hands,
            /// and phase 2 is the final body-only attack.
            /// </summary>
            public void RunAI(GameTime gameTime)
            {
                // Milliseconds is the millisecond part of the elapsed TimeSpan, so a frame longer
                // than a second adds only its remainder.
                AITimer += gameTime.ElapsedGameTime.Milliseconds;
                ShootTimer += gameTime.ElapsedGameTime.Milliseconds;
                ShootTimer2 += gameTime.ElapsedGameTime.Milliseconds;
                HandAnimationTimer += gameTime.ElapsedGameTime.Milliseconds;
                HorizAnimTimer += gameTime.ElapsedGameTime.Milliseconds;

                // The shared value is clamped at zero while Life itself may go negative. For
                // example, Life 20 hit by Power 50 leaves Life at -30 but BossLife at 0.
                Game1.BossLife = Life;
                if (Game1.BossLife < 0)
                    Game1.BossLife = 0;

                // BodyDeathTimer is counted down in DamageandDeath, so the clear countdown starts
                // only after that method has run the body's 5000 ms death out. The mission clear
                // then follows 2500 ms later.
                if (BodyDead && BodyDeathTimer <= 0)
                {
                    ClearTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    if (ClearTimer <= 0)
                    {
                        Game1.MissionClear = true;
                        Game1.GamePaused = true;
                    }
                }

                // Fades the red hit flash a fixed step per call. The values may stop slightly
                // below zero, which Draw treats as no flash.
                if (Hand1Damage > 0d)
                    Hand1Damage -= 0.05f;
                if (Hand2Damage > 0d)
                    Hand2Damage -= 0.05f;
                if (BodyDamage > 0d)
                    BodyDamage -= 0.05f;

                // Runs about every 50 ms. Trace: HorizAnim1 goes 0, 2, 4, 6, 8, flips at 8, then
                // falls to -8 while HorizAnim2 climbs to 8 and flips again.
                if (HorizAnimTimer > 50)
                {
                    HorizAnimTimer = 0;
                    if (!HorizAnimDirection)
                    {
                        HorizAnim1 += 2;
                        HorizAnim2 -= 2;
                        if (HorizAnim1 > 6)
                            HorizAnimDirection = true;
                    }
                    else
                    {
                        HorizAnim1 -= 2;
                        HorizAnim2 += 2;
                        if (HorizAnim2 > 6)
                            HorizAnimDirection = false;
                    }
                    // Dying parts drop two explosions per tick, so explosions come every ~50 ms
                    // rather than every frame. The hand spread covers 600 pixels below the hand to
                    // reach the arm segments.
                    if (Hand1DeathTimer > 0)
                    {
                        Game1.Explode(1, Hand1X + randNum.Next(0, HandWidth), (Hand1Y + randNum.Next(0, 600)));
                        Game1.Explode(1, Hand1X + randNum.Next(0, HandWidth), (Hand1Y + randNum.Next(0, 600)));
                        Game1.Explosion1.Play(Game1.SFXVolume, 0.0f, 0.0f);
                    }
                    if (Hand2DeathTimer > 0)
                    {
                        Game1.Explode(1, Hand2X + randNum.Next(0, HandWidth), (Hand2Y + randNum.Next(0, 600)));
                        Game1.Explode(1, Hand2X + randNum.Next(0, HandWidth), (Hand2Y + randNum.Next(0, 600)));
                        Game1.Explosion1.Play(Game1.SFXVolume, 0.0f, 0.0f);
                    }
                    if (BodyDeathTimer > 0)
                    {
                        Game1.Explode(1, MainX + randNum.Next(0, BodyWidth), (MainY + randNum.Next(0, BodyHeight)));
                        Game1.Explode(1, MainX + randNum.Next(0, BodyWidth), (MainY + randNum.Next(0, BodyHeight)));
                        Game1.Explosion1.Play(Game1.SFXVolume, 0.0f, 0.0f);
                    }
                }

                // The reset follows the increment in the same call, so Draw never sees a value of
                // 300 or more and the frame offset stays within 0–5.
                if (HandAnimationTimer >= 300)
                    HandAnimationTimer = 0;

                // Checked every call and applied before the phase switch, so losing both hands
                // forces the final phase and ends the 0/1 cycle for good.
                if (Hand1Dead && Hand2Dead)
                    AIStep = 2;

                // Phase 0: the body rises to rest on the bottom edge, the hands move down toward y
                // 1000, and the body patrols and fires.
                if (AIStep == 0)
                {
                    // Moves 10 pixels per call and snaps to the target once it passes it. With
                    // BodyHeight 300 the rest position is ScreenHeight - 300.
                    if (MainY > (ScreenHeight - BodyHeight))
                        MainY -= 10;
                    else
                        MainY = ScreenHeight - BodyHeight;
                    // Dead hands are left where they are so their fade and explosions stay in
                    // place.
                    if (!Hand1Dead)
                    {
                        if (Hand1Y < 1000d)
                            Hand1Y += 10;
                        else
                            Hand1Y = 1000;
                    }
                    if (!Hand2Dead)
                    {
                        if (Hand2Y < 1000d)
                            Hand2Y += 10;
                        else
                            Hand2Y = 1000;
                    }
                    // The direction flips only after the edge is crossed, so the body can
                    // overshoot each side by up to MovementSpeed pixels.
                    if (MovementDirection)
                    {
                        MainX += MovementSpeed;
                        if (MainX > (ScreenWidth - BodyWidth))
                            MovementDirection = false;
                    }
                    else
                    {
                        MainX -= MovementSpeed;
                        if (MainX < 0d)
                            MovementDirection = true;
                    }
                    // Fires only in the window where ShootTimer is between 1000 and 1800 ms.
                    // Inside it, one shot goes out whenever ShootTimer2 passes 30 ms, which gives
                    // roughly a 800 ms stream in each 1800 ms cycle.
                    if (ShootTimer > 1000)
                    {
                        if (ShootTimer2 > 30)
                        {
                            ShootTimer2 = 0;
                            Game1.Shoot(false, MainX + BodyWidth / 2 - 16, MainY + 152f, 0f, -8f, 0f, 0f, 2, 2300, 3, 1);
                        }
                        if (ShootTimer > 1800)
                            ShootTimer = 0;
                    }
                    // After 6000 ms of phase 0 it switches to phase 1 and rolls where the hands
                    // will rise to.
                    if (AITimer > 6000)
                    {
                        AITimer = 0;
                        AIStep = 1;
                        // Next(80, 500) excludes 500, so each hand stops at y 80 to 499.
                        Hand1YDest = randNum.Next(80, 500);
                        Hand2YDest = randNum.Next(80, 500);
                        // Hand 1 is kept left of x 512 and hand 2 at or right of it, so the hands
                        // never share a side.
                        Hand1X = randNum.Next(0, (512 - HandWidth));
                        Hand2X = randNum.Next(512, (ScreenWidth - HandWidth));
                        ShootTimer = 0;
                        ShootTimer2 = 0;
                    }
                }
                else if (AIStep == 1)
                {
                    // Phase 1: the body moves down to y 1000 while each living hand rises 10
                    // pixels per call to its rolled height.
                    if (MainY < 1000d)
                        MainY += 10;
                    else
                        MainY = 1000;
                    if (!Hand1Dead)
                    {
                        if (Hand1Y > Hand1YDest)
                            Hand1Y -= 10;
                        else
                            Hand1Y = Hand1YDest;
                    }
                    if (!Hand2Dead)
                    {

                        if (Hand2Y > Hand2YDest)
                            Hand2Y -= 10;
                        else
                            Hand2Y = Hand2YDest;
                    }
                    // A volley every 500 ms. Each living hand fires four shots from its center,
                    // which the -16 offsets mark.
                    if (ShootTimer > 500)
                    {
                        // One hand fires the straight cross while the other fires the diagonals,
                        // and the next volley swaps them. Every volley therefore covers eight
                        // directions whether one hand or both are alive.
                        if (!ShootDirection)
                        {
                            if (!Hand1Dead)
                            {
                                Game1.Shoot(false, Hand1X + HandWidth / 2 - 16, Hand1Y + HandHeight / 2 - 16, 0f, -4f, 0f, 0f, 1, 2300, 2, 1);
                                Game1.Shoot(false, Hand1X + HandWidth / 2 - 16, Hand1Y + HandHeight / 2 - 16, 0f, 4f, 0f, 0f, 1, 2300, 2, 1);
                                Game1.Shoot(false, Hand1X + HandWidth / 2 - 16, Hand1Y + HandHeight / 2 - 16, 4f, 0f, 0f, 0f, 1, 2300, 2, 1);
                                Game1.Shoot(false, Hand1X + HandWidth / 2 - 16, Hand1Y + HandHeight / 2 - 16, -4f, 0f, 0f, 0f, 1, 2300, 2, 1);
                            }
                            if (!Hand2Dead)
                            {
                                Game1.Shoot(false, Hand2X + HandWidth / 2 - 16, Hand2Y + HandHeight / 2 - 16, 4f, -4f, 0f, 0f, 1, 2300, 2, 1);
                                Game1.Shoot(false, Hand2X + HandWidth / 2 - 16, Hand2Y + HandHeight / 2 - 16, 4f, 4f, 0f, 0f, 1, 2300, 2, 1);
                                Game1.Shoot(false, Hand2X + HandWidth / 2 - 16, Hand2Y + HandHeight / 2 - 16, -4f, -4f, 0f, 0f, 1, 2300, 2, 1);
                                Game1.Shoot(false, Hand2X + HandWidth / 2 - 16, Hand2Y + HandHeight / 2 - 16, -4f, 4f, 0f, 0f, 1, 2300, 2, 1);
                            }
                            ShootDirection = true;
                        }
                        else
                        {
                            if (!Hand1Dead)
                            {
                                Game1.Shoot(false, Hand1X + HandWidth / 2 - 16, Hand1Y + HandHeight / 2 - 16, 4f, -4f, 0f, 0f, 1, 2300, 2, 1);
                                Game1.Shoot(false, Hand1X + HandWidth / 2 - 16, Hand1Y + HandHeight / 2 - 16, 4f, 4f, 0f, 0f, 1, 2300, 2, 1);
                                Game1.Shoot(false, Hand1X + HandWidth / 2 - 16, Hand1Y + HandHeight / 2 - 16, -4f, -4f, 0f, 0f, 1, 2300, 2, 1);
                                Game1.Shoot(false, Hand1X + HandWidth / 2 - 16, Hand1Y + HandHeight / 2 - 16, -4f, 4f, 0f, 0f, 1, 2300, 2, 1);
                            }
                            if (!Hand2Dead)
                            {
                                Game1.Shoot(false, Hand2X + HandWidth / 2 - 16, Hand2Y + HandHeight / 2 - 16, 0f, -4f, 0f, 0f, 1, 2300, 2, 1);
                                Game1.Shoot(false, Hand2X + HandWidth / 2 - 16, Hand2Y + HandHeight / 2 - 16, 0f, 4f, 0f, 0f, 1, 2300, 2, 1);
                                Game1.Shoot(false, Hand2X + HandWidth / 2 - 16, Hand2Y + HandHeight / 2 - 16, 4f, 0f, 0f, 0f, 1, 2300, 2, 1);
                                Game1.Shoot(false, Hand2X + HandWidth / 2 - 16, Hand2Y + HandHeight / 2 - 16, -4f, 0f, 0f, 0f, 1, 2300, 2, 1);
                            }
                            ShootDirection = false;
                        }
                        ShootTimer = 0;
                    }
                    // Phase 1 lasts 3500 ms on AITimer, then returns to phase 0 with both shot
                    // timers cleared.
                    if (AITimer <= 3500)
                        return;
                    AITimer = 0;
                    AIStep = 0;
                    ShootTimer = 0;
                    ShootTimer2 = 0;
                }
                else
                {
                    // Only phase 2 reaches this point. Once the body is dead it stops moving and
                    // shooting, but the timers and explosions above keep running.
                    if (AIStep != 2 || BodyDead)
                        return;
                    if (MainY > (ScreenHeight - BodyHeight))
                        MainY -= 10;
                    else
                        MainY = ScreenHeight - BodyHeight;
                    // The patrol is 50 pixels wider on each side than in phase 0, so the body can
                    // partly leave the screen.
                    if (MovementDirection)
                    {
                        MainX += MovementSpeed;
                        if (MainX > (ScreenWidth - BodyWidth + 50))
                            MovementDirection = false;
                    }
                    else
                    {
                        MainX -= MovementSpeed;
                        if (MainX < -50d)
                            MovementDirection = true;
                    }
                    // Same window scheme as phase 0 but starting at 700 ms. Every 120 ms it fires
                    // a spread of one center shot and two side shots placed 53 pixels either way.
                    if (ShootTimer > 700)
                    {
                        if (ShootTimer2 > 120)
                        {
                            ShootTimer2 = 0;
                            Game1.Shoot(false, MainX + BodyWidth / 2 - 16, MainY + 152f, 0f, -8f, 0f, 0f, 2, 2300, 3, 1);
                            Game1.Shoot(false, MainX + 53 + BodyWidth / 2 - 16, MainY + 125f, 0f, -8f, 0f, 0f, 1, 2300, 2, 1);
                            Game1.Shoot(false, MainX - 53 + BodyWidth / 2 - 16, MainY + 125f, 0f, -8f, 0f, 0f, 1, 2300, 2, 1);
                        }
                        if (ShootTimer > 1800)
                            ShootTimer = 0;
                    }
                }
            }

            /// <summary>
            /// Returns true if the given position touches the body or any living hand or arm
            /// segment. Every rectangle is tested with no early exit, and the segment offsets match
            /// the positions Draw uses.
            /// </summary>
            public bool RunCollision(float BobX, float BobY)
            {
                bool Col = false;
                if (!BodyDead)
                {
                    // With both hands gone the body's hit box starts 60 pixels down instead of
                    // 152, so more of the body becomes solid.
                    if (Hand1Dead && Hand2Dead)
                    {
                        if (DetectCollision(MainX + 10, MainY + 60, BodyWidth - 20, BodyHeight, BobX, BobY)) Col = true;
                    }
                    else
                    {
                        if (DetectCollision(MainX + 10, MainY + 152, BodyWidth - 20, BodyHeight, BobX, BobY)) Col = true;
                    }
                }
                if (!Hand1Dead)
                {
                    if (DetectCollision(Hand1X + 10, Hand1Y + 10, HandWidth - 20, HandHeight - 20, BobX, BobY)) Col = true;
                    // Five segment boxes per loop at 160-pixel spacing, starting 80 pixels below
                    // the hand for one kind and 160 for the other. Each uses the opposite wobble
                    // offset, as in Draw.
                    for (int a = 4; a > -1; a--)
                    {
                        if (DetectCollision(Hand1X + HorizAnim1 + 10, Hand1Y + (a * 160) + 80 + 10, HandWidth - 20, HandHeight - 20, BobX, BobY)) Col = true;
                    }
                    for (int a = 4; a > -1; a--)
                    {
                        if (DetectCollision(Hand1X + HorizAnim2 + 10, Hand1Y + (a * 160) + 160 + 10, HandWidth - 20, HandHeight - 20, BobX, BobY)) Col = true;
                    }
                }
                if (!Hand2Dead)
                {
                    if (DetectCollision(Hand2X + 10, Hand2Y + 10, HandWidth - 20, HandHeight - 20, BobX, BobY)) Col = true;
                    for (int a = 4; a > -1; a--)
                    {
                        if (DetectCollision(Hand2X + HorizAnim2 + 10, Hand2Y + (a * 160) + 80 + 10, HandWidth - 20, HandHeight - 20, BobX, BobY)) Col = true;
                    }
                    for (int a = 4; a > -1; a--)
                    {
                        if (DetectCollision(Hand2X + HorizAnim1 + 10, Hand2Y + (a * 160) + 160 + 10, HandWidth - 20, HandHeight - 20, BobX, BobY)) Col = true;
                    }
                }
                return Col;
            }

            /// <summary>
            /// Tests a single point, the given position shifted by 16 on both axes, against an open
            /// rectangle. A point exactly on an edge does not count as a hit.
            /// </summary>
            public bool DetectCollision(float DetX, float DetY, int Width, int Height, float BobX, float BobY)
            {
                BobX += 16; BobY += 16;
                if (BobX > DetX && BobX < (DetX + Width) && BobY > DetY && BobY < (DetY + Height))
                    return true;
                return false;
            }

            /// <summary>
            /// Damage pass. It runs ShotCheck on each hand and on the body, then starts or advances
            /// the death timers. This is the only place the death timers count down, so it must
            /// keep running after death for the fade, explosions and mission clear to finish.
            /// </summary>
            public void DamageandDeath(GameTime gameTime)
            {
                ShotCheck(Hand1X, Hand1Y, HandWidth, HandHeight, 1);
                ShotCheck(Hand2X, Hand2Y, HandWidth, HandHeight, 2);
                // The body's shot box moves from 140 to 45 pixels below MainY once both hands are
                // gone, in line with the collision boxes in RunCollision.
                if (Hand1Dead && Hand2Dead)
                    ShotCheck(MainX + 10, MainY + 45, BodyWidth - 20, BodyHeight, 0);
                else
                    ShotCheck(MainX + 10, MainY + 140, BodyWidth - 20, BodyHeight, 0);

                // The first call with life at or below zero arms the timer before the flag is set.
                // Later calls only count down, so the 2500 ms starts exactly once.
                if (Hand1Life <= 0)
                {
                    if (!Hand1Dead)
                        Hand1DeathTimer = 2500;
                    Hand1DeathTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    Hand1Dead = true;
                }
                if (Hand2Life <= 0)
                {
                    if (!Hand2Dead)
                        Hand2DeathTimer = 2500;
                    Hand2DeathTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    Hand2Dead = true;
                }
                if (Life <= 0)
                {
                    if (!BodyDead)
                        BodyDeathTimer = 5000;
                    BodyDeathTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    BodyDead = true;
                }
            }

            /// <summary>
            /// Part selects the target: 1 and 2 are the hands, 0 is the body. Each active friendly
            /// shot whose point, 16 pixels in, lies inside the rectangle is handled once and then
            /// deactivated.
            /// </summary>
            public void ShotCheck(float DetX, float DetY, int Width, int Height, int Part)
            {
                for (int i = 0; i < NumOfMaxShots; i++)
                {
                    if (Game1.Shots[i].Friendly && Game1.Shots[i].Active)
                    {
                        // The +16 mirrors the -16 used when shots are spawned, so the test uses
                        // the same reference point as the spawn position.
                        if ((Game1.Shots[i].X + 16d > (DetX)) && (Game1.Shots[i].X + 16d < (DetX + Width)) && (Game1.Shots[i].Y + 16d > (DetY)) && (Game1.Shots[i].Y + 16d < (DetY + Height)))
                        {
                            // A hit on a living part counts a good shot, explodes, subtracts the
                            // shot's Power from that part's life, plays the hurt sound and shows
                            // the damage number near the part.
                            if (Part == 1 && !Hand1Dead)
                            {
                                Hand1Damage = 0.8f;
                                Game1.SavedData.GoodShots += 1;
                                Game1.Shots[i].Active = false;
                                Game1.Explode(Game1.Shots[i].ExplosionType, Game1.Shots[i].X, Game1.Shots[i].Y);
                                Hand1Life -= Game1.Shots[i].Power;
                                Game1.EnemyHurt.Play(Game1.SFXVolume, 0.0f, 0.0f);
                                Game1.PlaceDamageText((int)Hand1X + 16, (int)Hand1Y + 16, Game1.Shots[i].Power);
                            }
                            if (Part == 2 && !Hand2Dead)
                            {
                                Hand2Damage = 0.8f;
                                Game1.SavedData.GoodShots += 1;
                                Game1.Shots[i].Active = false;
                                Game1.Explode(Game1.Shots[i].ExplosionType, Game1.Shots[i].X, Game1.Shots[i].Y);
                                Hand2Life -= Game1.Shots[i].Power;
                                Game1.EnemyHurt.Play(Game1.SFXVolume, 0.0f, 0.0f);
                                Game1.PlaceDamageText((int)Hand2X + 16, (int)Hand2Y + 16, Game1.Shots[i].Power);
                            }
                            // The body takes damage only after both hands are dead. Before that, a
                            // body hit just explodes and plays the deflect sound.
                            if (Part == 0 && !BodyDead)
                            {
                                if (Hand1Dead && Hand2Dead)
                                {
                                    BodyDamage = 0.8f;
                                    Game1.SavedData.GoodShots += 1;
                                    Game1.Shots[i].Active = false;
                                    Game1.Explode(Game1.Shots[i].ExplosionType, Game1.Shots[i].X, Game1.Shots[i].Y);
                                    Life -= Game1.Shots[i].Power;
                                    Game1.EnemyHurt.Play(Game1.SFXVolume, 0.0f, 0.0f);
                                    Game1.PlaceDamageText((int)MainX + 16, (int)MainY + 16, Game1.Shots[i].Power);
                                }
                                else
                                {
                                    Game1.Explode(Game1.Shots[i].ExplosionType, Game1.Shots[i].X, Game1.Shots[i].Y);
                                    Game1.Dink.Play(Game1.SFXVolume, 0.0f, 0.0f);
                                }
                            }
                            // Runs for any shot inside the rectangle, even when the part is
                            // already dead, so a faded hand's rectangle still removes friendly
                            // shots.
                            Game1.Shots[i].Active = false;
                        }
                    }
                }
            }

            /// <summary>
            /// Draws the body, then each hand's ten arm segments and the hand itself, and overlays
            /// a red copy at the flash strength for any part that was hit recently.
            /// </summary>
            public void Draw(SpriteBatch spriteBatch)
            {
                // Counts dead hands. Two means the body is exposed and uses the other frame block
                // with its own fade and flash.
                byte j = 0;
                Color hand1Color = Color.White;
                Color hand2Color = Color.White;
                Color bodyColor = Color.White;
                // Fades from black at the timer in seconds. For example, 500 ms left gives a 0.5
                // scale, and at zero the part is fully transparent.
                if (Hand1Dead)
                {
                    if (Hand1DeathTimer <= 0)
                        hand1Color = Color.Black * 0f;
                    else
                        hand1Color = Color.Black * (Hand1DeathTimer * 0.001f);
                    j++;
                }
                if (Hand2Dead)
                {
                    if (Hand2DeathTimer <= 0)
                        hand2Color = Color.Black * 0f;
                    else
                        hand2Color = Color.Black * (Hand2DeathTimer * 0.001f);
                    j++;
                }
                if (BodyDead)
                {
                    if (BodyDeathTimer <= 0)
                        bodyColor = Color.Black * 0f;
                    else
                        bodyColor = Color.Black * (BodyDeathTimer * 0.001f);
                }
                // While any hand lives, the body is drawn untinted from frames 10–15 because it
                // cannot yet take damage or die.
                if (j < 2)
                {
                    spriteBatch.Draw(Art[10 + (HandAnimationTimer / 50)], new Vector2(MainX, MainY), Color.White);
                }
                else
                {
                    spriteBatch.Draw(Art[16 + (HandAnimationTimer / 50)], new Vector2(MainX, MainY), bodyColor);
                    if (BodyDamage > 0d)
                        spriteBatch.Draw(Art[16 + (HandAnimationTimer / 50)], new Vector2(MainX, MainY), Color.Red * BodyDamage);
                }
                // Loop positions must stay in step with the segment boxes in RunCollision.
                for (int i = 4; i > -1; i--)
                    spriteBatch.Draw(Art[3], new Vector2(Hand1X + HorizAnim1, Hand1Y + (i * 160) + 80), hand1Color);
                for (int i = 4; i > -1; i--)
                    spriteBatch.Draw(Art[2], new Vector2(Hand1X + HorizAnim2, Hand1Y + (i * 160) + 160), hand1Color);
                spriteBatch.Draw(Art[4 + (HandAnimationTimer / 50)], new Vector2(Hand1X, Hand1Y), hand1Color);
                if (Hand1Damage > 0d)
                    spriteBatch.Draw(Art[4 + (HandAnimationTimer / 50)], new Vector2(Hand1X, Hand1Y), Color.Red * Hand1Damage);

                for (int i = 4; i > -1; i--)
                    spriteBatch.Draw(Art[3], new Vector2(Hand2X + HorizAnim2, Hand2Y + (i * 160) + 80), hand2Color);
                for (int i = 4; i > -1; i--)
                    spriteBatch.Draw(Art[2], new Vector2(Hand2X + HorizAnim1, Hand2Y + (i * 160) + 160), hand2Color);
                spriteBatch.Draw(Art[4 + (HandAnimationTimer / 50)], new Vector2(Hand2X, Hand2Y), hand2Color);
                // Returns early when hand 2 has no flash, since the overlay is the last step.
                if (Hand2Damage <= 0d)
                    return;
                spriteBatch.Draw(Art[4 + (HandAnimationTimer / 50)], new Vector2(Hand2X, Hand2Y), Color.Red * Hand2Damage);
            }
        }

        /// <summary>
        /// A single-body boss that wanders within a clamped area, plants a flag every 6.5 s, and
        /// alternates 5 s of rest with a rapid eight-way burst.
        /// </summary>
        public class BoxOfPain
        {
            System.Random randNum = new System.Random();

            public int Life = 500;
            public int AnimTimer = 0;
            public byte Direction = 0;
            public float MainX = 0f;
            public float MainY = 0f;
            public int BodyWidth = 200;
            public int BodyHeight = 200;
            public int BodyColWidth = 200;
            public int BodyColHeight = 200;
            public int AITimer = 0;
            public int AITimer2 = 0;
            public int ShootTimer = 0;
            public bool ShootMode = false;
            public int ShootCount = 0;
            /// <summary>
            /// Set for one RunAI call each time AITimer2 passes 6500 ms and cleared at the start of
            /// the next call's movement step.
            /// </summary>
            public bool PlantEnemy = false;
            public int AIStep = 0;
            public float MovementSpeed = 2.5f;
            private float BodyDamage = 0f;
            public bool BodyDead = false;
            private int BodyDeathTimer = 0;
            private int ClearTimer = 2500;
            public Texture2D[] Art = new Texture2D[5];

            /// <summary>
            /// Prepares a fresh fight: 6000 life, placed at the right edge and vertically centered
            /// on y 384, with timers and death state cleared. Game1.MaxBossLife is set to match so
            /// the shared boss-life values begin full.
            /// </summary>
            public void ResetTheBox()
            {
                Life = 6000;
                MainX = ScreenWidth - BodyWidth;
                // With BodyHeight 200 this gives y 284.
                MainY = 384 - (BodyHeight / 2);
                AITimer = 0;
                AIStep = 0;
                BodyDead = false;
                BodyDamage = 0f;
                ClearTimer = 2500;
                Game1.MaxBossLife = Life;
            }

            /// <summary>
            /// Per-update logic: timers, life publishing, the mission-clear countdown, flash fade,
            /// animation and death explosions always run. Movement and shooting stop once BodyDead
            /// is set.
            /// </summary>
            public void RunAI(GameTime gameTime)
            {
                AITimer += gameTime.ElapsedGameTime.Milliseconds;
                AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                ShootTimer += gameTime.ElapsedGameTime.Milliseconds;

                Game1.BossLife = Life;
                if (Game1.BossLife < 0)
                    Game1.BossLife = 0;

                // As with the other boss, this waits for DamageandDeath to run BodyDeathTimer down
                // before the 2500 ms clear delay starts.
                if (BodyDead && BodyDeathTimer <= 0)
                {
                    ClearTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    if (ClearTimer <= 0)
                    {
                        Game1.MissionClear = true;
                        Game1.GamePaused = true;
                    }
                }

                AnimTimer += gameTime.ElapsedGameTime.Milliseconds;

                if (BodyDamage > 0d)
                    BodyDamage -= 0.05f;

                if (AnimTimer >= 600)
                    AnimTimer = 0;

                // Unlike the other boss, this spawns two explosions every update rather than on a
                // 50 ms tick.
                if (BodyDeathTimer > 0)
                {
                    Game1.Explode(1, MainX + randNum.Next(0, BodyWidth), (MainY + randNum.Next(0, BodyHeight)));
                    Game1.Explode(1, MainX + randNum.Next(0, BodyWidth), (MainY + randNum.Next(0, BodyHeight)));
                    Game1.Explosion1.Play(Game1.SFXVolume, 0.0f, 0.0f);
                }

                // Nothing below runs after death, so the box stays where it died and stops firing.
                if (BodyDead)
                    return;

                // Every 1100 ms it picks one of eight directions. Next(0, 8) gives 0–7, which
                // covers four straight and four diagonal moves, and diagonals move MovementSpeed
                // on both axes.
                if (AITimer >= 1100)
                {
                    AITimer = 0;
                    Direction = (byte)randNum.Next(0, 8);
                }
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
                // Keeps the box's top-left corner within x 624–824 and y 0–568. With BodyHeight
                // 200 the bottom edge stays at or above 768.
                if (MainX < 624d)
                    MainX = 624;
                if (MainX > 824d)
                    MainX = 824;
                if (MainY < 0d)
                    MainY = 0;
                if (MainY > 568d)
                    MainY = 568;

                // Cleared every call so the flag stays up for only one update per period.
                PlantEnemy = false;
                if (AITimer2 >= 6500)
                {
                    AITimer2 = 0;
                    PlantEnemy = true;
                }

                // Idle until ShootTimer reaches 5000 ms, then burst mode fires a ring every 100
                // ms.
                if (!ShootMode)
                {
                    if (ShootTimer >= 5000)
                    {
                        ShootTimer = 0;
                        ShootMode = true;
                    }
                }
                else if (ShootTimer >= 100)
                {
                    // The count rises before the check, so the tenth ring turns burst mode off yet
                    // still fires. That gives ten rings, and the 5000 ms idle restarts from that
                    // last shot.
                    ShootTimer = 0;
                    ShootCount += 1;
                    if (ShootCount > 9)
                    {
                        ShootCount = 0;
                        ShootMode = false;
                    }
                    Game1.Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, 0f, -4f, 0f, 0f, 1, 2900, 2, 1);
                    Game1.Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, 0f, 4f, 0f, 0f, 1, 2900, 2, 1);
                    Game1.Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, 4f, 0f, 0f, 0f, 1, 2900, 2, 1);
                    Game1.Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, -4f, 0f, 0f, 0f, 1, 2900, 2, 1);
                    Game1.Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, 4f, -4f, 0f, 0f, 1, 2900, 2, 1);
                    Game1.Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, 4f, 4f, 0f, 0f, 1, 2900, 2, 1);
                    Game1.Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, -4f, 4f, 0f, 0f, 1, 2900, 2, 1);
                    Game1.Shoot(false, MainX + BodyWidth / 2 - 16, MainY + BodyHeight / 2 - 16, -4f, -4f, 0f, 0f, 1, 2900, 2, 1);
                }
            }

            /// <summary>
            /// Hit test of the given position, shifted 16 pixels, against the whole 200 by 200
            /// body.
            /// </summary>
            public bool RunCollision(float BobX, float BobY)
            {
                bool Col = false;
                if (DetectCollision(MainX, MainY, BodyWidth, BodyHeight, BobX, BobY)) Col = true;
                return Col;
            }

            /// <summary>
            /// Same open-rectangle point test as the other boss: the position is shifted by 16 and
            /// edges do not count.
            /// </summary>
            public bool DetectCollision(float DetX, float DetY, int Width, int Height, float BobX, float BobY)
            {
                BobX += 16f; BobY += 16f;
                if (BobX > DetX && BobX < (DetX + Width) && BobY > DetY && BobY < (DetY + Height))
                    return true;
                return false;
            }

            /// <summary>
            /// Checks friendly shots against the whole body, then arms the 5000 ms death timer on
            /// the first call with life at or below zero and counts it down after that.
            /// </summary>
            public void DamageandDeath(GameTime gameTime)
            {
                ShotCheck(MainX, MainY, BodyWidth, BodyHeight, 0);
                if (Life <= 0)
                {
                    // The timer is armed only while BodyDead is still false, so it starts exactly
                    // once.
                    if (!BodyDead)
                        BodyDeathTimer = 5000;
                    BodyDeathTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    BodyDead = true;
                }
            }

            /// <summary>
            /// Only Part 0 is handled. Any active friendly shot inside the rectangle is used up,
            /// even after death, but damage, sound and text apply only while the body lives.
            /// </summary>
            public void ShotCheck(float DetX, float DetY, int Width, int Height, int Part)
            {
                for (int i = 0; i < NumOfMaxShots; i++)
                {
                    if (Game1.Shots[i].Friendly && Game1.Shots[i].Active)
                    {
                        if ((Game1.Shots[i].X + 16d > (DetX)) && (Game1.Shots[i].X + 16d < (DetX + Width)) && (Game1.Shots[i].Y + 16d > (DetY)) && (Game1.Shots[i].Y + 16d < (DetY + Height)))
                        {
                            if (Part == 0 && !BodyDead)
                            {
                                BodyDamage = 0.8f;
                                Game1.SavedData.GoodShots += 1;
                                Game1.Shots[i].Active = false;
                                Game1.Explode(Game1.Shots[i].ExplosionType, Game1.Shots[i].X, Game1.Shots[i].Y);
                                Life -= Game1.Shots[i].Power;
                                Game1.EnemyHurt.Play(Game1.SFXVolume, 0.0f, 0.0f);
                                Game1.PlaceDamageText((int)MainX + 16, (int)MainY + 16, Game1.Shots[i].Power);
                            }
                            // Runs for every shot inside the rectangle, including those that hit
                            // after death.
                            Game1.Shots[i].Active = false;
                        }
                    }
                }
            }

            /// <summary>
            /// Draws the current frame, faded by the death timer once dead, then a red overlay at
            /// the flash strength if hit recently.
            /// </summary>
            public void Draw(SpriteBatch spriteBatch)
            {
                Color colorMod = Color.White;
                Color colorMod2 = Color.White;
                Color colorMod3 = Color.White;
                if (BodyDead)
                {
                    if (BodyDeathTimer <= 0)
                        colorMod3 = Color.Black * 0f;
                    else
                        colorMod3 = Color.Black * (BodyDeathTimer * 0.001f);
                }

                // AnimTimer wraps at 600, so AnimTimer / 120 is 0 to 4, matching the five-slot Art
                // array.
                spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), colorMod3);
                if (BodyDamage <= 0d)
                    return;
                spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), Color.Red * BodyDamage);
            }
        }

        public partial class Maelflora
        {
            /// <summary>
            /// Starts a fight at 21000 life with the body horizontally centered on x 512 and its
            /// bottom 80 pixels above ScreenHeight. Timers, death state and the clear delay are
            /// reset, and Game1.MaxBossLife is set to the new life.
            /// </summary>
            public void ResetTheFlora()
            {
                Life = 21000;
                MainX = 512 - (BodyWidth / 2);
                MainY = ScreenHeight - BodyHeight - 80;
                AITimer = 0;
                AIStep = 0;
                BodyDead = false;
                BodyDamage = 0f;
                BodyDeathTimer = 0;
                ClearTimer = 2500;
                Game1.MaxBossLife = Life;
            }
        }
    }
}
