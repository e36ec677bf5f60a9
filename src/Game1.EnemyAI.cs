/*
 * Runs one frame of enemy behaviour for every active slot in Enemies, as part of the partial Game1
 * class. Each enemy first has its damage timer counted down and its death handled: a loot roll,
 * the kill and room-challenge counters, an explosion with sound, and a write into MissionOBData.
 * Then the block picked by AIType moves it over TileData, a 31-column tile grid, turning at solid
 * tiles and screen edges, and makes bullets through Shoot, lasers through PlaceLaser or new
 * enemies through PlaceEnemy. Fields such as AITimer1, AITimer2, ShootDirection, Direction,
 * Direction2 and BounceTimer carry each behaviour's state between calls, and their meaning changes
 * from one AIType to the next. Timers only move forward when RunAI is called, each time by the
 * millisecond part of GameTime.ElapsedGameTime.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Steamworks;
using System;
using System.Runtime.CompilerServices;

namespace Super_Mega_Bob
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        /// <summary>
        /// Returns nothing; all results are side effects on the Enemies array, bullets, lasers,
        /// pickups, sounds and save counters. Bob's position is read for aiming and for facing, and
        /// TileData is read for collision. Slots are handled in index order, so an enemy spawned
        /// during the loop is visited later in this same call if its slot is higher and below
        /// NumOfEnemies.
        /// </summary>
        private void RunAI(GameTime gameTime)
        {
            // One Random instance serves every roll in this call: drop chances, random sides,
            // spread, wander changes and teleport targets.
            Random rnd = new Random();
            // Only the first NumOfEnemies slots are visited. Inactive slots stay in the array and
            // are skipped by the Active test, not removed.
            for (int i = 0; i < NumOfEnemies; i++)
            {
                if (Enemies[i].Active)
                {
                    // DamageTimer falls by a fixed 0.05 per frame, not by elapsed time, and is not
                    // clamped. For example, 0.12 becomes 0.07, then 0.02, then -0.03, and then
                    // stops changing because the test fails.
                    if (Enemies[i].DamageTimer > 0.0)
                    {
                        Enemies[i].DamageTimer -= 0.05f;
                    }
                    // Death is checked before the AIType behaviour runs, so a Life set to zero or
                    // below by any code before this call is handled here on this pass.
                    if (Enemies[i].Life <= 0)
                    {
                        // One roll in 0..99 decides between scrap and coin: rolls above 80 give
                        // scrap, rolls above 60 but not above 80 give a coin, and anything lower
                        // drops nothing.
                        int dropRoll = rnd.Next(0, 100);
                        // AIType 21 never drops loot. That type sets its own Life to 0 after 5000
                        // ms, as its block below shows, so its timeout death gives no reward while
                        // every other type can still drop.
                        if (Enemies[i].AIType != 21)
                        {
                            if (dropRoll > 80)
                            {
                                // A second independent roll picks which of the enemy's two scrap
                                // types is dropped, with 50 as the threshold.
                                if (rnd.Next(0, 100) > 50)
                                {
                                    PlaceScrap((int)Enemies[i].X, (int)Enemies[i].Y, Enemies[i].ScrapType1);
                                }
                                else
                                {
                                    PlaceScrap((int)Enemies[i].X, (int)Enemies[i].Y, Enemies[i].ScrapType2);
                                }
                            }
                            else if (dropRoll > 60)
                            {
                                // The last argument is the enemy's tile index on a 31-column grid,
                                // column X / 32 plus row Y / 32 times 31. For example, position
                                // (100, 70) gives 3 + 2 * 31 = 65.
                                PlaceCoin((int)Enemies[i].X, (int)Enemies[i].Y, 5, (int)Enemies[i].X / 32 + (int)Enemies[i].Y / 32 * 31);
                            }
                        }
                        // Every death through this branch counts as a kill, including the timeout
                        // of AIType 21.
                        SavedData.Kills++;
                        // Only rooms with challenge type 1 count deaths, and an enemy whose Art is
                        // 0x1a (26) is left out of that count while still adding to Kills above.
                        if ((RoomChallengeType == 1) && (Enemies[i].Art != 0x1a))
                        {
                            RoomChallengeCount++;
                        }
                        // Clearing Active stops later frames from touching this slot. The AIType
                        // blocks below still run for it in this same frame, because the Active
                        // test was already passed, so a dying enemy can still move or fire once
                        // more.
                        Enemies[i].Active = false;
                        // The explosion appears at the enemy's top-left position. SoundEffect.Play
                        // takes volume, pitch and pan, so the sound plays at SFXVolume with no
                        // pitch change and centred.
                        Explode(1, Enemies[i].X, Enemies[i].Y);
                        Explosion1.Play(SFXVolume, 0f, 0f);
                        // The room offset 0x2c9 is 713, equal to 31 × 23, the tile count that the
                        // bounds checks in types 13 and 18 use. TileRef plus the room number times
                        // 713 therefore picks this enemy's entry in the current room's block, and
                        // that entry is set to 210.
                        MissionOBData[Enemies[i].TileRef + (CurrentRoomNumber * 0x2c9)] = 210;
                    }
                    // AIType 0 patrols up and down between Y 42 and 694, turning at solid tiles,
                    // and fires horizontally on a timer whose pattern ShotType picks.
                    if (Enemies[i].AIType == 0)
                    {
                        // AITimer1 schedules volleys. AITimer2 only spaces the shots of the
                        // ShotType 2 burst, but it grows every frame for all shot types.
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        Enemies[i].AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                        // The test is strictly greater than ShotTime. After a ShotType 0 or 1
                        // shot, AITimer1 restarts at a random 0 to 499 instead of 0, which
                        // shortens the next wait. For example, ShotTime 1500 and a restart value
                        // of 300 gives the next shot about 1200 ms later.
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            if (Enemies[i].ShotType == 0)
                            {
                                // Chooses a random side: a roll in 0..49 above 25 fires right,
                                // otherwise left.
                                if (rnd.Next(0, 50) > 25)
                                {
                                    // Velocity is the fourth and fifth Shoot argument throughout
                                    // this method, so a positive X and zero Y send the shot
                                    // straight right.
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                }
                                else
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                }
                                Enemies[i].AITimer1 = rnd.Next(0, 500);
                            }
                            else if (Enemies[i].ShotType == 1)
                            {
                                if (rnd.Next(0, 50) > 25)
                                {
                                    // ShotType 1 adds a random vertical part. Because ShotSpeed is
                                    // cut to an int first, rnd.Next(-s, s + 1) gives an integer
                                    // from -s to s inclusive, so ShotSpeed 4.7 gives -4 to 4.
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, rnd.Next((int)-Enemies[i].ShotSpeed, (int)Enemies[i].ShotSpeed + 1), 0f, 0f, 3, Enemies[i].ShotDuration, 4, 1);
                                }
                                else
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, rnd.Next((int)-Enemies[i].ShotSpeed, (int)Enemies[i].ShotSpeed + 1), 0f, 0f, 3, Enemies[i].ShotDuration, 4, 1);
                                }
                                Enemies[i].AITimer1 = rnd.Next(0, 500);
                            }
                            else if (Enemies[i].ShotType == 2)
                            {
                                // Shot type 2 fires toward the player's side every
                                // 50 ms while AITimer1 stays between ShotTime and
                                // ShotTime+300, which gives a burst window of about 300 ms.
                                if (Enemies[i].AITimer2 > 50)
                                {
                                    // Aims only by side. If Bob is left of the enemy the shot goes
                                    // left; otherwise, including equal X, it goes right.
                                    if (Bob.X < Enemies[i].X)
                                    {
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    }
                                    else
                                    {
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    }
                                    Enemies[i].AITimer2 = 0;
                                }
                                // The burst ends once AITimer1 reaches ShotTime + 300 and the
                                // cycle starts over from 0. With 16 ms frames, AITimer2 first
                                // passes 50 at 64 ms, so about five shots fit in one burst.
                                if (Enemies[i].AITimer1 >= (Enemies[i].ShotTime + 300))
                                {
                                    Enemies[i].AITimer1 = 0;
                                }
                            }
                        }
                        // When Direction is true the enemy moves up, since Y decreases. MaxYSpeed
                        // is cut to an int before the step, so 2.9 moves 2 px per frame and any
                        // value below 1 does not move it.
                        if (Enemies[i].Direction)
                        {
                            Enemies[i].Y -= (int)Enemies[i].MaxYSpeed;
                        }
                        else
                        {
                            Enemies[i].Y += (int)Enemies[i].MaxYSpeed;
                        }
                        // The screen limits are checked after the move, so the enemy can stand one
                        // step past 694 or 42 for a frame before it turns.
                        if (Enemies[i].Y > 694f)
                        {
                            Enemies[i].Direction = true;
                        }
                        if (Enemies[i].Y < 42f)
                        {
                            Enemies[i].Direction = false;
                        }
                        // Looks at the tile 14 px above (moving up) or below (moving down) the
                        // point Y + 16, which is used as the body's centre offset, and
                        // reverses direction on any solid tile. The grid is 31 tiles wide.
                        if (TileData[Enemies[i].Direction
                            ? ((int)Enemies[i].Y + 16 - 14) / 32 * 31 + (int)Enemies[i].X / 32
                            : ((int)Enemies[i].Y + 16 + 14) / 32 * 31 + (int)Enemies[i].X / 32] > 0)
                        {
                            // Example: moving down at (100, 300) reads row (300 + 30) / 32 = 10
                            // and column 100 / 32 = 3, which is index 313; if that tile is solid,
                            // the enemy turns back up.
                            Enemies[i].Direction = !Enemies[i].Direction;
                        }
                    }
                    // AIType 1 is type 0 on the other axis. It patrols left and right between X 42
                    // and 950, fires vertically, and its ShotType 2 burst aims up or down by Bob's
                    // Y.
                    if (Enemies[i].AIType == 1)
                    {
                        // The timers work as in type 0: AITimer1 for the volley schedule and
                        // AITimer2 for the 50 ms burst spacing.
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        Enemies[i].AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            if (Enemies[i].ShotType == 0)
                            {
                                if (rnd.Next(0, 50) > 25)
                                {
                                    // ShotType 0 here picks up or down with the same 26-in-50
                                    // split as type 0, with a positive Y velocity going down.
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, 0f, Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                }
                                else
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, 0f, -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                }
                                Enemies[i].AITimer1 = rnd.Next(0, 500);
                            }
                            else if (Enemies[i].ShotType == 1)
                            {
                                if (rnd.Next(0, 50) > 25)
                                {
                                    // The random spread goes on X here, because the main velocity
                                    // is vertical.
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, rnd.Next((int)-Enemies[i].ShotSpeed, (int)Enemies[i].ShotSpeed + 1), Enemies[i].ShotSpeed, 0f, 0f, 3, Enemies[i].ShotDuration, 4, 1);
                                }
                                else
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, rnd.Next((int)-Enemies[i].ShotSpeed, (int)Enemies[i].ShotSpeed + 1), -Enemies[i].ShotSpeed, 0f, 0f, 3, Enemies[i].ShotDuration, 4, 1);
                                }
                                Enemies[i].AITimer1 = rnd.Next(0, 500);
                            }
                            else if (Enemies[i].ShotType == 2)
                            {
                                if (Enemies[i].AITimer2 > 50)
                                {
                                    // Bob above the enemy, with a smaller Y, sends the shot up;
                                    // equal Y sends it down.
                                    if (Bob.Y < Enemies[i].Y)
                                    {
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, 0f, -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    }
                                    else
                                    {
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, 0f, Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    }
                                    Enemies[i].AITimer2 = 0;
                                }
                                if (Enemies[i].AITimer1 >= (Enemies[i].ShotTime + 300))
                                {
                                    Enemies[i].AITimer1 = 0;
                                }
                            }
                        }
                        if (Enemies[i].Direction)
                        {
                            // When Direction is true the enemy moves left. The speed is cut to an
                            // int, as in type 0.
                            Enemies[i].X -= (int)Enemies[i].MaxXSpeed;
                        }
                        else
                        {
                            Enemies[i].X += (int)Enemies[i].MaxXSpeed;
                        }
                        // The horizontal limits are 42 and 950 for this patrol. They are applied
                        // after the step, so one frame of overshoot is possible.
                        if (Enemies[i].X > 950f)
                        {
                            Enemies[i].Direction = true;
                        }
                        if (Enemies[i].X < 42f)
                        {
                            Enemies[i].Direction = false;
                        }
                        // Probes the enemy's top row (Y / 32) at X + 2 when moving left or at X +
                        // 30 when moving right, so the turn happens just inside the 32 px body.
                        if (TileData[Enemies[i].Direction
                            ? (int)Enemies[i].Y / 32 * 31 + ((int)Enemies[i].X + 16 - 14) / 32
                            : (int)Enemies[i].Y / 32 * 31 + ((int)Enemies[i].X + 16 + 14) / 32] > 0)
                        {
                            Enemies[i].Direction = !Enemies[i].Direction;
                        }
                    }
                    // AIType 2 stays in place and cycles its visibility: about 2000 ms fully
                    // visible, 1000 ms fading out, then 750 ms fading in. It only fires while
                    // fully visible, so one cycle lasts about 3750 ms.
                    if (Enemies[i].AIType == 2)
                    {
                        // Direction is true when the enemy's centre is left of Bob's centre, so
                        // ShotType 0 shots below go toward Bob.
                        Enemies[i].Direction = Enemies[i].X + 16.0 < Bob.X + 16.0;
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        Enemies[i].AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                        // AITimer2 counts toward ShotTime in every phase, but the shot it arms is
                        // only used while visible. A timer that runs out during a fade is lost,
                        // because fire is local to this frame.
                        bool fire = false;
                        if (Enemies[i].AITimer2 >= Enemies[i].ShotTime)
                        {
                            Enemies[i].AITimer2 = 0;
                            fire = true;
                        }
                        // Within this block Alpha is only ever given literal values (0, 0.25, 0.5,
                        // 0.75 and 1), so the exact float compare matches the 1 set when a fade-in
                        // ends.
                        if (Enemies[i].Alpha == 1f)
                        {
                            // After 2000 ms visible, the fade-out begins. FadeDirection false
                            // means fading out, the alpha drops at once to 0.75, and AITimer1
                            // restarts to time the fade.
                            if (Enemies[i].AITimer1 > 2000)
                            {
                                Enemies[i].FadeDirection = false;
                                Enemies[i].Alpha = 0.75f;
                                Enemies[i].AITimer1 = 0;
                            }
                            if (fire)
                            {
                                if (Enemies[i].ShotType == 0)
                                {
                                    if (Enemies[i].Direction)
                                    {
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    }
                                    else
                                    {
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    }
                                }
                                else
                                {
                                    // Ring burst of 16 bullets spaced 0.39 rad apart
                                    // (about 22.3°). With 16 bullets the ring covers about 6.24
                                    // rad, almost one full turn.
                                    float speed = Enemies[i].ShotSpeed;
                                    for (int q = 0; q < 16; q++)
                                    {
                                        float velX = (float)(0.0 + speed * Math.Cos(q * 0.39f));
                                        float velY = (float)(0.0 + speed * Math.Sin(q * 0.39f));
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 1, Enemies[i].ShotDuration, 2, Enemies[i].ShotPower);
                                    }
                                }
                            }
                        }
                        else if (!Enemies[i].FadeDirection)
                        {
                            // The fade-out steps on elapsed time: 0.5 after 250 ms, 0.25 after 500
                            // ms and 0 after 750 ms. The later tests are in an else-if chain, so
                            // only the highest step that has passed applies.
                            if (Enemies[i].AITimer1 > 750)
                            {
                                Enemies[i].Alpha = 0f;
                            }
                            else if (Enemies[i].AITimer1 > 500)
                            {
                                Enemies[i].Alpha = 0.25f;
                            }
                            else if (Enemies[i].AITimer1 > 250)
                            {
                                Enemies[i].Alpha = 0.5f;
                            }
                            // At 1000 ms this test comes after the chain, so it overrides the 0
                            // set just before and starts the fade-in at 0.25 with a fresh timer.
                            if (Enemies[i].AITimer1 > 1000)
                            {
                                Enemies[i].Alpha = 0.25f;
                                Enemies[i].FadeDirection = true;
                                Enemies[i].AITimer1 = 0;
                            }
                        }
                        else if (Enemies[i].AITimer1 > 750)
                        {
                            // Fully visible again after 750 ms of fading in. Resetting AITimer1
                            // starts a new 2000 ms visible window, and shooting is enabled again.
                            Enemies[i].Alpha = 1f;
                            Enemies[i].AITimer1 = 0;
                        }
                        else if (Enemies[i].AITimer1 > 500)
                        {
                            Enemies[i].Alpha = 0.75f;
                        }
                        else if (Enemies[i].AITimer1 > 250)
                        {
                            Enemies[i].Alpha = 0.5f;
                        }
                    }
                    // AIType 3 wanders in one of four directions chosen at random and fires
                    // crosses of shots. ShotType 0 fires a plain cross, and ShotType 2 switches
                    // the cross's shape.
                    if (Enemies[i].AIType == 3)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        // ShotType 0 fires up, down, right and left at once every ShotTime ms,
                        // then restarts the timer from 0.
                        if (Enemies[i].ShotType == 0 && Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            Shoot(false, Enemies[i].X, Enemies[i].Y, 0f, Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                            Shoot(false, Enemies[i].X, Enemies[i].Y, 0f, -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                            Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                            Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                            Enemies[i].AITimer1 = 0;
                        }
                        // Shot type 2 switches between an orthogonal cross and a diagonal cross
                        // every ShotTime ms, tracked in ShootDirection. The fire interval for this
                        // type is 200 ms instead of ShotTime.
                        if (Enemies[i].ShotType == 2)
                        {
                            // ShootDirection is used here as a millisecond count for the shape
                            // switch, not as a direction.
                            Enemies[i].ShootDirection += gameTime.ElapsedGameTime.Milliseconds;
                            // Example: ShotTime 1000 with the 200 ms fire interval gives about
                            // four or five crosses of one shape before the shape swaps.
                            if (Enemies[i].ShootDirection > Enemies[i].ShotTime)
                            {
                                Enemies[i].Direction2 = !Enemies[i].Direction2;
                                Enemies[i].ShootDirection = 0;
                            }
                            // The plus-shaped cross fires while Direction2 is false.
                            if (Enemies[i].AITimer1 > 200 && !Enemies[i].Direction2)
                            {
                                Shoot(false, Enemies[i].X, Enemies[i].Y, 0f, Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Shoot(false, Enemies[i].X, Enemies[i].Y, 0f, -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Enemies[i].AITimer1 = 0;
                            }
                            if (Enemies[i].AITimer1 > 200 && Enemies[i].Direction2)
                            {
                                // Diagonal shots set both parts to ±ShotSpeed, so they travel
                                // about 1.41 times as fast as the straight ones (ShotSpeed × √2).
                                Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Enemies[i].AITimer1 = 0;
                            }
                        }
                        // AITimer2 holds the wander direction here, not a time: 0 is right, 1
                        // left, 2 down and 3 up. This block has no tile or edge checks, so the
                        // direction only changes through the random roll below.
                        if (Enemies[i].AITimer2 == 0)
                        {
                            Enemies[i].X += (int)Enemies[i].MaxXSpeed;
                        }
                        else if (Enemies[i].AITimer2 == 1)
                        {
                            Enemies[i].X -= (int)Enemies[i].MaxXSpeed;
                        }
                        else if (Enemies[i].AITimer2 == 2)
                        {
                            Enemies[i].Y += (int)Enemies[i].MaxYSpeed;
                        }
                        else if (Enemies[i].AITimer2 == 3)
                        {
                            Enemies[i].Y -= (int)Enemies[i].MaxYSpeed;
                        }
                        // Rolls 94 to 99, 6 in 100, pick a new direction, which may be the same
                        // one again. At 60 updates per second that is one roll about every 0.28 s.
                        if (rnd.Next(0, 100) > 93)
                        {
                            Enemies[i].AITimer2 = rnd.Next(0, 4);
                        }
                    }
                    // AIType 4 follows Bob up and down with acceleration and fires horizontally
                    // toward him every ShotTime ms.
                    if (Enemies[i].AIType == 4)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            // Direction here still holds last frame's value, because it is
                            // refreshed only after the shot. True fires left.
                            if (Enemies[i].Direction)
                            {
                                Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                            }
                            else
                            {
                                Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                            }
                            Enemies[i].AITimer1 = 0;
                        }
                        // True when the enemy's centre is at or right of Bob's centre, so shots go
                        // left toward him.
                        Enemies[i].Direction = Enemies[i].X + 16.0 >= Bob.X + 16.0;
                        // Speed gains AccY each frame toward Bob's row and is clamped to
                        // ±MaxYSpeed. For example, AccY 0.5 and MaxYSpeed 3 reach full downward
                        // speed after six frames.
                        if (Enemies[i].Y + 16.0 < Bob.Y + 16.0)
                        {
                            Enemies[i].Speed += Enemies[i].AccY;
                            if (Enemies[i].Speed > Enemies[i].MaxYSpeed)
                            {
                                Enemies[i].Speed = Enemies[i].MaxYSpeed;
                            }
                        }
                        else
                        {
                            Enemies[i].Speed -= Enemies[i].AccY;
                            if (Enemies[i].Speed < -Enemies[i].MaxYSpeed)
                            {
                                Enemies[i].Speed = -Enemies[i].MaxYSpeed;
                            }
                        }
                        // Speed is cut to an int before it moves Y, so any value between -1 and 1
                        // leaves Y where it is. With AccY 0.5, the first pixel of movement comes
                        // after two frames of speeding up.
                        Enemies[i].Y += (int)Enemies[i].Speed;
                    }
                    // AIType 5 crawls around obstacles as a four-state machine held in AITimer2: 0
                    // up, 1 right, 2 down and 3 left. Each state moves to the next one in that
                    // order when the tile ahead is solid, so the path turns clockwise.
                    if (Enemies[i].AIType == 5)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        // AITimer1 times the shots for this type. AITimer2 never receives elapsed
                        // time here; it is only a state number.
                        if (Enemies[i].AITimer2 == 0)
                        {
                            Enemies[i].Y -= (int)Enemies[i].MaxYSpeed;
                            // After moving, it tests the tile under the top-centre point (X + 16,
                            // Y).
                            if (TileData[((int)Enemies[i].X + 16) / 32 + (int)Enemies[i].Y / 32 * 31] > 0)
                            {
                                Enemies[i].AITimer2 = 1;
                            }
                            // The top edge at Y 5 also turns it right. States 1 to 3 have no
                            // screen-edge test in this type.
                            if (Enemies[i].Y <= 5f)
                            {
                                Enemies[i].AITimer2 = 1;
                            }
                        }
                        else if (Enemies[i].AITimer2 == 2)
                        {
                            Enemies[i].Y += (int)Enemies[i].MaxYSpeed;
                            // Bottom-centre probe at (X + 16, Y + 32), the point just below the 32
                            // px body.
                            if (TileData[((int)Enemies[i].X + 16) / 32 + ((int)Enemies[i].Y + 32) / 32 * 31] > 0)
                            {
                                Enemies[i].AITimer2 = 3;
                            }
                        }
                        else if (Enemies[i].AITimer2 == 1)
                        {
                            Enemies[i].X += (int)Enemies[i].MaxXSpeed;
                            // Right-middle probe at (X + 32, Y + 16).
                            if (TileData[((int)Enemies[i].X + 32) / 32 + ((int)Enemies[i].Y + 16) / 32 * 31] > 0)
                            {
                                Enemies[i].AITimer2 = 2;
                            }
                        }
                        else if (Enemies[i].AITimer2 == 3)
                        {
                            Enemies[i].X -= (int)Enemies[i].MaxXSpeed;
                            // Left-middle probe at (X, Y + 16). A solid tile here sends it back to
                            // state 0, which closes the loop.
                            if (TileData[(int)Enemies[i].X / 32 + ((int)Enemies[i].Y + 16) / 32 * 31] > 0)
                            {
                                Enemies[i].AITimer2 = 0;
                            }
                        }
                        // Firing does not depend on the crawl state; it only needs AITimer1 to
                        // reach ShotTime.
                        if (Enemies[i].AITimer1 >= Enemies[i].ShotTime)
                        {
                            if (Enemies[i].ShotType == 0)
                            {
                                // Picks one of four sides with equal chance. The other axis gets a
                                // random -1, 0 or 1 for a small spread.
                                switch (rnd.Next(0, 4))
                                {
                                    case 0:
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, rnd.Next(-1, 2), 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                        break;

                                    case 1:
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, rnd.Next(-1, 2), Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                        break;

                                    case 2:
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, rnd.Next(-1, 2), 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                        break;

                                    case 3:
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, rnd.Next(-1, 2), -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                        break;
                                }
                                Enemies[i].AITimer1 = 0;
                            }
                            else if (Enemies[i].ShotType == 1)
                            {
                                // ShotType 1 places a new enemy at this enemy's position every
                                // ShotTime ms instead of shooting.
                                PlaceEnemy(0, 26, (int)Enemies[i].X, (int)Enemies[i].Y);
                                Enemies[i].AITimer1 = 0;
                            }
                            else if (Enemies[i].ShotType == 2)
                            {
                                // Aimed shot: the larger axis distance divided by ShotSpeed gives
                                // a step count, and both distances divided by that count give the
                                // velocity. The longer axis then moves at exactly ShotSpeed and
                                // the other in proportion. Example: Bob 120 px left and 40 px
                                // below with ShotSpeed 6 gives 20 steps and a velocity of (-6, 2).
                                float distX = Bob.X <= Enemies[i].X ? Enemies[i].X - Bob.X : Bob.X - Enemies[i].X;
                                float distY = Bob.Y <= Enemies[i].Y ? Enemies[i].Y - Bob.Y : Bob.Y - Enemies[i].Y;
                                float steps = distX <= distY ? distY / Enemies[i].ShotSpeed : distX / Enemies[i].ShotSpeed;
                                float velX = distX / steps;
                                float velY = distY / steps;
                                // The distances are absolute values, so the signs are put back
                                // from Bob's side on each axis.
                                if (Bob.X < Enemies[i].X)
                                {
                                    velX = -velX;
                                }
                                if (Bob.Y < Enemies[i].Y)
                                {
                                    velY = -velY;
                                }
                                Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 2);
                                Enemies[i].AITimer1 = 0;
                            }
                        }
                    }
                    // AIType 6 stands still and switches between two patterns each ShotTime ms:
                    // the plus cross when Direction is true and the diagonal cross when it is
                    // false. Each volley flips Direction for the next one.
                    if (Enemies[i].AIType == 6)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 >= Enemies[i].ShotTime)
                        {
                            if (Enemies[i].Direction)
                            {
                                Shoot(false, Enemies[i].X, Enemies[i].Y, 0f, Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Shoot(false, Enemies[i].X, Enemies[i].Y, 0f, -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Enemies[i].Direction = false;
                            }
                            else
                            {
                                // As elsewhere, the diagonal shots are about 1.41 times as fast as
                                // the straight ones, because both parts equal ShotSpeed.
                                Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                Enemies[i].Direction = true;
                            }
                            Enemies[i].AITimer1 = 0;
                        }
                    }
                    // AIType 7 wanders like type 3, with a change chance of 3 in 100 per frame,
                    // and fires by ShotType: single spread shots, spread shots with the 3 and 4
                    // constants, or a burst of aimed shots.
                    if (Enemies[i].AIType == 7)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            // The side is rolled every time the timer passes ShotTime, even for
                            // ShotType 2, which does not use it.
                            int side = rnd.Next(0, 4);
                            if (Enemies[i].ShotType == 0)
                            {
                                if (side == 0)
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, rnd.Next(-1, 2), 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                }
                                else if (side == 1)
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, rnd.Next(-1, 2), Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                }
                                else if (side == 2)
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, rnd.Next(-1, 2), 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                }
                                else if (side == 3)
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, rnd.Next(-1, 2), -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                }
                                Enemies[i].AITimer1 = 0;
                            }
                            else if (Enemies[i].ShotType == 1)
                            {
                                if (side == 0)
                                {
                                    // ShotType 1 differs from ShotType 0 only in the constant
                                    // Shoot arguments, 3 and 4 instead of 1 and 2.
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, rnd.Next(-1, 2), 0f, 0f, 3, Enemies[i].ShotDuration, 4, 1);
                                }
                                else if (side == 1)
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, rnd.Next(-1, 2), Enemies[i].ShotSpeed, 0f, 0f, 3, Enemies[i].ShotDuration, 4, 1);
                                }
                                else if (side == 2)
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, rnd.Next(-1, 2), 0f, 0f, 3, Enemies[i].ShotDuration, 4, 1);
                                }
                                else if (side == 3)
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, rnd.Next(-1, 2), -Enemies[i].ShotSpeed, 0f, 0f, 3, Enemies[i].ShotDuration, 4, 1);
                                }
                                Enemies[i].AITimer1 = 0;
                            }
                            else if (Enemies[i].ShotType == 2)
                            {
                                // ShootDirection counts milliseconds for the burst here. Each time
                                // it reaches 100, one aimed shot fires and the count restarts.
                                Enemies[i].ShootDirection += gameTime.ElapsedGameTime.Milliseconds;
                                if (Enemies[i].ShootDirection >= 100)
                                {
                                    float distX = Bob.X <= Enemies[i].X ? Enemies[i].X - Bob.X : Bob.X - Enemies[i].X;
                                    float distY = Bob.Y <= Enemies[i].Y ? Enemies[i].Y - Bob.Y : Bob.Y - Enemies[i].Y;
                                    float steps = distX <= distY ? distY / Enemies[i].ShotSpeed : distX / Enemies[i].ShotSpeed;
                                    float velX = distX / steps;
                                    float velY = distY / steps;
                                    if (Bob.X < Enemies[i].X)
                                    {
                                        velX = -velX;
                                    }
                                    if (Bob.Y < Enemies[i].Y)
                                    {
                                        velY = -velY;
                                    }
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 7, Enemies[i].ShotDuration, 6, 1);
                                    Enemies[i].ShootDirection = 0;
                                }
                                // The burst lasts until AITimer1 reaches ShotTime + 500. At one
                                // shot per 100 ms that gives about five aimed shots per burst.
                                if (Enemies[i].AITimer1 >= 500 + Enemies[i].ShotTime)
                                {
                                    Enemies[i].AITimer1 = 0;
                                }
                            }
                        }
                        // The movement code is the same as type 3, but Direction is also set to
                        // face the way it moves, true when going left. Vertical moves keep the
                        // last facing.
                        if (Enemies[i].AITimer2 == 0)
                        {
                            Enemies[i].X += (int)Enemies[i].MaxXSpeed;
                            Enemies[i].Direction = false;
                        }
                        else if (Enemies[i].AITimer2 == 1)
                        {
                            Enemies[i].X -= (int)Enemies[i].MaxXSpeed;
                            Enemies[i].Direction = true;
                        }
                        else if (Enemies[i].AITimer2 == 2)
                        {
                            Enemies[i].Y += (int)Enemies[i].MaxYSpeed;
                        }
                        else if (Enemies[i].AITimer2 == 3)
                        {
                            Enemies[i].Y -= (int)Enemies[i].MaxYSpeed;
                        }
                        // Rolls 97 to 99, 3 in 100 per frame, choose a new wander direction. That
                        // is half as often as type 3.
                        if (rnd.Next(0, 100) > 96)
                        {
                            Enemies[i].AITimer2 = rnd.Next(0, 4);
                        }
                    }
                    // AIType 8 is a laser emitter that does not move. It looks at the tile one
                    // column to its left to choose between two laser direction values.
                    if (Enemies[i].AIType == 8)
                    {
                        // Direction is true when the tile one column left of X is 0 or below,
                        // which selects laser direction value 2; a solid tile there selects 0. The
                        // check runs every frame, so it follows any change to TileData.
                        Enemies[i].Direction = TileData[(int)(Enemies[i].X - 32.0) / 32 + (int)(Enemies[i].Y / 32.0) * 31] <= 0;
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            if (Enemies[i].Direction)
                            {
                                // The second argument is half of the AITimer1 that was built up,
                                // so a frame that overshoots ShotTime passes a slightly larger
                                // value. For example, an AITimer1 of 1016 gives 508. The slot
                                // index i is passed as well.
                                PlaceLaser(false, Enemies[i].AITimer1 / 2, Enemies[i].ShotPower, 0, 2, i, 255, 0, 0, 2);
                            }
                            else
                            {
                                PlaceLaser(false, Enemies[i].AITimer1 / 2, Enemies[i].ShotPower, 0, 0, i, 255, 0, 0, 2);
                            }
                            Enemies[i].AITimer1 = 0;
                        }
                    }
                    // AIType 9 is type 8 on the vertical axis. Direction is true when the tile one
                    // row above is solid, which selects laser direction value 1, and otherwise 3.
                    if (Enemies[i].AIType == 9)
                    {
                        Enemies[i].Direction = TileData[(int)Enemies[i].X / 32 + (int)((Enemies[i].Y - 32.0) / 32.0) * 31] > 0;
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            if (Enemies[i].Direction)
                            {
                                PlaceLaser(false, Enemies[i].AITimer1 / 2, Enemies[i].ShotPower, 0, 1, i, 255, 0, 0, 2);
                            }
                            else
                            {
                                PlaceLaser(false, Enemies[i].AITimer1 / 2, Enemies[i].ShotPower, 0, 3, i, 255, 0, 0, 2);
                            }
                            Enemies[i].AITimer1 = 0;
                        }
                    }
                    // AIType 10 bounces around the room diagonally, turning at tiles and at screen
                    // edges. It fires either random spread shots or a rotating spiral, chosen by
                    // ShotType.
                    if (Enemies[i].AIType == 10)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        // BounceTimer only spaces the spiral shots in this type; it plays no part
                        // in the bouncing.
                        Enemies[i].BounceTimer += gameTime.ElapsedGameTime.Milliseconds;
                        // ShotType 0 fires one spread shot per ShotTime ms toward a random side,
                        // using the 3 and 4 Shoot constants.
                        if (Enemies[i].ShotType == 0)
                        {
                            if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                            {
                                switch (rnd.Next(0, 4))
                                {
                                    case 0:
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, rnd.Next(-1, 2), 0f, 0f, 3, Enemies[i].ShotDuration, 4, 1);
                                        break;

                                    case 1:
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, rnd.Next(-1, 2), Enemies[i].ShotSpeed, 0f, 0f, 3, Enemies[i].ShotDuration, 4, 1);
                                        break;

                                    case 2:
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, rnd.Next(-1, 2), 0f, 0f, 3, Enemies[i].ShotDuration, 4, 1);
                                        break;

                                    case 3:
                                        Shoot(false, Enemies[i].X, Enemies[i].Y, rnd.Next(-1, 2), -Enemies[i].ShotSpeed, 0f, 0f, 3, Enemies[i].ShotDuration, 4, 1);
                                        break;
                                }
                                Enemies[i].AITimer1 = 0;
                            }
                        }
                        else if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            // Spiral: between ShotTime and 2 × ShotTime, one shot fires each time
                            // BounceTimer passes 40 ms, at angle ShootDirection × 0.2 rad. The
                            // angle steps forward by one each shot, so ten shots turn it 2 rad.
                            if (Enemies[i].BounceTimer > 40)
                            {
                                float speed = Enemies[i].ShotSpeed;
                                float velX = (float)(0.0 + speed * Math.Cos(Enemies[i].ShootDirection * 0.2f));
                                float velY = (float)(0.0 + speed * Math.Sin(Enemies[i].ShootDirection * 0.2f));
                                Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 1, Enemies[i].ShotDuration, 2, Enemies[i].ShotPower);
                                Enemies[i].ShootDirection++;
                                Enemies[i].BounceTimer = 0;
                            }
                            // At twice ShotTime the spiral ends. The next spiral starts from a
                            // random step 0 to 39, an angle from 0 to 7.8 rad.
                            if (Enemies[i].AITimer1 > Enemies[i].ShotTime * 2)
                            {
                                Enemies[i].AITimer1 = 0;
                                Enemies[i].ShootDirection = rnd.Next(0, 40);
                            }
                        }
                        // The edge tests run before the move. Here Direction true means moving
                        // right, the reverse of types 0 and 1, and AITimer2 0 moves up while 1
                        // moves down.
                        if (Enemies[i].X < 10f)
                        {
                            Enemies[i].Direction = true;
                        }
                        if (Enemies[i].X > 950f)
                        {
                            Enemies[i].Direction = false;
                        }
                        if (Enemies[i].Y < 10f)
                        {
                            Enemies[i].AITimer2 = 1;
                        }
                        if (Enemies[i].Y > 694f)
                        {
                            Enemies[i].AITimer2 = 0;
                        }
                        if (!Enemies[i].Direction)
                        {
                            // X changes by the full float MaxXSpeed here, not cut to an int as in
                            // types 0 to 7, so speeds below 1 still move it.
                            Enemies[i].X -= Enemies[i].MaxXSpeed;
                            // Left-middle probe at (X, Y + 16), taken after the step.
                            if (TileData[(int)Enemies[i].X / 32 + (int)(Enemies[i].Y + 16.0) / 32 * 31] > 0)
                            {
                                Enemies[i].Direction = true;
                            }
                        }
                        else
                        {
                            Enemies[i].X += Enemies[i].MaxXSpeed;
                            // Right-middle probe at (X + 32, Y + 16).
                            if (TileData[(int)(Enemies[i].X + 32.0) / 32 + (int)(Enemies[i].Y + 16.0) / 32 * 31] > 0)
                            {
                                Enemies[i].Direction = false;
                            }
                        }
                        // The vertical half uses the X already moved this frame. Its probes are
                        // top-centre when rising and bottom-centre when falling.
                        if (Enemies[i].AITimer2 == 0)
                        {
                            Enemies[i].Y -= Enemies[i].MaxYSpeed;
                            if (TileData[(int)(Enemies[i].X + 16.0) / 32 + (int)Enemies[i].Y / 32 * 31] > 0)
                            {
                                Enemies[i].AITimer2 = 1;
                            }
                        }
                        else
                        {
                            Enemies[i].Y += Enemies[i].MaxYSpeed;
                            if (TileData[(int)(Enemies[i].X + 16.0) / 32 + (int)(Enemies[i].Y + 32.0) / 32 * 31] > 0)
                            {
                                Enemies[i].AITimer2 = 0;
                            }
                        }
                    }
                    // AIType 11 stands still and fires volleys. After each ShotTime wait it fires
                    // five crosses in a row, then changes between the plus and diagonal shapes
                    // before the next wait.
                    if (Enemies[i].AIType == 11)
                    {
                        if (!Enemies[i].Direction)
                        {
                            Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                            // AITimer2 only grows once AITimer1 has passed ShotTime, so the
                            // spacing between crosses counts from the start of the volley.
                            if (Enemies[i].AITimer1 >= Enemies[i].ShotTime)
                            {
                                Enemies[i].AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                                // HatRef counts the crosses in the current volley. Example:
                                // ShotTime 800 gives one cross each time more than 100 ms passes,
                                // so a volley takes about half a second.
                                if (Enemies[i].AITimer2 > Enemies[i].ShotTime / 8)
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, 0f, Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, 0f, -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, 0f, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    Enemies[i].AITimer2 = 0;
                                    Enemies[i].HatRef += 1;
                                }
                                // After the fifth cross, when HatRef reaches 5, the volley ends:
                                // the wait restarts, the shape flips and the count clears.
                                if (Enemies[i].HatRef > 4)
                                {
                                    Enemies[i].AITimer1 = 0;
                                    Enemies[i].Direction = true;
                                    Enemies[i].HatRef = 0;
                                }
                            }
                        }
                        else
                        {
                            // This branch is the diagonal twin of the one above and uses the same
                            // timers and count.
                            Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                            if (Enemies[i].AITimer1 >= Enemies[i].ShotTime)
                            {
                                Enemies[i].AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                                if (Enemies[i].AITimer2 > Enemies[i].ShotTime / 8)
                                {
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                                    Enemies[i].AITimer2 = 0;
                                    Enemies[i].HatRef += 1;
                                }
                                if (Enemies[i].HatRef > 4)
                                {
                                    Enemies[i].AITimer1 = 0;
                                    Enemies[i].Direction = false;
                                    Enemies[i].HatRef = 0;
                                }
                            }
                        }
                    }
                    // AIType 12 is a turret that does not move. It fires one aimed shot every
                    // ShotTime ms, using the same step-count aim as AIType 5's ShotType 2.
                    if (Enemies[i].AIType == 12)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        // The timer is reset before the aim is computed. The shot uses the 7 and 6
                        // Shoot constants with 2 as the last argument.
                        if (Enemies[i].AITimer1 >= Enemies[i].ShotTime)
                        {
                            Enemies[i].AITimer1 = 0;
                            float distX = Bob.X <= Enemies[i].X ? Enemies[i].X - Bob.X : Bob.X - Enemies[i].X;
                            float distY = Bob.Y <= Enemies[i].Y ? Enemies[i].Y - Bob.Y : Bob.Y - Enemies[i].Y;
                            float steps = distX <= distY ? distY / Enemies[i].ShotSpeed : distX / Enemies[i].ShotSpeed;
                            float velX = distX / steps;
                            float velY = distY / steps;
                            if (Bob.X < Enemies[i].X)
                            {
                                velX = -velX;
                            }
                            if (Bob.Y < Enemies[i].Y)
                            {
                                velY = -velY;
                            }
                            Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 7, Enemies[i].ShotDuration, 6, 2);
                        }
                    }
                    // AIType 13 walks along a floor and fires laser direction 3 every ShotTime ms.
                    // It turns at walls, at the edge of a ledge and at the screen edges.
                    if (Enemies[i].AIType == 13)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            PlaceLaser(false, Enemies[i].AITimer1 / 2, Enemies[i].ShotPower, 0, 3, i, 255, 0, 0, 2);
                            Enemies[i].AITimer1 = 0;
                        }
                        // Direction false walks right. If this branch flips Direction to true, the
                        // left-walking branch below also runs in the same frame, so a turning
                        // frame also takes a step back.
                        if (!Enemies[i].Direction)
                        {
                            Enemies[i].X += Enemies[i].MaxXSpeed;
                            // Probes 36 px right of X on the enemy's own row, 4 px past its 32 px
                            // width.
                            int ahead = ((int)Enemies[i].X + 36) / 32 + (int)Enemies[i].Y / 32 * 31;
                            // The index must be below 713 (31 × 23 tiles) before TileData is read.
                            if (ahead < 713 && TileData[ahead] > 0)
                            {
                                Enemies[i].Direction = true;
                            }
                            // The same column one row lower: an empty tile there is a ledge, so
                            // the enemy turns instead of walking off.
                            int ground = ((int)Enemies[i].X + 36) / 32 + (int)(Enemies[i].Y + 32.0) / 32 * 31;
                            if (ground < 713 && TileData[ground] == 0)
                            {
                                Enemies[i].Direction = true;
                            }
                            if (Enemies[i].X >= 950f)
                            {
                                Enemies[i].Direction = true;
                            }
                        }
                        if (Enemies[i].Direction)
                        {
                            Enemies[i].X -= Enemies[i].MaxXSpeed;
                            // Probes 4 px left of X. The index must be above 0, so tile 0 is never
                            // read by these left-side tests.
                            int ahead = ((int)Enemies[i].X - 4) / 32 + (int)Enemies[i].Y / 32 * 31;
                            if (ahead > 0 && TileData[ahead] > 0)
                            {
                                Enemies[i].Direction = false;
                            }
                            int ground = ((int)Enemies[i].X - 4) / 32 + (int)(Enemies[i].Y + 32.0) / 32 * 31;
                            if (ground > 0 && TileData[ground] == 0)
                            {
                                Enemies[i].Direction = false;
                            }
                            // The screen-edge stop at X 10 turns it back even on solid ground.
                            if (Enemies[i].X <= 10f)
                            {
                                Enemies[i].Direction = false;
                            }
                        }
                    }
                    // AIType 14 works like AIType 2 but teleports. After fading out it jumps to a
                    // random empty tile and fades back in there. While fully visible, it fires a
                    // turning stream or rings, chosen by ShotType.
                    if (Enemies[i].AIType == 14)
                    {
                        // Direction is true when the enemy's centre is left of Bob's centre.
                        Enemies[i].Direction = Enemies[i].X + 16.0 < Bob.X + 16.0;
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].Alpha == 1f)
                        {
                            if (Enemies[i].AITimer1 > 2000)
                            {
                                Enemies[i].FadeDirection = false;
                                Enemies[i].Alpha = 0.75f;
                                Enemies[i].AITimer1 = 0;
                            }
                            // ShotTime works as a countdown here and is written over with 125 or
                            // 250, so the value it held at first only delays the first shot.
                            Enemies[i].ShotTime -= gameTime.ElapsedGameTime.Milliseconds;
                            if (Enemies[i].ShotTime <= 0)
                            {
                                if (Enemies[i].ShotType == 1)
                                {
                                    float speed = Enemies[i].ShotSpeed;
                                    // ShotType 1 fires one shot every 125 ms, each 0.39 rad
                                    // further round than the last, with AITimer2 as the step. The
                                    // 2000 ms visible window holds about 16 shots, or about 6.2
                                    // rad.
                                    float velX = (float)(0.0 + speed * Math.Cos(Enemies[i].AITimer2 * 0.39f));
                                    float velY = (float)(0.0 + speed * Math.Sin(Enemies[i].AITimer2 * 0.39f));
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 1, Enemies[i].ShotDuration, 2, Enemies[i].ShotPower);
                                    Enemies[i].ShotTime = 125;
                                    Enemies[i].AITimer2++;
                                }
                                else if (Enemies[i].ShotType == 2)
                                {
                                    // Shot type 2 fires a 15-shot ring spaced 0.45 rad
                                    // every 250 ms, but only during the first second of the
                                    // visible phase.
                                    if (Enemies[i].AITimer1 <= 1000)
                                    {
                                        float speed = Enemies[i].ShotSpeed;
                                        for (int q = 0; q < 15; q++)
                                        {
                                            // AITimer2 is reset after every ring, so each ring
                                            // uses the same angles: 0, 0.45 and so on up to 6.3
                                            // rad.
                                            float velX = (float)(0.0 + speed * Math.Cos(Enemies[i].AITimer2 * 0.45f));
                                            float velY = (float)(0.0 + speed * Math.Sin(Enemies[i].AITimer2 * 0.45f));
                                            Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 1, Enemies[i].ShotDuration, 2, Enemies[i].ShotPower);
                                            Enemies[i].AITimer2++;
                                        }
                                    }
                                    // The 250 ms countdown restarts after the first second as
                                    // well, even though no ring fires then.
                                    Enemies[i].ShotTime = 250;
                                    Enemies[i].AITimer2 = 0;
                                }
                            }
                        }
                        else if (!Enemies[i].FadeDirection)
                        {
                            // The fade-out timing matches AIType 2: 0.5, 0.25 and then 0 at 250,
                            // 500 and 750 ms.
                            if (Enemies[i].AITimer1 > 750)
                            {
                                Enemies[i].Alpha = 0f;
                            }
                            else if (Enemies[i].AITimer1 > 500)
                            {
                                Enemies[i].Alpha = 0.25f;
                            }
                            else if (Enemies[i].AITimer1 > 250)
                            {
                                Enemies[i].Alpha = 0.5f;
                            }
                            if (Enemies[i].AITimer1 > 1000)
                            {
                                Enemies[i].Alpha = 0.25f;
                                Enemies[i].FadeDirection = true;
                                Enemies[i].AITimer1 = 0;
                                // Picks random tiles in the 31 × 23 grid until it finds one whose
                                // TileData is 0, then moves there. The loop does not end until
                                // such a tile turns up. For example, tile (5, 7) gives the
                                // position (160, 224).
                                bool placed = false;
                                while (!placed)
                                {
                                    int tileX = rnd.Next(0, 31);
                                    int tileY = rnd.Next(0, 23);
                                    if (TileData[tileX + tileY * 31] == 0)
                                    {
                                        Enemies[i].X = tileX * 32;
                                        Enemies[i].Y = tileY * 32;
                                        placed = true;
                                    }
                                }
                            }
                        }
                        else if (Enemies[i].AITimer1 > 750)
                        {
                            // Fully visible again: the angle step in AITimer2 and the 125 ms
                            // countdown start over, so the stream begins at angle 0.
                            Enemies[i].Alpha = 1f;
                            Enemies[i].AITimer1 = 0;
                            Enemies[i].AITimer2 = 0;
                            Enemies[i].ShotTime = 125;
                        }
                        else if (Enemies[i].AITimer1 > 500)
                        {
                            Enemies[i].Alpha = 0.75f;
                        }
                        else if (Enemies[i].AITimer1 > 250)
                        {
                            Enemies[i].Alpha = 0.5f;
                        }
                    }
                    // Type 15 follows walls like type 5, with extra guards at the screen edges.
                    if (Enemies[i].AIType == 15)
                    {
                        // The state numbers and tile probes match AIType 5. Here every state also
                        // has a screen-edge limit: Y 10 up, X 950 right, Y 694 down and X 10 left.
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer2 == 0)
                        {
                            Enemies[i].Y -= (int)Enemies[i].MaxYSpeed;
                            if (TileData[((int)Enemies[i].X + 16) / 32 + (int)Enemies[i].Y / 32 * 31] > 0)
                            {
                                Enemies[i].AITimer2 = 1;
                            }
                            if (Enemies[i].Y < 10f)
                            {
                                Enemies[i].AITimer2 = 1;
                            }
                        }
                        else if (Enemies[i].AITimer2 == 2)
                        {
                            Enemies[i].Y += (int)Enemies[i].MaxYSpeed;
                            if (TileData[((int)Enemies[i].X + 16) / 32 + ((int)Enemies[i].Y + 32) / 32 * 31] > 0)
                            {
                                Enemies[i].AITimer2 = 3;
                            }
                            if (Enemies[i].Y > 694f)
                            {
                                Enemies[i].AITimer2 = 3;
                            }
                        }
                        else if (Enemies[i].AITimer2 == 1)
                        {
                            Enemies[i].X += (int)Enemies[i].MaxXSpeed;
                            if (TileData[((int)Enemies[i].X + 32) / 32 + ((int)Enemies[i].Y + 16) / 32 * 31] > 0)
                            {
                                Enemies[i].AITimer2 = 2;
                            }
                            if (Enemies[i].X > 950f)
                            {
                                Enemies[i].AITimer2 = 2;
                            }
                        }
                        else if (Enemies[i].AITimer2 == 3)
                        {
                            Enemies[i].X -= (int)Enemies[i].MaxXSpeed;
                            if (TileData[(int)Enemies[i].X / 32 + ((int)Enemies[i].Y + 16) / 32 * 31] > 0)
                            {
                                Enemies[i].AITimer2 = 0;
                            }
                            if (Enemies[i].X < 10f)
                            {
                                Enemies[i].AITimer2 = 0;
                            }
                        }
                        // Fires every ShotTime ms along ShootDirection: 0 right, 1 down, 2 left, 3
                        // up. Each shot has a random -1, 0 or 1 on the other axis.
                        if (Enemies[i].AITimer1 >= Enemies[i].ShotTime)
                        {
                            // Only a roll of 49, 1 in 50 per shot, picks a new side, so the same
                            // side usually repeats many times.
                            if (rnd.Next(0, 50) > 48)
                            {
                                Enemies[i].ShootDirection = rnd.Next(0, 4);
                            }
                            // Any ShootDirection outside 0 to 3 fires nothing, but the timer below
                            // is still reset.
                            if (Enemies[i].ShootDirection == 0)
                            {
                                Shoot(false, Enemies[i].X, Enemies[i].Y, Enemies[i].ShotSpeed, rnd.Next(-1, 2), 0f, 0f, 1, Enemies[i].ShotDuration, 2, Enemies[i].ShotPower);
                            }
                            else if (Enemies[i].ShootDirection == 1)
                            {
                                Shoot(false, Enemies[i].X, Enemies[i].Y, rnd.Next(-1, 2), Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, Enemies[i].ShotPower);
                            }
                            else if (Enemies[i].ShootDirection == 2)
                            {
                                Shoot(false, Enemies[i].X, Enemies[i].Y, -Enemies[i].ShotSpeed, rnd.Next(-1, 2), 0f, 0f, 1, Enemies[i].ShotDuration, 2, Enemies[i].ShotPower);
                            }
                            else if (Enemies[i].ShootDirection == 3)
                            {
                                Shoot(false, Enemies[i].X, Enemies[i].Y, rnd.Next(-1, 2), -Enemies[i].ShotSpeed, 0f, 0f, 1, Enemies[i].ShotDuration, 2, Enemies[i].ShotPower);
                            }
                            Enemies[i].AITimer1 = 0;
                        }
                    }
                    // Type 16 patrols horizontally, and
                    // every ShotTime it starts a 2 s spiral of shots 125 ms apart from a random
                    // starting angle step from 0 to 19.
                    if (Enemies[i].AIType == 16)
                    {
                        // AITimer1 runs the spiral cycle, and AITimer2 spaces the shots inside it.
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        Enemies[i].Direction = Bob.Y < Enemies[i].Y;
                        // Each ShotTime ms starts the spiral over at a new random step. If
                        // ShotTime is below 2000, AITimer1 never reaches 2000, so the spiral never
                        // pauses.
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            Enemies[i].AITimer1 = 0;
                            Enemies[i].ShootDirection = rnd.Next(0, 20);
                        }
                        if (Enemies[i].AITimer1 < 2000)
                        {
                            Enemies[i].AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                            // One shot every 125 ms at 0.39 rad per step, so a full 2000 ms spiral
                            // fires 16 shots and turns about 6.2 rad.
                            if (Enemies[i].AITimer2 >= 125)
                            {
                                Enemies[i].AITimer2 = 0;
                                float speed = Enemies[i].ShotSpeed;
                                float velX = (float)(0.0 + speed * Math.Cos(Enemies[i].ShootDirection * 0.39f));
                                float velY = (float)(0.0 + speed * Math.Sin(Enemies[i].ShootDirection * 0.39f));
                                Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 1, Enemies[i].ShotDuration, 2, Enemies[i].ShotPower);
                                Enemies[i].ShootDirection++;
                            }
                        }
                        // Direction2 false moves right. The X limits 10 and 950 are checked after
                        // the step.
                        if (!Enemies[i].Direction2)
                        {
                            Enemies[i].X += (int)Enemies[i].MaxXSpeed;
                            if (Enemies[i].X > 950f)
                            {
                                Enemies[i].Direction2 = true;
                            }
                        }
                        else
                        {
                            Enemies[i].X -= (int)Enemies[i].MaxXSpeed;
                            if (Enemies[i].X < 10f)
                            {
                                Enemies[i].Direction2 = false;
                            }
                        }
                        // The tile probe is the same as in AIType 1, with Direction2 in place of
                        // Direction.
                        if (TileData[Enemies[i].Direction2
                            ? (int)Enemies[i].Y / 32 * 31 + ((int)Enemies[i].X + 16 - 14) / 32
                            : (int)Enemies[i].Y / 32 * 31 + ((int)Enemies[i].X + 16 + 14) / 32] > 0)
                        {
                            Enemies[i].Direction2 = !Enemies[i].Direction2;
                        }
                    }
                    // AIType 17 patrols up and down between Y 10 and 694, turning at tiles, and
                    // fires an aimed shot every ShotTime ms with ShotPower as the last argument.
                    if (Enemies[i].AIType == 17)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        // Direction is true when Bob is left of the enemy. It is set every frame
                        // but does not steer the movement, which uses Direction2.
                        Enemies[i].Direction = Bob.X < Enemies[i].X;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            Enemies[i].AITimer1 = 0;
                            float distX = Bob.X <= Enemies[i].X ? Enemies[i].X - Bob.X : Bob.X - Enemies[i].X;
                            float distY = Bob.Y <= Enemies[i].Y ? Enemies[i].Y - Bob.Y : Bob.Y - Enemies[i].Y;
                            float steps = distX <= distY ? distY / Enemies[i].ShotSpeed : distX / Enemies[i].ShotSpeed;
                            float velX = distX / steps;
                            float velY = distY / steps;
                            if (Bob.X < Enemies[i].X)
                            {
                                velX = -velX;
                            }
                            if (Bob.Y < Enemies[i].Y)
                            {
                                velY = -velY;
                            }
                            Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 7, Enemies[i].ShotDuration, 6, Enemies[i].ShotPower);
                        }
                        // Direction2 false moves down. The integer step and after-move limits
                        // match AIType 0.
                        if (!Enemies[i].Direction2)
                        {
                            Enemies[i].Y += (int)Enemies[i].MaxYSpeed;
                            if (Enemies[i].Y > 694f)
                            {
                                Enemies[i].Direction2 = true;
                            }
                        }
                        else
                        {
                            Enemies[i].Y -= (int)Enemies[i].MaxYSpeed;
                            if (Enemies[i].Y < 10f)
                            {
                                Enemies[i].Direction2 = false;
                            }
                        }
                        // The vertical tile probe is the same as in AIType 0: 14 px above or below
                        // the point Y + 16, in column X / 32.
                        if (TileData[Enemies[i].Direction2
                            ? ((int)Enemies[i].Y + 16 - 14) / 32 * 31 + (int)Enemies[i].X / 32
                            : ((int)Enemies[i].Y + 16 + 14) / 32 * 31 + (int)Enemies[i].X / 32] > 0)
                        {
                            Enemies[i].Direction2 = !Enemies[i].Direction2;
                        }
                    }
                    // Type 18 crawls up and down a wall
                    // on its left side and fires laser direction 0. Its vertical step uses
                    // MaxXSpeed, not MaxYSpeed.
                    if (Enemies[i].AIType == 18)
                    {
                        // The laser timing and the halved AITimer1 argument work as in AIType 8.
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            PlaceLaser(false, Enemies[i].AITimer1 / 2, Enemies[i].ShotPower, 0, 0, i, 255, 0, 0, 2);
                            Enemies[i].AITimer1 = 0;
                        }
                        // Direction false crawls down. As in AIType 13, a flip here lets the
                        // upward branch run in the same frame.
                        if (!Enemies[i].Direction)
                        {
                            Enemies[i].Y += Enemies[i].MaxXSpeed;
                            // Probes the tile just below the body, in the enemy's own column.
                            int ahead = (int)Enemies[i].X / 32 + ((int)Enemies[i].Y + 32) / 32 * 31;
                            if (ahead < 713 && TileData[ahead] > 0)
                            {
                                Enemies[i].Direction = true;
                            }
                            // Checks the column to the left, one row down. An empty tile there
                            // means the wall ends, so the enemy turns back.
                            int wall = ((int)Enemies[i].X - 32) / 32 + (int)(Enemies[i].Y + 32.0) / 32 * 31;
                            if (wall < 713 && TileData[wall] == 0)
                            {
                                Enemies[i].Direction = true;
                            }
                            if (Enemies[i].Y >= 694f)
                            {
                                Enemies[i].Direction = true;
                            }
                        }
                        if (Enemies[i].Direction)
                        {
                            Enemies[i].Y -= Enemies[i].MaxXSpeed;
                            // Probes 4 px above Y in its own column. The index must be above 0.
                            int ahead = (int)Enemies[i].X / 32 + ((int)Enemies[i].Y - 4) / 32 * 31;
                            if (ahead > 0 && TileData[ahead] > 0)
                            {
                                Enemies[i].Direction = false;
                            }
                            // The wall test for the upward direction, at the left column 4 px
                            // above Y. An empty tile there turns it back down.
                            int wall = ((int)Enemies[i].X - 32) / 32 + (int)(Enemies[i].Y - 4.0) / 32 * 31;
                            if (wall > 0 && TileData[wall] == 0)
                            {
                                Enemies[i].Direction = false;
                            }
                            if (Enemies[i].Y <= 10f)
                            {
                                Enemies[i].Direction = false;
                            }
                        }
                    }
                    // AIType 19 walks along a ceiling, the tiles above it, and fires laser
                    // direction 1. It turns at walls, where the ceiling ends, and at the screen
                    // edges.
                    if (Enemies[i].AIType == 19)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            PlaceLaser(false, Enemies[i].AITimer1 / 2, Enemies[i].ShotPower, 0, 1, i, 255, 0, 0, 2);
                            Enemies[i].AITimer1 = 0;
                        }
                        // Here Direction true walks right, the reverse of AIType 13. A flip lets
                        // the left branch run in the same frame.
                        if (Enemies[i].Direction)
                        {
                            Enemies[i].X += Enemies[i].MaxXSpeed;
                            // Probes 36 px right of X on the enemy's own row, with the index kept
                            // below 713.
                            int ahead = ((int)Enemies[i].X + 36) / 32 + (int)Enemies[i].Y / 32 * 31;
                            if (ahead < 713 && TileData[ahead] > 0)
                            {
                                Enemies[i].Direction = false;
                            }
                            // The same column one row up. An empty tile there means the ceiling
                            // has ended, so it turns back.
                            int ceiling = ((int)Enemies[i].X + 36) / 32 + (int)(Enemies[i].Y - 32.0) / 32 * 31;
                            if (ceiling < 713 && TileData[ceiling] == 0)
                            {
                                Enemies[i].Direction = false;
                            }
                            if (Enemies[i].X >= 950f)
                            {
                                Enemies[i].Direction = false;
                            }
                        }
                        // Mirror of the right-walking branch, probing 4 px left of X and keeping
                        // the index above 0.
                        if (!Enemies[i].Direction)
                        {
                            Enemies[i].X -= Enemies[i].MaxXSpeed;
                            int ahead = ((int)Enemies[i].X - 4) / 32 + (int)Enemies[i].Y / 32 * 31;
                            if (ahead > 0 && TileData[ahead] > 0)
                            {
                                Enemies[i].Direction = true;
                            }
                            int ceiling = ((int)Enemies[i].X - 4) / 32 + (int)(Enemies[i].Y - 32.0) / 32 * 31;
                            if (ceiling > 0 && TileData[ceiling] == 0)
                            {
                                Enemies[i].Direction = true;
                            }
                            if (Enemies[i].X <= 10f)
                            {
                                Enemies[i].Direction = true;
                            }
                        }
                    }
                    // AIType 20 does not move. Every ShotTime ms it fires lasers in all four
                    // direction values, 0 to 3, at once.
                    if (Enemies[i].AIType == 20)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            // All four calls use the same halved timer value, because AITimer1 is
                            // only reset after the last of them.
                            PlaceLaser(false, Enemies[i].AITimer1 / 2, Enemies[i].ShotPower, 0, 0, i, 255, 0, 0, 2);
                            PlaceLaser(false, Enemies[i].AITimer1 / 2, Enemies[i].ShotPower, 0, 1, i, 255, 0, 0, 2);
                            PlaceLaser(false, Enemies[i].AITimer1 / 2, Enemies[i].ShotPower, 0, 2, i, 255, 0, 0, 2);
                            PlaceLaser(false, Enemies[i].AITimer1 / 2, Enemies[i].ShotPower, 0, 3, i, 255, 0, 0, 2);
                            Enemies[i].AITimer1 = 0;
                        }
                    }
                    // AIType 21 sprays shots at random angles every ShotTime ms and destroys
                    // itself after 5000 ms.
                    if (Enemies[i].AIType == 21)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        Enemies[i].AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 >= Enemies[i].ShotTime)
                        {
                            float speed = Enemies[i].ShotSpeed;
                            // rnd.Next(0, 22) gives steps 0 to 21, angles from 0 to 8.19 rad. X
                            // and Y each take their own roll.
                            float velX = (float)(0.0 + speed * Math.Cos(rnd.Next(0, 22) * 0.39f));
                            float velY = (float)(0.0 + speed * Math.Sin(rnd.Next(0, 22) * 0.39f));
                            Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 1, Enemies[i].ShotDuration, 2, Enemies[i].ShotPower);
                            Enemies[i].AITimer1 = 0;
                        }
                        // Setting Life to 0 does not deactivate it here. The death branch at the
                        // top of the loop does that on the next call, with no drop for this type.
                        if (Enemies[i].AITimer2 >= 5000)
                        {
                            Enemies[i].Life = 0;
                        }
                    }
                    // AIType 22 patrols left and right with a small vertical bob. During the first
                    // 2000 ms of each ShotTime cycle it fires an aimed shot every 500 ms, so at
                    // most four shots per cycle.
                    if (Enemies[i].AIType == 22)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        Enemies[i].Direction = Bob.X >= Enemies[i].X;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            Enemies[i].AITimer1 = 0;
                            Enemies[i].ShootDirection = rnd.Next(0, 20);
                        }
                        // If ShotTime is below 2000, AITimer1 never reaches 2000 and the aimed
                        // shots keep coming every 500 ms.
                        if (Enemies[i].AITimer1 < 2000)
                        {
                            Enemies[i].AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                            // The aim and the 7 and 6 Shoot constants are the same as in AIType
                            // 17.
                            if (Enemies[i].AITimer2 >= 500)
                            {
                                Enemies[i].AITimer2 = 0;
                                float distX = Bob.X <= Enemies[i].X ? Enemies[i].X - Bob.X : Bob.X - Enemies[i].X;
                                float distY = Bob.Y <= Enemies[i].Y ? Enemies[i].Y - Bob.Y : Bob.Y - Enemies[i].Y;
                                float steps = distX <= distY ? distY / Enemies[i].ShotSpeed : distX / Enemies[i].ShotSpeed;
                                float velX = distX / steps;
                                float velY = distY / steps;
                                if (Bob.X < Enemies[i].X)
                                {
                                    velX = -velX;
                                }
                                if (Bob.Y < Enemies[i].Y)
                                {
                                    velY = -velY;
                                }
                                Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 7, Enemies[i].ShotDuration, 6, Enemies[i].ShotPower);
                            }
                        }
                        // Direction2 false moves right between X 10 and 950, with the integer step
                        // used in AIType 16.
                        if (!Enemies[i].Direction2)
                        {
                            Enemies[i].X += (int)Enemies[i].MaxXSpeed;
                            if (Enemies[i].X > 950f)
                            {
                                Enemies[i].Direction2 = true;
                            }
                        }
                        else
                        {
                            Enemies[i].X -= (int)Enemies[i].MaxXSpeed;
                            if (Enemies[i].X < 10f)
                            {
                                Enemies[i].Direction2 = false;
                            }
                        }
                        // The bob moves Y by 1 px per frame one way until BounceTimer reaches
                        // BounceMagnitude ms, then turns. For example, BounceMagnitude 400 with 16
                        // ms frames gives 25 px up, then 25 px down.
                        if (!Enemies[i].BounceDirection)
                        {
                            Enemies[i].Y--;
                            Enemies[i].BounceTimer += gameTime.ElapsedGameTime.Milliseconds;
                            if (Enemies[i].BounceTimer >= Enemies[i].BounceMagnitude)
                            {
                                Enemies[i].BounceTimer = 0;
                                Enemies[i].BounceDirection = true;
                            }
                        }
                        else
                        {
                            Enemies[i].Y++;
                            Enemies[i].BounceTimer += gameTime.ElapsedGameTime.Milliseconds;
                            if (Enemies[i].BounceTimer >= Enemies[i].BounceMagnitude)
                            {
                                Enemies[i].BounceTimer = 0;
                                Enemies[i].BounceDirection = false;
                            }
                        }
                        // The wall probe uses Y after the bob has moved it, so it reads the row
                        // the enemy is in now.
                        if (TileData[Enemies[i].Direction2
                            ? (int)Enemies[i].Y / 32 * 31 + ((int)Enemies[i].X + 16 - 14) / 32
                            : (int)Enemies[i].Y / 32 * 31 + ((int)Enemies[i].X + 16 + 14) / 32] > 0)
                        {
                            Enemies[i].Direction2 = !Enemies[i].Direction2;
                        }
                    }
                    // AIType 23 is AIType 22 on the other axis: it patrols up and down, bobs left
                    // and right, and fires the same aimed shots every 500 ms.
                    if (Enemies[i].AIType == 23)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        Enemies[i].Direction = Bob.X < Enemies[i].X;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            Enemies[i].AITimer1 = 0;
                            Enemies[i].ShootDirection = rnd.Next(0, 20);
                        }
                        if (Enemies[i].AITimer1 < 2000)
                        {
                            Enemies[i].AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                            if (Enemies[i].AITimer2 >= 500)
                            {
                                Enemies[i].AITimer2 = 0;
                                float distX = Bob.X <= Enemies[i].X ? Enemies[i].X - Bob.X : Bob.X - Enemies[i].X;
                                float distY = Bob.Y <= Enemies[i].Y ? Enemies[i].Y - Bob.Y : Bob.Y - Enemies[i].Y;
                                float steps = distX <= distY ? distY / Enemies[i].ShotSpeed : distX / Enemies[i].ShotSpeed;
                                float velX = distX / steps;
                                float velY = distY / steps;
                                if (Bob.X < Enemies[i].X)
                                {
                                    velX = -velX;
                                }
                                if (Bob.Y < Enemies[i].Y)
                                {
                                    velY = -velY;
                                }
                                Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 7, Enemies[i].ShotDuration, 6, Enemies[i].ShotPower);
                            }
                        }
                        // Direction2 false moves down between Y 10 and 694.
                        if (!Enemies[i].Direction2)
                        {
                            Enemies[i].Y += (int)Enemies[i].MaxYSpeed;
                            if (Enemies[i].Y > 694f)
                            {
                                Enemies[i].Direction2 = true;
                            }
                        }
                        else
                        {
                            Enemies[i].Y -= (int)Enemies[i].MaxYSpeed;
                            if (Enemies[i].Y < 10f)
                            {
                                Enemies[i].Direction2 = false;
                            }
                        }
                        // The sideways bob moves X by 1 px per frame and turns each time
                        // BounceTimer reaches BounceMagnitude ms.
                        if (!Enemies[i].BounceDirection)
                        {
                            Enemies[i].X--;
                            Enemies[i].BounceTimer += gameTime.ElapsedGameTime.Milliseconds;
                            if (Enemies[i].BounceTimer >= Enemies[i].BounceMagnitude)
                            {
                                Enemies[i].BounceTimer = 0;
                                Enemies[i].BounceDirection = true;
                            }
                        }
                        else
                        {
                            Enemies[i].X++;
                            Enemies[i].BounceTimer += gameTime.ElapsedGameTime.Milliseconds;
                            if (Enemies[i].BounceTimer >= Enemies[i].BounceMagnitude)
                            {
                                Enemies[i].BounceTimer = 0;
                                Enemies[i].BounceDirection = false;
                            }
                        }
                        // The vertical probe is the same as in AIType 17 and uses X after the bob.
                        if (TileData[Enemies[i].Direction2
                            ? ((int)Enemies[i].Y + 16 - 14) / 32 * 31 + (int)Enemies[i].X / 32
                            : ((int)Enemies[i].Y + 16 + 14) / 32 * 31 + (int)Enemies[i].X / 32] > 0)
                        {
                            Enemies[i].Direction2 = !Enemies[i].Direction2;
                        }
                    }
                    // Type 24 fires aimed shots every 50 ms during a 100 ms window after ShotTime.
                    if (Enemies[i].AIType == 24)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        Enemies[i].AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
                        // AITimer2 keeps counting during the wait, so the first shot fires as soon
                        // as AITimer1 reaches ShotTime.
                        if (Enemies[i].AITimer1 >= Enemies[i].ShotTime && Enemies[i].AITimer2 >= 50)
                        {
                            float distX = Bob.X <= Enemies[i].X ? Enemies[i].X - Bob.X : Bob.X - Enemies[i].X;
                            float distY = Bob.Y <= Enemies[i].Y ? Enemies[i].Y - Bob.Y : Bob.Y - Enemies[i].Y;
                            float steps = distX <= distY ? distY / Enemies[i].ShotSpeed : distX / Enemies[i].ShotSpeed;
                            float velX = distX / steps;
                            float velY = distY / steps;
                            if (Bob.X < Enemies[i].X)
                            {
                                velX = -velX;
                            }
                            if (Bob.Y < Enemies[i].Y)
                            {
                                velY = -velY;
                            }
                            Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 4, Enemies[i].ShotDuration, 3, 2);
                            Enemies[i].AITimer2 = 0;
                            // The window closes on a shot frame at or after ShotTime + 100. With
                            // 16 ms frames the shots land at about 0, 64 and 128 ms into the
                            // window, so about three per cycle.
                            if (Enemies[i].AITimer1 >= Enemies[i].ShotTime + 100)
                            {
                                Enemies[i].AITimer1 = 0;
                            }
                        }
                    }
                    // AIType 25 does not move and places a new enemy at its position every
                    // ShotTime ms.
                    if (Enemies[i].AIType == 25)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 >= Enemies[i].ShotTime)
                        {
                            // The timer restarts at 0, so spawns keep coming for as long as this
                            // enemy is active.
                            PlaceEnemy(0, 40, (int)Enemies[i].X, (int)Enemies[i].Y);
                            Enemies[i].AITimer1 = 0;
                        }
                    }
                    // AIType 26 is the same spawner as AIType 25, with a different second
                    // PlaceEnemy argument.
                    if (Enemies[i].AIType == 26)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 >= Enemies[i].ShotTime)
                        {
                            PlaceEnemy(0, 36, (int)Enemies[i].X, (int)Enemies[i].Y);
                            Enemies[i].AITimer1 = 0;
                        }
                    }
                    // AIType 27 wanders like AIType 7. From ShotTime to ShotTime + 500 ms it
                    // fires, every 100 ms, a ring of 15 shots plus one aimed shot.
                    if (Enemies[i].AIType == 27)
                    {
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        if (Enemies[i].AITimer1 > Enemies[i].ShotTime)
                        {
                            // ShootDirection counts the milliseconds between salvos here, as in
                            // AIType 7's ShotType 2.
                            Enemies[i].ShootDirection += gameTime.ElapsedGameTime.Milliseconds;
                            if (Enemies[i].ShootDirection >= 100)
                            {
                                float speed = Enemies[i].ShotSpeed;
                                // Each ring uses fixed angles of q × 0.45 rad, 0 to 6.3 rad, so
                                // every salvo has the same spacing.
                                for (int q = 0; q < 15; q++)
                                {
                                    float ringX = (float)(0.0 + speed * Math.Cos(q * 0.45f));
                                    float ringY = (float)(0.0 + speed * Math.Sin(q * 0.45f));
                                    Shoot(false, Enemies[i].X, Enemies[i].Y, ringX, ringY, 0f, 0f, 1, Enemies[i].ShotDuration, 2, Enemies[i].ShotPower);
                                }
                                float distX = Bob.X <= Enemies[i].X ? Enemies[i].X - Bob.X : Bob.X - Enemies[i].X;
                                float distY = Bob.Y <= Enemies[i].Y ? Enemies[i].Y - Bob.Y : Bob.Y - Enemies[i].Y;
                                float steps = distX <= distY ? distY / Enemies[i].ShotSpeed : distX / Enemies[i].ShotSpeed;
                                float velX = distX / steps;
                                float velY = distY / steps;
                                if (Bob.X < Enemies[i].X)
                                {
                                    velX = -velX;
                                }
                                if (Bob.Y < Enemies[i].Y)
                                {
                                    velY = -velY;
                                }
                                Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 7, Enemies[i].ShotDuration, 6, 1);
                                Enemies[i].ShootDirection = 0;
                            }
                            // Once AITimer1 reaches ShotTime + 500 the firing window ends and the
                            // wait starts over. That is about five salvos per window.
                            if (Enemies[i].AITimer1 >= 500 + Enemies[i].ShotTime)
                            {
                                Enemies[i].AITimer1 = 0;
                            }
                        }
                        // Movement and facing match AIType 7, including the 3 in 100 chance per
                        // frame of a new direction.
                        if (Enemies[i].AITimer2 == 0)
                        {
                            Enemies[i].X += (int)Enemies[i].MaxXSpeed;
                            Enemies[i].Direction = false;
                        }
                        else if (Enemies[i].AITimer2 == 1)
                        {
                            Enemies[i].X -= (int)Enemies[i].MaxXSpeed;
                            Enemies[i].Direction = true;
                        }
                        else if (Enemies[i].AITimer2 == 2)
                        {
                            Enemies[i].Y += (int)Enemies[i].MaxYSpeed;
                        }
                        else if (Enemies[i].AITimer2 == 3)
                        {
                            Enemies[i].Y -= (int)Enemies[i].MaxYSpeed;
                        }
                        if (rnd.Next(0, 100) > 96)
                        {
                            Enemies[i].AITimer2 = rnd.Next(0, 4);
                        }
                    }
                    // Type 99 chases the player diagonally at MaxXSpeed on both axes. There is
                    // about a 0.7% chance per frame that it pauses for 50 to 699
                    // ms.
                    if (Enemies[i].AIType == 99)
                    {
                        // AITimer1 is a pause countdown here. While it is positive, it drops by
                        // the frame time and the enemy holds still.
                        if (Enemies[i].AITimer1 <= 0)
                        {
                            if (rnd.Next(0, 300) > 297)
                            {
                                Enemies[i].AITimer1 = rnd.Next(50, 700);
                            }
                            // Each axis steps by MaxXSpeed toward Bob. When the enemy is level
                            // with Bob on an axis, the else branch steps negative, so it shakes by
                            // one step around Bob's coordinate.
                            if (Enemies[i].X < Bob.X)
                            {
                                Enemies[i].X += Enemies[i].MaxXSpeed;
                            }
                            else
                            {
                                Enemies[i].X -= Enemies[i].MaxXSpeed;
                            }
                            if (Enemies[i].Y < Bob.Y)
                            {
                                Enemies[i].Y += Enemies[i].MaxXSpeed;
                            }
                            else
                            {
                                Enemies[i].Y -= Enemies[i].MaxXSpeed;
                            }
                        }
                        else
                        {
                            // The pause ends on the first frame when AITimer1 is zero or below.
                            // Movement then starts again with a new pause roll.
                            Enemies[i].AITimer1 -= gameTime.ElapsedGameTime.Milliseconds;
                        }
                    }
                    // AIType 100 moves right 1 px per frame and fires an aimed shot every ShotTime
                    // ms.
                    if (Enemies[i].AIType == 100)
                    {
                        // Past X 924 it is deactivated here without going through the death
                        // branch, so it gives no kill, drop, explosion or MissionOBData write. It
                        // can still shoot during that last frame.
                        Enemies[i].X++;
                        if (Enemies[i].X > 924f)
                        {
                            Enemies[i].Active = false;
                        }
                        Enemies[i].AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                        // The aim works as in the other aimed types. Here the shot uses the 1 and
                        // 2 Shoot constants with 1 as the last argument.
                        if (Enemies[i].AITimer1 >= Enemies[i].ShotTime)
                        {
                            Enemies[i].AITimer1 = 0;
                            float distX = Bob.X <= Enemies[i].X ? Enemies[i].X - Bob.X : Bob.X - Enemies[i].X;
                            float distY = Bob.Y <= Enemies[i].Y ? Enemies[i].Y - Bob.Y : Bob.Y - Enemies[i].Y;
                            float steps = distX <= distY ? distY / Enemies[i].ShotSpeed : distX / Enemies[i].ShotSpeed;
                            float velX = distX / steps;
                            float velY = distY / steps;
                            if (Bob.X < Enemies[i].X)
                            {
                                velX = -velX;
                            }
                            if (Bob.Y < Enemies[i].Y)
                            {
                                velY = -velY;
                            }
                            Shoot(false, Enemies[i].X, Enemies[i].Y, velX, velY, 0f, 0f, 1, Enemies[i].ShotDuration, 2, 1);
                        }
                    }
                }
            }
        }

    }
}
