/*
 * Draws one frame of the current map into a single sprite batch, and sets up the point lights for
 * the scene. It also holds the shared static pools for effects and the game flags. Every map layer
 * is a 31 by 23 grid of 32 pixel cells, and the current map's cells start at CurrentMap times 713
 * in each layer array. SetupLights clears every light slot and then hands each light to
 * PlantLight, which takes the first free slot and copies its color from LightIndex, the table that
 * SetupLightTypes fills. The file also has an outlined text helper, a toggle for the window close
 * button and the Silicon Worm reset.
 */
using System;
using System.Xml.Serialization;
using Steamworks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace Super_Mega_Bob
{
	/// <summary>
	/// This is the main type for your game
	/// </summary>
	public partial class Game1 : Microsoft.Xna.Framework.Game
	{
		// Effects
		static Shot[] Shots = new Shot[NumOfMaxShots];
		static Explosion[] Explosions = new Explosion[NumOfMaxExplosions];
		static Laser[] Lasers = new Laser[NumOfMaxLasers];
		static DamageText[] DamageTexts = new DamageText[NumOfDamageTexts];

		// Sounds
		static float SFXVolume = 1f;
		static bool GamePaused = false;

		// Data
		static bool MissionClear = false;
		static int BossLife = 0;
		/// <summary>
		/// ResetTheWorm sets this to the worm's starting body life, so a life bar can be scaled
		/// against it.
		/// </summary>
		static int MaxBossLife = 0;
		static SaveData SavedData = new SaveData();

		// Shade
		public static BlendState BlendBlack = new BlendState()
		{
			ColorBlendFunction = BlendFunction.Add,
			ColorDestinationBlend = Blend.One,
			ColorSourceBlend = Blend.One,
			AlphaBlendFunction = BlendFunction.Add,
			AlphaDestinationBlend = Blend.One,
			AlphaSourceBlend = Blend.SourceAlpha
		};
		
		#region Game

		/// <summary>
		/// Draws back to front inside one Begin/End pair, so each later layer covers the earlier
		/// ones: background layers, tiles, pickups, citizens, bombs, Bob with costume and hat,
		/// enemies, bosses, shots, lasers, explosions, rain fuzz, overworld layers and raindrops
		/// last.
		/// </summary>
		private void DrawColorMap()
		{
			spriteBatch.Begin();

			// Each grid loop turns cell i into column i % 31 and row i / 31; for example i = 40
			// gives column 9, row 1, drawn at (288, 32).
			int i;

			// Animated Backgrounds
			for (i = 0; i < 31 * 23; i++)
				spriteBatch.Draw(BG2Art[BG2Data[i + CurrentMap * 31 * 23]], 
					new Vector2((i % 31) * 32f, (i / 31) * 32f), Color.White);

			// Backgrounds

			for (i = 0; i < 31 * 23; i++)
				spriteBatch.Draw(BGArt[BGData[i + CurrentMap * 31 * 23]],
					new Vector2((i % 31) * 32f, (i / 31) * 32f), Color.White);


			// Backgrounds
			for (i = 0; i < 31 * 23; i++)
				spriteBatch.Draw(ShopArt[ShopData[i + CurrentMap * 31 * 23]],
					new Vector2((i % 31) * 32f, (i / 31) * 32f), Color.White);

			// Animated Tiles
			for (i = 0; i < 31 * 23; i++)
			{
				// A value of 0 leaves the cell empty. Other ids own four frames each; for example
				// id 3 with GlobalAnimTimer 120 uses frame 3 * 4 + 2 = 14.
				if (AnimBGData[i + CurrentMap * 31 * 23] > 0)
					spriteBatch.Draw(AnimBGArt[AnimBGData[i + CurrentMap * 31 * 23] * 4 + (GlobalAnimTimer / 50)],
					new Vector2((i % 31) * 32f, (i / 31) * 32f), Color.White);
			}

			// Tiles
			for (i = 0; i < 31 * 23; i++)
				spriteBatch.Draw(TileArt[TileData[i + CurrentMap * 31 * 23]],
					new Vector2((i % 31) * 32f, (i / 31) * 32f), Color.White);

			// scraps
			for (i = 0; i < 90; i++)
			{
				// Scraps and coins use fixed 90 slot pools. Multiplying white by Fader scales
				// every channel, so a falling Fader fades the item out.
				if (Scraps[i].Active)
					spriteBatch.Draw(ScrapArt[Scraps[i].ScrapRef * 4 + (GlobalObjectAnimTimer / 100)], new Vector2((float)Scraps[i].X, (float)Scraps[i].Y), Color.White * Scraps[i].Fader);
			}

			for (i = 0; i < 90; i++)
			{
				if (Coins[i].Active)
					spriteBatch.Draw(CoinArt[Coins[i].ScrapRef * 4 + (GlobalObjectAnimTimer / 100)], new Vector2((float)Coins[i].X, (float)Coins[i].Y), Color.White * Coins[i].Fader);
			}

			// A citizen's Art is added straight to the timer frame, not multiplied, so it already
			// holds the index of its first frame.
			for (i = 0; i < MaxNumOfCitizens; i++)
			{
				if (Citizens[i].Active)
					spriteBatch.Draw(CitArt[Citizens[i].Art + (GlobalObjectAnimTimer / 100)], new Vector2(Citizens[i].X, Citizens[i].Y), Color.White);
			}

			for (i = 0; i < 10; i++)
			{
				// All bombs share one animation, picked only from the object timer divided by 200.
				if (Bombs[i].Active)
					spriteBatch.Draw(BombArt[GlobalObjectAnimTimer / 200], new Vector2((float)Bombs[i].X, (float)Bombs[i].Y), Color.White);
			}

			// Bob
			if (!Bob.Direction)
			{
				// When Direction is false Bob uses frames 0 to 3, and when it is true he uses 4 to
				// 7. While DamageTimer is above zero, a second copy tinted red by that amount is
				// drawn on top as a hit flash.
				spriteBatch.Draw(BobArt[GlobalObjectAnimTimer / 100], new Vector2(Bob.X, Bob.Y), Color.White);
				if (Bob.DamageTimer > 0)
					spriteBatch.Draw(BobArt[GlobalObjectAnimTimer / 100], new Vector2(Bob.X, Bob.Y), Color.Red * Bob.DamageTimer);
			}
			else
			{
				spriteBatch.Draw(BobArt[GlobalObjectAnimTimer / 100 + 4], new Vector2(Bob.X, Bob.Y), Color.White);
				if (Bob.DamageTimer > 0)
					spriteBatch.Draw(BobArt[GlobalObjectAnimTimer / 100 + 4], new Vector2(Bob.X, Bob.Y), Color.Red * Bob.DamageTimer);
			}

			// Costumes

			if (Bob.CostumeRef > 0)
			{
				if (!Bob.Direction)
				{
					// CostumeRef 0 means no costume, so ids are shifted down by one, and each
					// costume owns 8 frames. For example, CostumeRef 2 with timer 250 facing the
					// other way gives 8 + 2 + 4 = 14.
					spriteBatch.Draw(CostumeArt[(Bob.CostumeRef - 1) * 8 + (GlobalObjectAnimTimer / 100)], new Vector2(Bob.X, Bob.Y), Color.White);
					if (Bob.DamageTimer > 0)
						spriteBatch.Draw(CostumeArt[(Bob.CostumeRef - 1) * 8 + (GlobalObjectAnimTimer / 100)], new Vector2(Bob.X, Bob.Y), Color.Red * Bob.DamageTimer);
 				}
				else
				{
					spriteBatch.Draw(CostumeArt[(Bob.CostumeRef - 1) * 8 + (GlobalObjectAnimTimer / 100) + 4], new Vector2(Bob.X, Bob.Y), Color.White);
					if (Bob.DamageTimer > 0)
						spriteBatch.Draw(CostumeArt[(Bob.CostumeRef - 1) * 8 + (GlobalObjectAnimTimer / 100) + 4], new Vector2(Bob.X, Bob.Y), Color.Red * Bob.DamageTimer);
				}
			}

			if (Bob.HatRef > 0)
			{
				if (!Bob.Direction)
				{
					// The hat uses the same 8 frame layout as costumes but is drawn 22 pixels
					// above Bob's position.
					spriteBatch.Draw(HatArt[(Bob.HatRef - 1) * 8 + (GlobalObjectAnimTimer / 100)], 
						new Vector2(Bob.X, Bob.Y - 22f), Color.White);
					if (Bob.DamageTimer > 0)
						spriteBatch.Draw(HatArt[(Bob.HatRef - 1) * 8 + (GlobalObjectAnimTimer / 100)],
							new Vector2(Bob.X, Bob.Y - 22f), Color.Red * Bob.DamageTimer);
				}
				else
				{
					spriteBatch.Draw(HatArt[(Bob.HatRef - 1) * 8 + (GlobalObjectAnimTimer / 100) + 4], 
						new Vector2(Bob.X, Bob.Y - 22f), Color.White);
					if (Bob.DamageTimer > 0)
						spriteBatch.Draw(HatArt[(Bob.HatRef - 1) * 8 + (GlobalObjectAnimTimer / 100) + 4], 
							new Vector2(Bob.X, Bob.Y - 22f), Color.Red * Bob.DamageTimer);
				}
			}

			// Enemies
			for (i = 0; i < 90; i++)
			{
				if (Enemies[i].Active)
				{
					if (!Enemies[i].Direction)
					{
						// Enemies are tinted by their own Alpha, and the red damage overlay
						// ignores that Alpha.
						spriteBatch.Draw(ObjectArt[Enemies[i].Art * 8 + (GlobalObjectAnimTimer / 100)], 
							new Vector2(Enemies[i].X, Enemies[i].Y), Color.White * Enemies[i].Alpha);
						if (Enemies[i].DamageTimer > 0)
							spriteBatch.Draw(ObjectArt[Enemies[i].Art * 8 + (GlobalObjectAnimTimer / 100)], 
								new Vector2(Enemies[i].X, Enemies[i].Y), Color.Red * Enemies[i].DamageTimer);
					}
					else
					{
						spriteBatch.Draw(ObjectArt[Enemies[i].Art * 8 + (GlobalObjectAnimTimer / 100) + 4], 
							new Vector2(Enemies[i].X, Enemies[i].Y), Color.White * Enemies[i].Alpha);
						if (Enemies[i].DamageTimer > 0)
							spriteBatch.Draw(ObjectArt[Enemies[i].Art * 8 + (GlobalObjectAnimTimer / 100) + 4], 
								new Vector2(Enemies[i].X, Enemies[i].Y), Color.Red * Enemies[i].DamageTimer);
					}
						
				}
			}

			// Boss

			if (BossMission)
				DrawBoss(BossRef);

			if (Miniboss.Active)
			{
				int offSet;
				// For the miniboss, a false Direction adds 4, the opposite of the choice made for
				// Bob and for enemies.
				if (!Miniboss.Direction)
					offSet = 4;
				else
					offSet = 0;
				spriteBatch.Draw(MBArt[Miniboss.Art * 8 + (GlobalObjectAnimTimer / 100) + offSet], new Vector2(Miniboss.X, Miniboss.Y), Color.White);
				if (Miniboss.DamageTimer > 0)
					spriteBatch.Draw(MBArt[Miniboss.Art * 8 + (GlobalObjectAnimTimer / 100) + offSet], new Vector2(Miniboss.X, Miniboss.Y), Color.Red * Miniboss.DamageTimer);
			}

			// Shots
			for (i = 0; i < NumOfMaxShots; i++)
			{
				if (Shots[i].Active)
					spriteBatch.Draw(ShotArt[Shots[i].Art * 4 + (GlobalAnimTimer / 50)], new Vector2(Shots[i].X, Shots[i].Y), Color.White);
			}

			// Lasers
			for (i = 0; i < 100; i++)
			{
				// Lasers with Direction 0 or 2 stretch the even texture to Width by 32. The others
				// stretch the next texture to 32 by Height. Both use the laser's own color.
				if (Lasers[i].Timer > 0 && Lasers[i].Show)
				{
					if (Lasers[i].Direction == 0 || Lasers[i].Direction == 2)
						spriteBatch.Draw(LaserArt[Lasers[i].Type * 2], new Rectangle(Lasers[i].X, Lasers[i].Y, Lasers[i].Width, 32),
							new Color(Lasers[i].R, Lasers[i].G, Lasers[i].B, Lasers[i].Alpha));
					else
						spriteBatch.Draw(LaserArt[Lasers[i].Type * 2 + 1], new Rectangle(Lasers[i].X, Lasers[i].Y, 32, Lasers[i].Height),
							new Color(Lasers[i].R, Lasers[i].G, Lasers[i].B, Lasers[i].Alpha));
				}
				else if (Lasers[i].Timer > 0 && !Lasers[i].Show)
				{
					// A laser whose timer still runs but whose Show is false is drawn the same
					// way, with its alpha lowered by 0.4.
					if (Lasers[i].Direction == 0 || Lasers[i].Direction == 2)
						spriteBatch.Draw(LaserArt[Lasers[i].Type * 2], new Rectangle(Lasers[i].X, Lasers[i].Y, Lasers[i].Width, 32),
							new Color(Lasers[i].R, Lasers[i].G, Lasers[i].B, Lasers[i].Alpha - 0.4f));
					else
						spriteBatch.Draw(LaserArt[Lasers[i].Type * 2 + 1], new Rectangle(Lasers[i].X, Lasers[i].Y, 32, Lasers[i].Height),
							new Color(Lasers[i].R, Lasers[i].G, Lasers[i].B, Lasers[i].Alpha - 0.4f));
				}
			}

			// Explosions
			for (i = 0; i < 1000; i++)
			{
				// Each explosion steps through its four frames with its own AnimTimer, so
				// explosions do not share a frame.
				if (Explosions[i].Active)
					spriteBatch.Draw(ExplosionArt[Explosions[i].Art * 4 + (Explosions[i].AnimTimer / 50)], new Vector2(Explosions[i].X, Explosions[i].Y), Color.White);
			}

			// Rain Fuzz

			for (i = 0; i < 31 * 23; i++)
			{
				// Only cells marked in RainData get the fuzz overlay, faded by the shared
				// RainAlpha.
				if (RainData[i + CurrentMap * 31 * 23] > 0)
					spriteBatch.Draw(RainFuzz[GlobalAnimTimer / 50], new Vector2((i % 31) * 32f, (i / 31) * 32f), Color.White * RainAlpha);
			}

			// Overworld Animated

			for (i = 0; i < 31 * 23; i++)
			{
				// The overworld layers are drawn after every entity, so their tiles can cover Bob,
				// enemies and effects.
				if (AnimOVData[i + CurrentMap * 31 * 23] > 0)
					spriteBatch.Draw(AnimOVArt[AnimOVData[i + CurrentMap * 31 * 23] * 4 + (GlobalAnimTimer / 50)],
					new Vector2((i % 31) * 32f, (i / 31) * 32f), Color.White);
			}

			// Overworld
			for (i = 0; i < 31 * 23; i++)
				spriteBatch.Draw(OVArt[OVData[i + CurrentMap * 31 * 23]],
					new Vector2((i % 31) * 32f, (i / 31) * 32f), Color.White);

			// Rain

			for (i = 0; i < 500; i++)
			{
				if (Rains[i].Active)
					spriteBatch.Draw(RainDrop, new Vector2((float)Rains[i].X, (float)Rains[i].Y), Color.White * RainAlpha);
			}

			// End submits every queued sprite. A drawing method called between Begin and End must
			// not start its own batch.
			spriteBatch.End();
		}

		/// <summary>
		/// PlantLight picks colors from this table by index, so a light number must stay within 0
		/// to 7.
		/// </summary>
		private void SetupLightTypes()
		{
			LightIndex[0] = new Vector4(1f, .6f, .3f, 1f); //Orange
			LightIndex[1] = new Vector4(1f, .1f, .1f, 1f); //Red
			LightIndex[2] = new Vector4(.1f, 1, .1f, 1f); //Green
			LightIndex[3] = new Vector4(.1f, .1f, 1, 1f); //Blue
			LightIndex[4] = new Vector4(1f, .1f, 1f, 1f); //Magenta
			LightIndex[5] = new Vector4(1f, 1f, .1f, 1f); //Yellow
			LightIndex[6] = new Vector4(.1f, 1f, 1f, 1f); //Cyan
			LightIndex[7] = new Vector4(1f, 1f, 1f, 1f); //White

		}

		private void SetupLights()
		{
			ClearLights();
			// Bob's light is planted first, right after the clear, so it gets a slot whenever any
			// slot exists. It also sits higher at z 200, while the other lights use 100.
			PlantLight(6, new Vector3(Bob.X, Bob.Y, 200f));

			// With BossRef 0, the worm's body gets a white light and each hand gets a magenta one.
			if (BossMission && BossRef == 0)
			{
				PlantLight(7, new Vector3(SiliconWorm.MainX, SiliconWorm.MainY, 100f));
				PlantLight(4, new Vector3(SiliconWorm.Hand1X, SiliconWorm.Hand1Y, 100f));
				PlantLight(4, new Vector3(SiliconWorm.Hand2X, SiliconWorm.Hand2Y, 100f));
			}
			
			// 713 is one 31 by 23 grid. LightData is read from index 0 without the CurrentMap
			// offset that the draw layers use.
			for (int i = 0; i < 713; i++)
			{
				// A stored value of 0 means no light, and other values are the color index plus
				// one. For example, value 3 at i = 40 plants a blue light centred in its cell at
				// (304, 48).
				if (LightData[i] > 0)
					PlantLight(LightData[i] - 1, new Vector3((i % 31) * 32f + 16, (i / 31) * 32f + 16, 100f));
			}

		}

		private void ClearLights()
		{
			for (int i = 0; i < NumOfLights; i++)
				_lights[i].IsEnabled = false;
		}

		/// <summary>
		/// Takes the first disabled slot. When all NumOfLights slots are in use the request is
		/// dropped without notice, so lights planted later lose out first.
		/// </summary>
		private void PlantLight(int LightNumber, Vector3 Position)
		{
			for (int i = 0; i < NumOfLights; i++)
			{
				if (!_lights[i].IsEnabled)
				{
					_lights[i].IsEnabled = true;
					_lights[i].LightDecay = 320;
					_lights[i].Color = LightIndex[LightNumber];
					_lights[i].Position = Position;

					return;
				}
			}
		}

		private void SetScrapNames()
		{
			// Index 0 is a placeholder for no scrap; real scrap ids run from 1 to 17.
			ScrapNames[0] = "NULL";
			ScrapNames[1] = "Pine Cones";
			ScrapNames[2] = "Sugar Berries";
			ScrapNames[3] = "Sand Gear";
			ScrapNames[4] = "Hourglass";
			ScrapNames[5] = "Tablet";
			ScrapNames[6] = "Quadhedron";
			ScrapNames[7] = "Essence";
			ScrapNames[8] = "Slime";
			ScrapNames[9] = "Darkness";
			ScrapNames[10] = "Green Heart";
			ScrapNames[11] = "Bone";
			ScrapNames[12] = "Fangs";
			ScrapNames[13] = "Component";
			ScrapNames[14] = "Circuit Board";
			ScrapNames[15] = "Fusion";
			ScrapNames[16] = "Ice Shard";
			ScrapNames[17] = "Fire Orb";
		}

		/// <summary>
		/// Draws the text four times in backColor, shifted one scaled pixel toward each diagonal,
		/// then in frontColor on top, which gives an outline.
		/// </summary>
		private void DrawText(SpriteFont font, SpriteBatch sb, string text,
			Color backColor, Color frontColor, float scale, float rotation, Vector2 position)
		{
			// rotation is responsible going clockwise. 1f full extra circle.
			Vector2 origin = new Vector2(font.MeasureString(text).X / 2,
				font.MeasureString(text).Y / 2);

			sb.DrawString(font, text, position + new Vector2(1f * scale, 1f * scale), backColor, rotation, origin, scale, SpriteEffects.None, 1f);
			sb.DrawString(font, text, position + new Vector2(-1f * scale, -1f * scale), backColor, rotation, origin, scale, SpriteEffects.None, 1f);
			sb.DrawString(font, text, position + new Vector2(-1f * scale, 1f * scale), backColor, rotation, origin, scale, SpriteEffects.None, 1f);
			sb.DrawString(font, text, position + new Vector2(1f * scale, -1f * scale), backColor, rotation, origin, scale, SpriteEffects.None, 1f);
			sb.DrawString(font, text, position, frontColor, rotation, origin, scale, SpriteEffects.None, 1f);
		}

		#endregion

 		/// <summary>
 		/// Grays out or re-enables the Close entry of the window's system menu through Win32, where
 		/// flag 0 enables and 1 grays.
 		/// </summary>
 		public void EnableOrDisableCloseButton(bool Enabled)
		{
			EnableMenuItem(GetSystemMenu(Window.Handle, false), SC_CLOSE,
				(uint)(Enabled ? 0x0000 : 0x0001));
		}

		#region Boss

		public partial class SiliconWormClass
		{
			/// <summary>
			/// Sets the body life to 500 and each hand's life to 120, and places all three parts at
			/// Y 1000. The hands are centred 200 pixels either side of x 512 and the body is
			/// centred on 512.
			/// </summary>
			public void ResetTheWorm()
			{
				Life = 500;
				Hand1Life = 120;
				Hand2Life = 120;
				Hand1Y = 1000;
				Hand2Y = 1000;
				Hand1X = 512 - HandWidth / 2 - 200;
				Hand2X = 512 - HandWidth / 2 + 200;
				MainX = 512 - BodyWidth / 2;
				MainY = 1000;
				AITimer = 0;
				AIStep = 0;
				ShootTimer = 0;
				ShootTimer2 = 0;
				HandAnimationTimer = 0;
				HorizAnimTimer = 0;
				Hand1Dead = false;
				Hand2Dead = false;
				BodyDead = false;
				Hand1Damage = 0;
				Hand2Damage = 0;
				BodyDamage = 0;
				ClearTimer = 2500;

				// Runs after Life is set, so the shared life-bar maximum matches the worm's full
				// body life.
				MaxBossLife = Life;
			}
		}

		#endregion
	}
}
