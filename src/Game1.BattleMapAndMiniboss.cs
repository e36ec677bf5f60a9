/*
 * Builds battle missions room by room and runs the single miniboss a room can hold.
 * PrepareBattleMap takes the mission's room count from the zone's mission table and maps each
 * mission room to a prefab room through RoomIndex. It then copies the object and coin layers into
 * mission-wide arrays and starts the music. LoadBattleRoom fills the live tile layers for one
 * room, places Bob, enemies, coins, citizens and any miniboss, and may roll a room challenge.
 * RunMiniBoss moves and fires the active boss by type, checks contact and player shots, and on
 * death edits prefab data so the boss stays gone.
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
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
		/// <summary>
		/// Must run before LoadBattleRoom for a mission, since it sets NumberOfRooms, RoomIndex and
		/// the mission copies of object and coin data that room loading reads. ZoneType 0 to 4
		/// selects a mission table; any other value leaves NumberOfRooms as it was and MissionCount
		/// at 0.
		/// </summary>
		private void PrepareBattleMap(byte ZoneType, byte MissionNumber)
		{
			Random RandomNumber = new Random();
			int MissionCount = 0;
			for (int i = 0; i < MaxNumOfCitizens; i++)
                Citizens[i].Active = false;
			// All 30 cleared flags are reset, one per mission room number, so every room of the
			// new mission starts uncleared.
			for(int i = 0 ; i < 30; i++) {
				RoomCleared[i] = false;
			
			} if (ZoneType == 0) { // The start zone!
				// MissionCount becomes the number of prefab rooms used by earlier missions of the
				// same zone, which is where this mission's rooms begin. Example: if missions 0 and
				// 1 have 3 and 4 rooms, mission 2 starts at prefab room 7.
				NumberOfRooms = StartZoneMissionData[MissionNumber].NumOfRooms;
		        for (int i = 0; i < MissionNumber; i++)
		            MissionCount = MissionCount + StartZoneMissionData[i].NumOfRooms;
			}
			if (ZoneType == 1) { // The Sand Zone
				NumberOfRooms = SandZoneMissionData[MissionNumber].NumOfRooms;
		        for (int i = 0; i < MissionNumber; i++)
		            MissionCount = MissionCount + SandZoneMissionData[i].NumOfRooms;
			}
			if (ZoneType == 2) { // The Forest Zone
				NumberOfRooms = ForestZoneMissionData[MissionNumber].NumOfRooms;
		        for (int i = 0; i < MissionNumber; i++)
		            MissionCount = MissionCount + ForestZoneMissionData[i].NumOfRooms;
			}
			if (ZoneType == 3) { // The Scary Zone
				NumberOfRooms = ScaryZoneMissionData[MissionNumber].NumOfRooms;
		        for (int i = 0; i < MissionNumber; i++)
		            MissionCount = MissionCount + ScaryZoneMissionData[i].NumOfRooms;
			}
			if (ZoneType == 4) { // The Stormrock Zone
				NumberOfRooms = StormrockZoneMissionData[MissionNumber].NumOfRooms;
		        for (int i = 0; i < MissionNumber; i++)
		            MissionCount = MissionCount + StormrockZoneMissionData[i].NumOfRooms;
			}
			CurrentRoomNumber = 0;
			// RoomIndex maps a mission room number to a prefab room number; with the example
			// above, a 3-room mission gets 7, 8 and 9. PrepareObjectArray reads RoomIndex, so it
			// has to follow this loop.
			for (int i = 0; i < NumberOfRooms; i++) {
		        RoomIndex[i] = MissionCount + i;
			} PrepareObjectArray();
			if (MediaPlayer.State != MediaState.Stopped) // Stop current song.
				MediaPlayer.Stop();
			// IsRepeating is set before Play so the chosen track loops for the whole mission.
			MediaPlayer.IsRepeating = true;
            // Stormrock missions past 15 turn off all 500 rain drops; the same missions get
            // GameSongs[8] below.
            if(ZoneType == 4 && MissionNumber > 15)
            {
                for (int o = 0; o < 500; o++)
                    Rains[o].Active = false;
            }
			// Every zone 0 to 4 gets a song here: regular Stormrock missions split at 16 between
			// songs 7 and 8, and boss missions play song 3 except Stormrock mission 31, which
			// plays song 9.
			if (!BossMission) { // Regular mission, so check and play song.
				// The mood setter..
				if(ZoneType == 0) MediaPlayer.Play(GameSongs[2]);
				else if(ZoneType == 1) MediaPlayer.Play(GameSongs[4]);
				else if(ZoneType == 2) MediaPlayer.Play(GameSongs[5]);
				else if(ZoneType == 3) MediaPlayer.Play(GameSongs[6]);
				else if(ZoneType == 4 && MissionNumber < 16) MediaPlayer.Play(GameSongs[7]);
				else if(ZoneType == 4 && MissionNumber > 15) MediaPlayer.Play(GameSongs[8]);
			} else if(ZoneType == 4 && MissionNumber == 31) MediaPlayer.Play(GameSongs[9]);
			else MediaPlayer.Play(GameSongs[3]); // Boss song!
            // The achievement is set for any boss mission started while DayStep is 1, and only
            // when Steam is active; StoreStats sends it.
            if (BossMission && DayStep == 1)
            {
                if (SteamActive)
                {
                    SteamUserStats.SetAchievement("DUSKDARE");
                    SteamUserStats.StoreStats();
                }
            }
		} private void LoadBattleRoom(int RoomNumber) {
			// Clearing the miniboss first lets CheckMiniBoss below decide alone whether this room
			// has one, and the challenge test further down relies on that result.
			Miniboss.Active = false;
			WhiteOut = 1f;
	        for (int i = 0; i < 10; i++)
	        {
	            Bombs[i].Active = false;
	        } for (int i = 0; i < 713; i++)
	        {
				// Each layer is a 31 by 23 grid, 713 bytes per room. Prefab layers are read at
				// RoomIndex[RoomNumber] * 713, while object and coin layers come from the mission
				// copy at RoomNumber * 713. Example: mission room 1 mapped to prefab room 8 reads
				// prefab bytes 5704 to 6416 and mission bytes 713 to 1425.
				byte TileAnimBGPoint = PrefabAnimBGData[i + RoomIndex[RoomNumber] * 31 * 23];
				byte TileBGPoint = PrefabBGData[i + RoomIndex[RoomNumber] * 31 * 23];
				byte TileAnimOVPoint = PrefabAnimOVData[i + RoomIndex[RoomNumber] * 31 * 23];
				byte TileOVPoint = PrefabOVData[i + RoomIndex[RoomNumber] * 31 * 23];
				byte TileTileDataPoint = PrefabTileData[i + RoomIndex[RoomNumber] * 31 * 23];
				byte TileShopDataPoint = PrefabShopData[i + RoomIndex[RoomNumber] * 31 * 23];
				// Because OB and coin data come from the mission copy, anything written there
				// during the mission is still present when the room is reloaded, until
				// PrepareBattleMap copies fresh data.
				byte TileOBDataPoint = MissionOBData[i + RoomNumber * 713];
				AnimBGData[i] = TileAnimBGPoint;
				BGData[i] = TileBGPoint;
				BG2Data[i] = PrefabBG2Data[i + RoomIndex[RoomNumber] * 31 * 23];
				AnimOVData[i] = TileAnimOVPoint;
				OVData[i] = TileOVPoint;
				TileData[i] = TileTileDataPoint;
				ShopData[i] = TileShopDataPoint;
				OBData[i] = TileOBDataPoint;
				CoinData[i] = MissionCoinData[i + RoomNumber * 713];
				LightData[i] = PrefabLightData[i + RoomIndex[RoomNumber] * 31 * 23];
				MBData[i] = PrefabMBData[i + RoomIndex[RoomNumber] * 31 * 23];
				CitData[i] = PrefabCitData[i + RoomIndex[RoomNumber] * 31 * 23];
			} BobTargetAlpha = 1f;
            // The start tile depends on direction: value 4 when MissionTransDirection is true,
            // value 5 when false. Example: tile 100 is column 7, row 3, so Bob lands at (224, 96).
            // If several tiles match, the last one scanned wins.
            for (int i = 0; i < 713; i++) {
				if (AnimBGData[i] == 4){ // Set bob's start point.
					if (MissionTransDirection) {
						// The tile index is turned into pixels: column i % 31, row i / 31, each
						// scaled by 32. Convert.ToByte throws if the column or row
						// exceeds 255, which cannot happen for 31 by 23.
						Bob.X = (Convert.ToByte(i % 31) * 32);
						Bob.Y = (Convert.ToByte(i / 31) * 32);
					}
	                // In the first room the marker 4 is erased from the live layer whatever the
	                // direction; the prefab layer keeps it.
	                if (RoomNumber == 0) // Fix for start missions
	                    AnimBGData[i] = 0;
	            }
				if (AnimBGData[i] == 5 && MissionTransDirection == false) {
					Bob.X = (Convert.ToByte(i % 31) * 32);
					Bob.Y = (Convert.ToByte(i / 31) * 32);
				}
			}
			// Rooms are shown counting from 1, so RoomNumber 0 of a 5-room mission reads "Room 1
			// of 5".
			PlaceQuickMessage((int)Bob.X + 16, (int)Bob.Y, Color.White, "Room " + (RoomNumber + 1) + " of " + NumberOfRooms);
			// Order matters: PlaceEnemies deactivates all Coins, so PlaceCoins must follow it, and
			// enemies and the miniboss must be placed before the challenge check counts enemies
			// and reads Miniboss.Active. PlaceEnemies reads MissionOBData at CurrentRoomNumber, so
			// CurrentRoomNumber needs to equal RoomNumber by now.
			PlaceEnemies();
			PlaceCoins();
			CheckMiniBoss();
            // Reset tons of stuff
	        for (int i = 0; i < NumOfMaxShots; i++)
	        {
	            // Shots and laser timers from the previous room are cleared so none carry into
	            // this one.
	            Shots[i].Active = false;
	        } for (int i = 0; i < NumOfMaxLasers; i++)
	        {
	            Lasers[i].Timer = 0;
	        }
			for (int q = 0; q < MaxNumOfCitizens; q++)
			{
				Citizens[q].Active = false;
			} for (int q = 0; q < 713; q++) { // Add Citizens
				// A citizen byte of 255 means no citizen. Any other value takes the first inactive
				// slot with Art set to the value times 4, so 2 gives Art 8. When all
				// MaxNumOfCitizens slots are in use, later citizens in the room are skipped.
				if (CitData[q] < 255) {
					for (int e = 0; e < MaxNumOfCitizens; e++) {
						if (Citizens[e].Active == false) {
							Random r = new System.Random();
							Citizens[e].Active = true;
							Citizens[e].Art = CitData[q] * 4;
							Citizens[e].X = (q % 31) * 32;
							Citizens[e].Y = (q / 31) * 32;
							Citizens[e].Direction = false;
							break;
						}
					}
				}
			} if (RoomCleared[RoomNumber] == false && Miniboss.Active == false && !BossMission) {
				// A challenge is offered only for an uncleared room in a regular mission with no
				// miniboss; otherwise RoomChallengeType is 0. Next(1, 3) returns 1 or 2: type 1
				// counts kills, type 2 counts scraps.
				Random r = new System.Random();
				RoomChallengeType = Convert.ToByte(r.Next(1, 3));
				RoomChallengeCount = 0;
				if (RoomChallengeType == 1) {
					float number = 0; // Count how many valid kills are in the level..
	            	// The goal is a random 55 to 100 percent of the countable targets, truncated.
	            	// Example: 7 killable enemies at 60 percent gives 4.2, so 4. A goal of 0 is
	            	// raised to 1, but when there are no targets at all it stays 0.
	            	float temppercent = r.Next(55, 101); //rest of the room challenge.
					for (int i = 0; i < NumOfEnemies; i++) {
						if (Enemies[i].Active && !Enemies[i].Invincible) number++;
					} float fpercent = (temppercent / 100);
					RoomChallengeGoal = (byte)((double)number * fpercent);
					if (RoomChallengeGoal == 0) RoomChallengeGoal = 1;
					if (number == 0) RoomChallengeGoal = 0;
				} if (RoomChallengeType == 2) {
					float number = 0; // Count how many valid scraps are in the level..
	            	float temppercent = r.Next(55, 101); //rest of the room challenge.
					for (int i = 0; i < NumOfEnemies; i++) {
						// Counts active coins whose ScrapRef is below 4, scanning the first
						// NumOfEnemies entries, the same range PlaceEnemies clears.
						if (Coins[i].Active && Coins[i].ScrapRef < 4) number++;
					} float fpercent = (temppercent / 100);
					RoomChallengeGoal = (byte)((double)number * fpercent);
					if (RoomChallengeGoal == 0) RoomChallengeGoal = 1;
					if (number == 0) RoomChallengeGoal = 0;
				} GamePaused = true;
				ShowRoomChallenge = true;
			} else RoomChallengeType = 0;
            // Lights are rebuilt last, after LightData has been copied for the new room.
            ClearLights();
            SetupLights();
		} // Prepare Object and Coins Array globally so..
		/// <summary>
		/// The object and coin layers of every mission room are copied from its prefab room into
		/// arrays laid out room after room. Index i splits into mission room i / 713 and tile i %
		/// 713. Example: i = 800 is tile 87 of mission room 1, read from prefab room RoomIndex[1].
		/// </summary>
		private void PrepareObjectArray()
        {
            for (int i = 0; i < 713 * NumberOfRooms; i++)
            {
				MissionOBData[i] = PrefabOBData[i % 713 + RoomIndex[i / 713] * 713];
				MissionCoinData[i] = PrefabCoinData[i % 713 + RoomIndex[i / 713] * 713];
            }
        }
		/// <summary>
		/// Every tile with a nonzero miniboss byte calls PlaceMiniBoss. Since there is one
		/// Miniboss, each call overwrites the last, so the final matching tile in scan order
		/// decides.
		/// </summary>
		private void CheckMiniBoss() {
            for (int i = 0; i < 713; i++)
            {
                if (MBData[i] > 0)
                    PlaceMiniBoss(MBData[i], i);
			}
		} private void PlaceMiniBoss(int Type, int Tile) {
            // Types 1 to 5 reset the timers, set size, life, shot and move stats, and put the
            // boss's top-left corner at the tile's pixel position; tile 40, for example, gives
            // (288, 32). MaxLife is copied from Life after the branches. Any other type leaves the
            // boss unchanged apart from MaxLife.
            if (Type == 1) // BIG VILE FIGHTER!
            {
                Miniboss.AITimer1 = 0;
                Miniboss.AITimer2 = 0;
                Miniboss.Art = 0;
                Miniboss.DamageTimer = 0f;
                Miniboss.Direction = true;
                Miniboss.Direction2 = 0;
                Miniboss.Height = 48;
                Miniboss.Width = 128;
                Miniboss.Life = 9000;
                Miniboss.ShotPower = 2;
                Miniboss.ShotSpeed = 5f;
                Miniboss.Speed = 6f;
                Miniboss.TileReference = Tile;
                Miniboss.Type = Type;
                Miniboss.X = ((Tile % 31) * 32);
                Miniboss.Y = ((Tile / 31) * 32);
                Miniboss.XVector = 0;
                Miniboss.YVector = 0;
                Miniboss.Active = true;
                Miniboss.ShootTimer = 0;
            } if (Type == 2) { // COW
				Miniboss.AITimer1 = 0;
				Miniboss.AITimer2 = 0;
				Miniboss.Art = 1;
				Miniboss.DamageTimer = 0f;
				Miniboss.Direction = true;
				Miniboss.Direction2 = 0;
				Miniboss.Height = 64;
				Miniboss.Width = 64;
				Miniboss.Life = 12000;
				Miniboss.ShotPower = 2;
				Miniboss.ShotSpeed = 5f;
				Miniboss.Speed = 6f;
				Miniboss.TileReference = Tile;
				Miniboss.Type = Type;
                Miniboss.X = ((Tile % 31) * 32);
                Miniboss.Y = ((Tile / 31) * 32);
				Miniboss.XVector = 0;
				Miniboss.YVector = 0;
				Miniboss.Active = true;
				Miniboss.ShootTimer = 0;
			} if (Type == 3) { // EMODOG
				Miniboss.AITimer1 = 0;
				Miniboss.AITimer2 = 0;
				Miniboss.Art = 2;
				Miniboss.DamageTimer = 0f;
				Miniboss.Direction = true;
				Miniboss.Direction2 = 0;
				Miniboss.Height = 64;
				Miniboss.Width = 64;
				Miniboss.Life = 200;
				Miniboss.ShotPower = 1;
				Miniboss.ShotSpeed = 3f;
				Miniboss.Speed = 2f;
				Miniboss.TileReference = Tile;
				Miniboss.Type = Type;
                Miniboss.X = ((Tile % 31) * 32);
                Miniboss.Y = ((Tile / 31) * 32);
				Miniboss.XVector = 0;
				Miniboss.YVector = 0;
				Miniboss.Active = true;
				Miniboss.ShootTimer = 0;
            } if (Type == 4) { // M.EVIL FIGHTER
                Miniboss.AITimer1 = 0;
                Miniboss.AITimer2 = 0;
                Miniboss.Art = 3;
                Miniboss.DamageTimer = 0f;
                Miniboss.Direction = true;
                Miniboss.Direction2 = 0;
                Miniboss.Height = 64;
                Miniboss.Width = 64;
                Miniboss.Life = 900;
                Miniboss.ShotPower = 1;
                Miniboss.ShotSpeed = 4f;
                Miniboss.Speed = 2f;
                Miniboss.TileReference = Tile;
                Miniboss.Type = Type;
                Miniboss.X = ((Tile % 31) * 32);
                Miniboss.Y = ((Tile / 31) * 32);
                Miniboss.XVector = 0;
                Miniboss.YVector = 0;
                Miniboss.Active = true;
                Miniboss.ShootTimer = 0;
            } if (Type == 5) { // DANCE MAN
                Miniboss.AITimer1 = 0;
                Miniboss.AITimer2 = 0;
                Miniboss.Art = 4;
                Miniboss.DamageTimer = 0f;
                Miniboss.Direction = true;
                Miniboss.Direction2 = 0;
                Miniboss.Height = 64;
                Miniboss.Width = 96;
                Miniboss.Life = 4000;
                Miniboss.ShotPower = 1;
                Miniboss.ShotSpeed = 5f;
                Miniboss.Speed = 4f;
                Miniboss.TileReference = Tile;
                Miniboss.Type = Type;
                Miniboss.X = ((Tile % 31) * 32);
                Miniboss.Y = ((Tile / 31) * 32);
                Miniboss.XVector = 0;
                Miniboss.YVector = 0;
                Miniboss.Active = true;
                Miniboss.ShootTimer = 0;
            } Miniboss.MaxLife = Miniboss.Life;
        }
		/// <summary>
		/// Runs once per update: contact damage, the type's movement and fire pattern, screen
		/// clamping, damage-timer decay, player-shot hits, then death. Timers add the Milliseconds
		/// part of the elapsed time, so all thresholds below are in milliseconds.
		/// </summary>
		private void RunMiniBoss(GameTime gameTime)
        {
            Random RandomNumber = new Random();
            if (!Miniboss.Active)
                return;
            // Bob is hit when his X + 16 lies inside the boss's width and his span from Y to Y +
            // 16 overlaps its height. A positive Bob.DamageTimer blocks repeat hits, and each hit
            // sets it to 0.8.
            if (Bob.X + 16 > Miniboss.X && Bob.X + 16 < Miniboss.X + Miniboss.Width && Bob.Y + 16 > Miniboss.Y && Bob.Y < Miniboss.Y + Miniboss.Height && Bob.DamageTimer <= 0) { // Damage Player..
                SavedData.DamageTaken++;
                Bob.Life--;
                BobHurt.Play(SFXVolume, 0, 0);
                Bob.DamageTimer = 0.8f;
                PlaceQuickMessage((int)Bob.X + 16, (int)Bob.Y, Color.Red, "Life -1");
                // Knockback reverses Bob's current direction at full speed on each axis. On an
                // axis where he is still, Next(0, 11) returns 0 to 10, and values up to 5 push him
                // negative, 6 chances in 11. The Y axis also uses MaxXSpeed.
                if (Bob.AccX != 0)
                    Bob.AccX = Bob.AccX > 0 ? -(Bob.MaxXSpeed) : Bob.MaxXSpeed;
                else
                    Bob.AccX = RandomNumber.Next(0, 11) <= 5 ? -(Bob.MaxXSpeed) : Bob.MaxXSpeed;
                if (Bob.AccY != 0)
                    Bob.AccY = Bob.AccY > 0 ? -(Bob.MaxXSpeed) : Bob.MaxXSpeed;
                else
                    Bob.AccY = RandomNumber.Next(0, 11) <= 5 ? -(Bob.MaxXSpeed) : Bob.MaxXSpeed;
            } if (Miniboss.Type == 1) { // Dusk Fighter
                // AITimer1 picks a new heading every 700 ms: r from 0 to 99 times 0.06 gives 0 to
                // 5.94 radians, nearly a full circle, at length Speed. AITimer2 runs a 2000 ms
                // cycle in which the boss moves for the first 1000 ms and stands still to fire for
                // the second.
                Miniboss.AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                Miniboss.AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
				Miniboss.ShootTimer += gameTime.ElapsedGameTime.Milliseconds;
				if(Miniboss.AITimer1 > 700) {
					float s = Miniboss.Speed;
					int r = RandomNumber.Next(0, 100);
					Miniboss.XVector = (float)(0 + s * Math.Cos(r * 0.06));
					Miniboss.YVector = (float)(0 + s * Math.Sin(r * 0.06));
					Miniboss.AITimer1 = 0;
				} if(Miniboss.AITimer2 < 1000) {
				    Miniboss.X += Miniboss.XVector;
				    Miniboss.Y += Miniboss.YVector;
				} if(Miniboss.AITimer2 >= 1000) { // Shoot time!
					// ShootTimer keeps counting during the move phase, so the first volley fires
					// as soon as the firing phase starts and then every 50 ms. Each volley is two
					// shots 3.14 radians apart, and Direction2 turns 0.32 radians per volley,
					// making a twin spiral; about 20 volleys turn it roughly 6.4 radians.
					if (Miniboss.ShootTimer >= 50) {
				    	Miniboss.ShootTimer = 0;
				    	float AngX = 0;
				    	float AngY = 0;
				        float s = Miniboss.ShotSpeed;
				        AngX = (float)(0 + s * Math.Cos(Miniboss.Direction2 * 0.32));
				        AngY = (float)(0 + s * Math.Sin(Miniboss.Direction2 * 0.32));
				        Shoot(false, Miniboss.X + 48, Miniboss.Y + 16, AngX, AngY, 0, 0, 2, 8000, 3, Miniboss.ShotPower);
				        Shoot(false, Miniboss.X + 48, Miniboss.Y + 16, (float)(0 + s * Math.Cos(Miniboss.Direction2 * 0.32 + 3.14)), (float)(0 + s * Math.Sin(Miniboss.Direction2 * 0.32 + 3.14)), 0, 0, 2, 8000, 3, Miniboss.ShotPower);
				        Miniboss.Direction2++;
				    } if(Miniboss.AITimer2 >= 2000) {
				    	Miniboss.AITimer2 = 0;
				    	Miniboss.Direction2 = RandomNumber.Next(0, 20);
				    }
				}
			} if (Miniboss.Type == 2) { // Dusk Cow
                Miniboss.AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                Miniboss.AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
				Miniboss.ShootTimer += gameTime.ElapsedGameTime.Milliseconds;
				// Direction tracks which side of the boss's X + 32 Bob is on: it is true when he
				// is at or right of that point.
				Miniboss.Direction = Bob.X >= Miniboss.X + 32;
				if(Miniboss.AITimer1 > 700) {
					float s = Miniboss.Speed;
					int r = RandomNumber.Next(0, 100);
					Miniboss.XVector = (float)(0 + s * Math.Cos(r * 0.06));
					Miniboss.YVector = (float)(0 + s * Math.Sin(r * 0.06));
					Miniboss.AITimer1 = 0;
				} if(Miniboss.AITimer2 < 1000) {
				    Miniboss.X += Miniboss.XVector;
				    Miniboss.Y += Miniboss.YVector;
				} if(Miniboss.AITimer2 >= 1000) { // Shoot time!
					if (Miniboss.ShootTimer >= 50) {
				    	Miniboss.ShootTimer = 0;
				    	// The aimed shot scales the distance to Bob so the longer axis moves
				    	// ShotSpeed per step. Example: distances 300 and 100 with ShotSpeed 5 give
				    	// MaxVal 60 and speeds 5 and about 1.67, and the signs are then flipped
				    	// toward Bob.
				    	float TempXVal = (float)(Bob.X <= Miniboss.X ? Miniboss.X - Bob.X : Bob.X - Miniboss.X);
				    	float TempYVal = (float)(Bob.Y <= Miniboss.Y ? Miniboss.Y - Bob.Y : Bob.Y - Miniboss.Y);
				    	float MaxVal = (TempXVal <= TempYVal ? (float)TempYVal / Miniboss.ShotSpeed : (float)TempXVal / Miniboss.ShotSpeed);
				    	float S_XVal = (float)TempXVal / MaxVal;
				    	float S_YVal = (float)TempYVal / MaxVal;
				        if (Bob.X < Miniboss.X)
				            S_XVal *= -1;
				        if (Bob.Y < Miniboss.Y)
				            S_YVal *= -1;
				        Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, S_XVal, S_YVal, 0, 0, 2, 8000, 3, Miniboss.ShotPower); // Save some effort on using the other AI method..
				        // Eight more shots fan out along the axes and diagonals. The diagonal ones
				        // get ShotSpeed on both axes, about 7.07 in total for ShotSpeed 5.
				        Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, Miniboss.ShotSpeed, Miniboss.ShotSpeed, 0, 0, 1, 8000, 2, Miniboss.ShotPower);
				        Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, Miniboss.ShotSpeed, -Miniboss.ShotSpeed, 0, 0, 1, 8000, 2, Miniboss.ShotPower);
				        Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, -Miniboss.ShotSpeed, Miniboss.ShotSpeed, 0, 0, 1, 8000, 2, Miniboss.ShotPower);
				        Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, -Miniboss.ShotSpeed, -Miniboss.ShotSpeed, 0, 0, 1, 8000, 2, Miniboss.ShotPower);
						Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, Miniboss.ShotSpeed, 0, 0, 0, 1, 8000, 2, Miniboss.ShotPower);
						Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, -Miniboss.ShotSpeed, 0, 0, 0, 1, 8000, 2, Miniboss.ShotPower);
						Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, 0, Miniboss.ShotSpeed, 0, 0, 1, 8000, 2, Miniboss.ShotPower);
						Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, 0, -Miniboss.ShotSpeed, 0, 0, 1, 8000, 2, Miniboss.ShotPower);
				    } if(Miniboss.AITimer2 >= 2000) {
				    	Miniboss.AITimer2 = 0;
				    	Miniboss.Direction2 = RandomNumber.Next(0, 20);
				    }
				}
			} if (Miniboss.Type == 3) { // Dusk Emodog
                Miniboss.AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                Miniboss.AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
				Miniboss.ShootTimer += gameTime.ElapsedGameTime.Milliseconds;
				Miniboss.Direction = Bob.X >= Miniboss.X + 32;
				// This type changes heading only every 2000 ms. During the second half of its 2000
				// ms cycle it fires four axis-aligned shots every 200 ms, and it never uses
				// Direction2.
				if(Miniboss.AITimer1 > 2000) {
					float s = Miniboss.Speed;
					int r = RandomNumber.Next(0, 100);
					Miniboss.XVector = (float)(0 + s * Math.Cos(r * 0.06));
					Miniboss.YVector = (float)(0 + s * Math.Sin(r * 0.06));
					Miniboss.AITimer1 = 0;
				} if(Miniboss.AITimer2 < 1000) {
				    Miniboss.X += Miniboss.XVector;
				    Miniboss.Y += Miniboss.YVector;
				} if(Miniboss.AITimer2 >= 1000) { // Shoot time!
					if (Miniboss.ShootTimer >= 200) {
						Miniboss.ShootTimer = 0;
				        Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, Miniboss.ShotSpeed, 0, 0, 0, 1, 8000, 2, Miniboss.ShotPower);
				        Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, -Miniboss.ShotSpeed, 0, 0, 0, 1, 8000, 2, Miniboss.ShotPower);
				        Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, 0, Miniboss.ShotSpeed, 0, 0, 1, 8000, 2, Miniboss.ShotPower);
				        Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, 0, -Miniboss.ShotSpeed, 0, 0, 1, 8000, 2, Miniboss.ShotPower);
				    } if(Miniboss.AITimer2 >= 2000) Miniboss.AITimer2 = 0;
				}
            } if (Miniboss.Type == 4) { // Dusk M.E FIGHTER
                Miniboss.AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                Miniboss.AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
				Miniboss.ShootTimer += gameTime.ElapsedGameTime.Milliseconds;
				// This type never glides. Every 2000 ms it jumps to a random point, X 50 to 909
				// and Y 50 to 653, and sets WhiteOut to 0.8; the clamp below still pulls it inside
				// the screen margin.
				if(Miniboss.AITimer1 > 2000) {
					WhiteOut = 0.8f;
					Miniboss.X = RandomNumber.Next(50, 910);
					Miniboss.Y = RandomNumber.Next(50, 654);
					Miniboss.AITimer1 = 0;
				} if(Miniboss.AITimer2 >= 1000) { // Shoot time!
					if (Miniboss.ShootTimer >= 100) {
				    	Miniboss.ShootTimer = 0;
				    	float AngX = 0;
				    	float AngY = 0;
				        float s = Miniboss.ShotSpeed;
				        AngX = (float)(0 + s * Math.Cos(Miniboss.Direction2 * 0.32));
				        AngY = (float)(0 + s * Math.Sin(Miniboss.Direction2 * 0.32));
				        Shoot(false, Miniboss.X + 16, Miniboss.Y + 16, AngX, AngY, 0, 0, 3, 8000, 4, Miniboss.ShotPower);
				        Miniboss.Direction2++;
				    } if(Miniboss.AITimer2 >= 4000) {
				    	Miniboss.AITimer2 = 0;
				    	Miniboss.Direction2 = 0;
				    }
				}
			} if (Miniboss.Type == 5) {
                Miniboss.AITimer1 += gameTime.ElapsedGameTime.Milliseconds;
                Miniboss.AITimer2 += gameTime.ElapsedGameTime.Milliseconds;
				Miniboss.ShootTimer += gameTime.ElapsedGameTime.Milliseconds;
				// This type moves like type 1 but fires a single aimed shot, worked out as for
				// type 2, every 50 ms from X + 32.
				if(Miniboss.AITimer1 > 700) {
					float s = Miniboss.Speed;
					int r = RandomNumber.Next(0, 100);
					Miniboss.XVector = (float)(0 + s * Math.Cos(r * 0.06));
					Miniboss.YVector = (float)(0 + s * Math.Sin(r * 0.06));
					Miniboss.AITimer1 = 0;
				} if(Miniboss.AITimer2 < 1000) {
				    Miniboss.X += Miniboss.XVector;
				    Miniboss.Y += Miniboss.YVector;
				} if(Miniboss.AITimer2 >= 1000) { // Shoot time!
					if (Miniboss.ShootTimer >= 50) {
				    	Miniboss.ShootTimer = 0;
				    	float TempXVal = (float)(Bob.X <= Miniboss.X ? Miniboss.X - Bob.X : Bob.X - Miniboss.X);
				    	float TempYVal = (float)(Bob.Y <= Miniboss.Y ? Miniboss.Y - Bob.Y : Bob.Y - Miniboss.Y);
				    	float MaxVal = (TempXVal <= TempYVal ? (float)TempYVal / Miniboss.ShotSpeed : (float)TempXVal / Miniboss.ShotSpeed);
				    	float S_XVal = (float)TempXVal / MaxVal;
				    	float S_YVal = (float)TempYVal / MaxVal;
				        if (Bob.X < Miniboss.X)
				            S_XVal *= -1;
				        if (Bob.Y < Miniboss.Y)
				            S_YVal *= -1;
						Shoot(false, Miniboss.X + 32, Miniboss.Y + 16, S_XVal, S_YVal, 0, 0, 2, 8000, 3, Miniboss.ShotPower);
	    			} if(Miniboss.AITimer2 >= 2000) {
				    	Miniboss.AITimer2 = 0;
				    	Miniboss.Direction2 = RandomNumber.Next(0, 20);
				    }
				}
			} if (Miniboss.X < 50)
				Miniboss.X = 50;
			// Every type is kept at least 50 px inside the screen edges; the right and bottom
			// limits subtract the boss's own width or height as well as the margin.
			if (Miniboss.X > ScreenWidth - Miniboss.Width - 50)
				Miniboss.X = ScreenWidth - Miniboss.Width - 50;
			if (Miniboss.Y < 50)
				Miniboss.Y = 50;
			if (Miniboss.Y > ScreenHeight - Miniboss.Height - 50)
				Miniboss.Y = ScreenHeight - Miniboss.Height - 50;
			// DamageTimer drops by 0.05 per update regardless of elapsed time, so the 0.8 set by a
			// hit lasts 16 updates.
			if (Miniboss.DamageTimer > 0)
				Miniboss.DamageTimer = Miniboss.DamageTimer - 0.05f;
			// Shot hits are checked after movement and clamping, and death is checked right after,
			// so a killing hit ends the fight in the same update.
			CheckMiniBossShots(gameTime);
            if (Miniboss.Life <= 0)
            {
                SavedData.Kills += 10;
                Miniboss.Active = false;
                // Each explosion lands at a random point inside the boss. Next throws if Width or
                // Height is smaller than 32.
                Explode(1, Miniboss.X + RandomNumber.Next(0, Miniboss.Width - 32), Miniboss.Y + RandomNumber.Next(0, Miniboss.Height - 32));
                Explode(1, Miniboss.X + RandomNumber.Next(0, Miniboss.Width - 32), Miniboss.Y + RandomNumber.Next(0, Miniboss.Height - 32));
                Explode(1, Miniboss.X + RandomNumber.Next(0, Miniboss.Width - 32), Miniboss.Y + RandomNumber.Next(0, Miniboss.Height - 32));
                Explode(1, Miniboss.X + RandomNumber.Next(0, Miniboss.Width - 32), Miniboss.Y + RandomNumber.Next(0, Miniboss.Height - 32));
                Explode(1, Miniboss.X + RandomNumber.Next(0, Miniboss.Width - 32), Miniboss.Y + RandomNumber.Next(0, Miniboss.Height - 32));
                Explosion1.Play(SFXVolume, 0, 0);
                // LoadBattleRoom copies MBData from the prefab, so zeroing this prefab byte stops
                // the boss from being placed again when that prefab room loads.
                PrefabMBData[Miniboss.TileReference + RoomIndex[CurrentRoomNumber] * 713] = 0;
                // Tile 712 is the last tile, column 30 of row 22. Writing 5 to both the live and
                // prefab layers keeps it after a reload, and 5 is also the tile LoadBattleRoom
                // uses as Bob's start when MissionTransDirection is false.
                AnimBGData[712] = 5; // Open Door
                PrefabAnimBGData[712 + RoomIndex[CurrentRoomNumber] * 713] = 5; // Fix Cow Bug
            }
		} private void CheckMiniBossShots(GameTime gameTime)
        {
            // Scans the first 1000 Shots entries. A friendly shot hits when its point at X + 16, Y
            // + 16 lies strictly inside the boss box; each hit removes the shot, subtracts its
            // Power and restarts the 0.8 damage timer. Active stays true until RunMiniBoss checks
            // Life, so several hits in one update all count.
            for (int i = 0; i < 1000; i++)
            {
                if (Shots[i].Active && Shots[i].Friendly && Miniboss.Active && Shots[i].X + 16 > Miniboss.X && Shots[i].X + 16 < Miniboss.X + Miniboss.Width && Shots[i].Y + 16 > Miniboss.Y && Shots[i].Y + 16 < Miniboss.Y + Miniboss.Height)
                { // We hit the miniboss!! Inflict damage..
                    SavedData.GoodShots++;
                    Shots[i].Active = false;
                    Explode(Shots[i].ExplosionType, Shots[i].X, Shots[i].Y);
                    Miniboss.Life -= Shots[i].Power;
                    EnemyHurt.Play(SFXVolume, 0, 0);
                    Miniboss.DamageTimer = 0.8f;
                    PlaceDamageText((int)Miniboss.X + 16, (int)Miniboss.Y + 16, Shots[i].Power);
                }
            }
		} private void PlaceEnemies()
        {
            // Enemies, Scraps and Coins share the NumOfEnemies range, and all three are cleared
            // before placing. Each object byte below 210 in the current room's mission data is an
            // enemy type, passed to PlaceEnemy with its tile's pixel position.
            for (int i = 0; i < NumOfEnemies; i++)
            {
                Enemies[i].Active = false;
                Scraps[i].Active = false;
                Coins[i].Active = false;
            }
            for (int i = 0; i < 713; i++)
            {
				if (MissionOBData[i + CurrentRoomNumber * 713] < 210) // Enemy start positions
                    PlaceEnemy(i, MissionOBData[i + CurrentRoomNumber * 713], (i % 31) * 32, (i / 31) * 32);
            }
		}
    } 
}
