/*
 * Runs the demon boss fight as a class nested in Game1 that reads and writes Game1's shared state:
 * BossLife, MissionClear, GamePaused, the Shots array, SFXVolume, sounds, Shoot, Explode and
 * PlaceDamageText. Each frame RunAI moves the boss through a five-step cycle. In step 0 the hands
 * wander and fire aimed shots. In step 1 the body fades in and releases a wall of shots. Step 2 is
 * the only window in which the body can be hurt. Step 3 fires a spiral, and step 4 fades the body
 * out. RunCollision reports contact with Bob, DamageandDeath applies friendly shots and starts the
 * death countdown, and Draw renders the body and hands using Alpha and that countdown.
 */
using System;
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
		#region Boss Class
		
		#region Initalize Class
		public partial class DemonClass
		{
			/// <summary>
			/// Mirrored into BossLife on every RunAI call. It drops only through ShotCheck during
			/// step 2.
			/// </summary>
			public int Life = 500;
			Random randNum = new Random();

			
			public int AnimTimer = 0;
			public byte Direction = 0;
			
			public float MainX = 0;
			public float MainY = 0;
			/// <summary>
			/// Used as the shot hit box and the explosion scatter area. Bob's contact box is inset
			/// from it by 40 px on each side.
			/// </summary>
			public int BodyWidth = 236;
			public int BodyHeight = 308;

			public int BodyColWidth = 236;
			public int BodyColHeight = 308;




			#region AI/Enemy Variables
			/// <summary>
			/// AITimer drives the step changes and is reset at each one. AITimer2 re-rolls the hand
			/// directions every 700 ms.
			/// </summary>
			public int AITimer = 0;
			public int AITimer2 = 0;
			public int ShootTimer = 0;
			public bool ShootMode = false;
			public int ShootCount = 0;
			public bool PlantEnemy = false;
			public int AIStep = 0;
			
			public float MovementSpeed = 6f;

			/// <summary>
			/// Strength of the red hit flash. A hit sets it to 0.8 and each RunAI call lowers it by
			/// 0.05, so it lasts about 16 calls.
			/// </summary>
			private float BodyDamage = 0f;
			public bool BodyDead = false;
			/// <summary>
			/// Set to 5000 ms on the first frame of death and counted down in DamageandDeath. While
			/// it is above 0, explosions spawn every frame.
			/// </summary>
			int BodyDeathTimer = 0;

			/// <summary>
			/// Milliseconds to wait after the death explosions end before the mission is marked
			/// clear.
			/// </summary>
			int ClearTimer = 2500;

			float XVector = 0;
			float YVector = 0;
			
			/// <summary>
			/// Spiral shot counter. Each shot is fired at ShootDirection * 0.44 rad, which gives
			/// about 14 shots per turn.
			/// </summary>
			int ShootDirection = 0;
			int FlashAttackTime = 0;
			/// <summary>
			/// Body visibility, changed only in steps of 0.25. Because 0.25 is exact in float, the
			/// == 1 and == 0 checks are reliable. The body collides and takes damage only at
			/// exactly 1.
			/// </summary>
			float Alpha = 0;
			int AlphaTimer = 0;
			public Texture2D[] Art = new Texture2D[3];

			/// <summary>
			/// Top-left corners of the 100x100 hand boxes. Offset +34 is the point shots are fired
			/// from.
			/// </summary>
			Vector2 Hand1Pos = new Vector2(0, 0);
			Vector2 Hand2Pos = new Vector2(0, 0);

			Vector2 Hand1Vec = new Vector2(0, 0);
			Vector2 Hand2Vec = new Vector2(0, 0);

			/// <summary>
			/// LifePlant and FlashAttack are cleared at the start of every RunAI call, so each
			/// stays true only until the next call.
			/// </summary>
			public bool FlashAttack = false;

			public bool LifePlant = false;
			int LifePlantTimer = 0;
			#endregion
			#endregion
			#region RunBody

			public void RunAI(GameTime gameTime, int BobX, int BobY)
			{
				LifePlant = false;
				FlashAttack = false;

				AITimer += gameTime.ElapsedGameTime.Milliseconds;
				AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
				ShootTimer += gameTime.ElapsedGameTime.Milliseconds;

				// The clamp affects only the shared display value; Life itself can go negative.
				BossLife = Life;
				if (BossLife < 0)
					BossLife = 0;

				
				// The clear countdown starts only after the 5 s death explosions have finished.
				if (BodyDead && BodyDeathTimer <= 00)
				{
					ClearTimer -= gameTime.ElapsedGameTime.Milliseconds;

					if (ClearTimer <= 0)
					{
						MissionClear = true;
						GamePaused = true;
					}
				}


				if (BodyDamage > 0)
					BodyDamage -= 0.05f;


				if (BodyDeathTimer > 0)
				{
					Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
					Explode(1, MainX + randNum.Next(0, BodyWidth), MainY + randNum.Next(0, BodyHeight));
					
					Explosion1.Play(SFXVolume, 0f, 0f);
				}


				// Death effects above still run, but all AI and attacks stop.
				if (BodyDead == true)
					return;

				// After 10 s of wandering the body starts to fade in.
				if (AIStep == 0 && AITimer > 10000)
				{
					AIStep = 1;
					AITimer = 0;
				}
				if (AIStep == 1 && AITimer > 200)
				{
					AITimer = 0;
					Alpha += 0.25f;

					// Reached after four 200 ms steps, about 0.8 s.
					if (Alpha == 1)
					{
						AIStep = 2;

						// Fires 24 rows spaced 43 px apart from both side edges (x = -32 and x =
						// 1024). Horizontal speeds are 2 to 8, because Next's upper bound is
						// exclusive.
						for (int l = 0; l < 24; l++)
						{
							Shoot(false, -32, l * 43, randNum.Next(2, 9), 0, 0, 0, 2, 4000, 3, 4);
							Shoot(false, 32 * 32, l * 43, -randNum.Next(2, 9), 0, 0, 0, 2, 4000, 3, 4);
						}
						
						FlashAttack = true;
					}
				}
				// Step 2 is the 2 s window in which the body is vulnerable. Step 3 then fires the
				// spiral for 3 s.
				if (AIStep == 2 && AITimer > 2000)
				{
					AITimer = 0;
					AIStep = 3;
				}
				if (AIStep == 3 && AITimer > 3000)
				{
					AITimer = 0;
					AIStep = 4;
				}
				if (AIStep == 4 && AITimer > 200)
				{
					AITimer = 0;
					Alpha -= 0.25f;

					if (Alpha == 0)
						AIStep = 0;
				}

				#region MovementMethods

				if (AIStep == 0)
				{
					Hand1Pos += Hand1Vec;
					Hand2Pos += Hand2Vec;


					// Keeps each hand box inside the 1024x768 area, x 1..924 and y 1..668.
					if (Hand1Pos.X < 1)
						Hand1Pos.X = 1;
					if (Hand1Pos.X > 32 * 32 - 100)
						Hand1Pos.X = 32 * 32 - 100;
					if (Hand1Pos.Y < 1)
						Hand1Pos.Y = 1;
					if (Hand1Pos.Y > 32 * 24 - 100)
						Hand1Pos.Y = 32 * 24 - 100;

					if (Hand2Pos.X < 1)
						Hand2Pos.X = 1;
					if (Hand2Pos.X > 32 * 32 - 100)
						Hand2Pos.X = 32 * 32 - 100;
					if (Hand2Pos.Y < 1)
						Hand2Pos.Y = 1;
					if (Hand2Pos.Y > 32 * 24 - 100)
						Hand2Pos.Y = 32 * 24 - 100;

					// Raises LifePlant once every 900 ms while wandering.
					LifePlantTimer += gameTime.ElapsedGameTime.Milliseconds;
					if (LifePlantTimer > 900)
					{
						LifePlant = true;
						LifePlantTimer = 0;
					}
				}
				
				
				if (AITimer2 >= 700 && AIStep == 0)
				{
					AITimer2 = 0;

					float Speed = MovementSpeed;

					// 0..99 times 0.06 gives 0 to 5.94 rad, nearly a full circle.
					int RandAngle = randNum.Next(0, 100);

					Hand1Vec.X = (float)(0 + (Speed) * Math.Cos(RandAngle * 0.06f));
					Hand1Vec.Y = (float)(0 + (Speed) * Math.Sin(RandAngle * 0.06f));

					RandAngle = randNum.Next(0, 100);
					Hand2Vec.X = (float)(0 + (Speed) * Math.Cos(RandAngle * 0.06f));
					Hand2Vec.Y = (float)(0 + (Speed) * Math.Sin(RandAngle * 0.06f));
				}



				


				// Each frame the hands ease 1/20 of the remaining distance toward the bottom
				// corners: hand 1 toward (0, 768) and hand 2 toward (924, 768).
				if (AIStep == 1 || AIStep == 2)
				{
					if (Hand1Pos.X > 0)
						Hand1Pos.X -= Hand1Pos.X / 20;
					if (Hand1Pos.Y < 24 * 32)
						Hand1Pos.Y += (float)((24 * 32 - Hand1Pos.Y) / 20);
					if (Hand2Pos.X < 32 * 32 - 100)
						Hand2Pos.X += (float)((32 * 32 - 100 - Hand2Pos.X) / 20);
					if (Hand2Pos.Y < 24 * 32)
						Hand2Pos.Y += (float)((24 * 32 - Hand2Pos.Y) / 20);
				}

				// Eases the hands toward (100, 618) and (824, 618). Each axis moves only from the
				// side its condition checks.
				if (AIStep == 3 || AIStep == 4)
				{
					if (Hand1Pos.X < 100)
						Hand1Pos.X += (float)((100 - Hand1Pos.X) / 20);
					if (Hand1Pos.Y > 32 * 24 - 150)
						Hand1Pos.Y -= (float)((Hand1Pos.Y - (32 * 24 - 150)) / 20);
					if (Hand2Pos.X > 32 * 32 - 200)
						Hand2Pos.X -= (float)((Hand2Pos.X - (32 * 32 - 200)) / 20);
					if (Hand2Pos.Y > 32 * 24 - 150)
						Hand2Pos.Y -= (float)((Hand2Pos.Y - (32 * 24 - 150)) / 20);
				}
				#endregion


				if (AIStep == 0)
				{
					// ShootTimer was already advanced at the top of RunAI, so here it grows twice
					// per frame and passes 515 after about 258 ms of game time.
					ShootTimer += gameTime.ElapsedGameTime.Milliseconds;

					if (ShootTimer > 515)
					{
						// Adds a jitter of -10..9 px to the aim point.
						BobX += randNum.Next(-10, 10);
						BobY += randNum.Next(-10, 10);
						float xDistance, yDistance, Speed;
						float xvec, yvec;
						xDistance = (BobX <= Hand1Pos.X + 34) ? Hand1Pos.X + 34 - BobX : BobX - (Hand1Pos.X + 34);
						yDistance = (BobY <= Hand1Pos.Y + 34) ? Hand1Pos.Y + 34 - BobY : BobY - (Hand1Pos.Y + 34);


						// Dividing by the larger distance / 7 makes the larger velocity component
						// 7. For example, dx 140 and dy 70 give Speed 20, so the velocity is (7,
						// 3.5).
						Speed = xDistance <= yDistance ? yDistance / 7 : xDistance / 7;
						xvec = xDistance / Speed;
						yvec = yDistance / Speed;

						if (BobX < Hand1Pos.X + 34)
							xvec = -xvec;
						if (BobY < Hand1Pos.Y + 34)
							yvec = -yvec;

						Shoot(false, Hand1Pos.X + 34, Hand1Pos.Y + 34, xvec, yvec, 0, 0, 7, 4000 * 2, 6, 1);



						xDistance = (BobX <= Hand2Pos.X + 34) ? Hand2Pos.X + 34 - BobX : BobX - (Hand2Pos.X + 34);
						yDistance = (BobY <= Hand2Pos.Y + 34) ? Hand2Pos.Y + 34 - BobY : BobY - (Hand2Pos.Y + 34);


						Speed = xDistance <= yDistance ? yDistance / 7 : xDistance / 7;
						xvec = xDistance / Speed;
						yvec = yDistance / Speed;

						if (BobX < Hand2Pos.X + 34)
							xvec = -xvec;
						if (BobY < Hand2Pos.Y + 34)
							yvec = -yvec;

						Shoot(false, Hand2Pos.X + 34, Hand2Pos.Y + 34, xvec, yvec, 0, 0, 7, 4000 * 2, 6, 1);
						ShootTimer = 0;
					}
				}
				if (AIStep == 3)
				{
					ShootTimer += gameTime.ElapsedGameTime.Milliseconds;

					if (ShootTimer > 115)
					{
						float Speed = 8f;
						// (118, 154) is the centre of the 236x308 body.
						Shoot(false, MainX + 118, MainY + 154, (float)(0 + (Speed) * Math.Cos(ShootDirection * 0.44f)), (float)(0 + (Speed) * Math.Sin(ShootDirection * 0.44f)), 0, 0, 4, 4000, 4, 3);
						ShootDirection++;
						ShootTimer = 0;
					}

				}








			}
			#endregion
			#region Collision
			/// <summary>
			/// The body counts only when fully visible, using its box inset by 40 px (156x228). The
			/// hands always count.
			/// </summary>
			public bool RunCollision(float BobX, float BobY)
			{
				bool Collide = false;

				if (Alpha == 1 && DetectCollision(MainX + 40, MainY + 40, BodyWidth - 80, BodyHeight - 80, BobX, BobY))
					Collide = true;

				if (DetectCollision(Hand1Pos.X, Hand1Pos.Y, 100, 100, BobX, BobY))
					Collide = true;
				if (DetectCollision(Hand2Pos.X, Hand2Pos.Y, 100, 100, BobX, BobY))
					Collide = true;


				return Collide;
			}
			/// <summary>
			/// Tests one point, Bob's position plus 16, with strict bounds, so a point on the edge
			/// misses.
			/// </summary>
			public bool DetectCollision(float DetX, float DetY, int Width, int Height, float BobX, float BobY)
			{
				BobX += 16;
				BobY += 16;

				if (BobX > DetX && BobX < DetX + Width && BobY > DetY && BobY < DetY + Height)
					return true;

				return false;
			}
			#endregion
			/// <summary>
			/// BodyDeathTimer is reset to 5000 only on the first call with Life &lt;= 0; later
			/// calls just count it down.
			/// </summary>
			public void DamageandDeath(GameTime gameTime)
			{
				ShotCheck(MainX, MainY, BodyWidth, BodyHeight, 0);

				if (Life <= 0)
				{
					if (!BodyDead)
						BodyDeathTimer = 5000;
					BodyDeathTimer -= gameTime.ElapsedGameTime.Milliseconds;
					BodyDead = true;
				}
			}
			/// <summary>
			/// Any active friendly shot inside the rectangle is removed, even when it does no
			/// damage. Damage applies only to Part 0, while alive, fully visible and in step 2.
			/// When visible in other steps, the shot plays the Dink sound instead.
			/// </summary>
			public void ShotCheck(float DetX, float DetY, int Width, int Height, int Part)
			{
				for (int k = 0; k < NumOfMaxShots; k++)
				{
					if (Shots[k].Friendly && Shots[k].Active)
					{
						if (Shots[k].X + 16 > DetX && Shots[k].X + 16 < DetX + Width && Shots[k].Y + 16 > DetY && Shots[k].Y + 16 < DetY + Height)
						{
							if (Part == 0 && !BodyDead)
							{
								if (Alpha == 1 && AIStep == 2)
								{
									BodyDamage = 0.8f;
									SavedData.GoodShots++;

									Shots[k].Active = false;
									Explode(Shots[k].ExplosionType, Shots[k].X, Shots[k].Y);
									Life -= Shots[k].Power;
									EnemyHurt.Play(SFXVolume, 0f, 0f);

									PlaceDamageText((int)MainX + 64, (int)MainY + 64, Shots[k].Power);
								}
								if (Alpha == 1 && AIStep != 2)
									Dink.Play(SFXVolume, 0f, 0f);
									

							}

							Shots[k].Active = false;
						}
					}
				}

			}



			/// <summary>
			/// While dying, the sprites are tinted black with strength BodyDeathTimer * 0.001. This
			/// reaches 1 at 1000 ms and falls to 0 (invisible) at the end.
			/// </summary>
			public void Draw(SpriteBatch spriteBatch)
			{
				Color Shade = Color.White;
				Color ShadeFade = Color.White;
				Color ShadeDead = Color.White;
				if (BodyDead)
				{
					
					if (BodyDeathTimer <= 0)
						ShadeDead = Color.Black * (0);
					else
						ShadeDead = Color.Black * (BodyDeathTimer * 0.001f);
				}

				// Art[1] is the body frame used during the spiral step.
				if (AIStep != 3)
					spriteBatch.Draw(Art[0], new Vector2(MainX, MainY), ShadeDead * Alpha);
				else
					spriteBatch.Draw(Art[1], new Vector2(MainX, MainY), ShadeDead * Alpha);

				spriteBatch.Draw(Art[2], new Vector2(Hand1Pos.X, Hand1Pos.Y), ShadeDead);
				spriteBatch.Draw(Art[2], new Vector2(Hand2Pos.X, Hand2Pos.Y), ShadeDead);

				// Red overlay drawn with strength BodyDamage.
				if (BodyDamage > 0)
					spriteBatch.Draw(Art[AnimTimer / 120], new Vector2(MainX, MainY), Color.Red * BodyDamage);

				
			}
		}
		#endregion
		
	}
}
