/*
 * Spawns an enemy by claiming the first inactive slot in the Enemies pool and copying that type's
 * template from EnemyClasses into it, along with the given position and tile reference. If no slot
 * below NumOfEnemies is free, the call does nothing and the spawn is dropped.
 */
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
        /// <summary>
        /// EnemyType must be a valid index into EnemyClasses.
        /// </summary>
        private void PlaceEnemy(int TileRef, byte EnemyType, int X, int Y)
        {
            for (int i = 0; i < NumOfEnemies; i++)
            {
                // The first inactive slot wins, and the return below stops the loop, so one call
                // fills at most one slot.
                if (!Enemies[i].Active)
                {
                    Enemies[i].Active = true;
                    Enemies[i].AccX = EnemyClasses[EnemyType].AccX;
                    Enemies[i].AccY = EnemyClasses[EnemyType].AccY;
                    Enemies[i].MaxXSpeed = EnemyClasses[EnemyType].MaxXSpeed;
                    Enemies[i].MaxYSpeed = EnemyClasses[EnemyType].MaxYSpeed;
                    Enemies[i].Life = EnemyClasses[EnemyType].Life;
                    Enemies[i].AIType = EnemyClasses[EnemyType].AIType;
                    Enemies[i].ShotDuration = EnemyClasses[EnemyType].ShotDuration;
                    Enemies[i].ShotTime = EnemyClasses[EnemyType].ShotTime;
                    Enemies[i].ShotSpeed = EnemyClasses[EnemyType].ShotSpeed;
                    Enemies[i].TileRef = TileRef;
                    Enemies[i].Art = EnemyClasses[EnemyType].Art;
                    Enemies[i].X = X;
                    Enemies[i].Y = Y;
                    // Per-spawn state is reset so that timers, hat, costume and shoot direction
                    // left by the slot's previous enemy don't carry over.
                    Enemies[i].AITimer1 = 0;
                    Enemies[i].AITimer2 = 0;
                    Enemies[i].Invincible = EnemyClasses[EnemyType].Invincible;
                    Enemies[i].ShotPower = EnemyClasses[EnemyType].ShotPower;
                    Enemies[i].ShotType = EnemyClasses[EnemyType].ShotType;
                    Enemies[i].ScrapType1 = EnemyClasses[EnemyType].ScrapType1;
                    Enemies[i].ScrapType2 = EnemyClasses[EnemyType].ScrapType2;
                    Enemies[i].HatRef = 0;
                    Enemies[i].CostumeRef = 0;
                    Enemies[i].ShootDirection = 0;
                    Enemies[i].BounceDirection = false;
                    // The bounce starts halfway through its range; a magnitude of 10, for example,
                    // gives a starting timer of 5.
                    Enemies[i].BounceTimer = EnemyClasses[EnemyType].BounceMagnitude / 2;
                    Enemies[i].BounceMagnitude = EnemyClasses[EnemyType].BounceMagnitude;
                    // Type 2 starts fully transparent with its fade direction cleared, while every
                    // other type starts fully opaque.
                    if (EnemyType != 2) { Enemies[i].Alpha = 1; } else { Enemies[i].Alpha = 0; Enemies[i].AITimer1 = 0; Enemies[i].FadeDirection = false; };
                    return;
                }
            }
        }
    }
}
