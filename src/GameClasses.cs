/*
 * These classes hold the game's objects as public fields with defaults. The only logic is one
 * computed property and one copying constructor. Game1 keeps citizens, shots and upgrades in
 * arrays it scans by index, treating a slot as in use through Active, a non-zero Fade or a
 * positive Timer. The shop reads an Upgrade's costs and sets Unlocked. The hub and tutorial code
 * read GameObject positions, movement, Active and Art. SaveData carries the coin balance that the
 * store shows and spends.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Super_Mega_Bob
{
	#region Game Object
	/// <summary>
	/// Bob, the enemies, the enemy classes, the citizens and the rain all share this one shape.
	/// </summary>
	class GameObject
	{
		public float X = 0;
		public float Y = 0;
		public float PX = 0;
		public float PY = 0;
		/// <summary>
		/// The tutorial's first step counts time only while AccX or AccY is non-zero, so these mark
		/// Bob as walking.
		/// </summary>
		public float AccX = 0;
		public float AccY = 0;
		public float MaxXSpeed = 0;
		public float MaxYSpeed = 0;
		public float Speed = 0;
		public float ShotSpeed = 0;
		public float Radian = 0;
		public float DamageTimer = 0;
		public float Alpha = 1f;
		public int Life = 0;
		public int MaxLife = 1;
		/// <summary>
		/// For citizens, Art / 4 selects the CitizenThoughts entry named in the HUD hint and the
		/// CitizenRef for the talk dialog, so Art 0 to 3 all give entry 0.
		/// </summary>
		public int Art = 0;
		public int AITimer1 = 0;
		public int AITimer2 = 0;
		public int ShotTime = 0;
		public int ShotDuration = 0;
		public int ShotPower = 0;
		public int ShootDirection = 0;
		public int BounceTimer = 0;
		public int BounceMagnitude = 0;
		public int TileRef = 0;
		public int HatRef = 0;
		public int CostumeRef = 0;
		public int AIType = 0;
		public int ShotType = 0;
		public int ScrapType1 = 0;
		public int ScrapType2 = 0;
		/// <summary>
		/// CitizenNearBob skips citizens whose Active is false, so an inactive citizen can't be
		/// talked to or named in a hint.
		/// </summary>
		public bool Active = false;
		public bool Invincible = false;
		public bool Direction = false;
		public bool Direction2 = false;
		public bool FadeDirection = false;
		public bool BounceDirection = false;
	}
	#endregion
	#region Citizen Thought
	class CitClass
	{
		/// <summary>
		/// This is shown in the hint "Press E to talk to" followed by the name.
		/// </summary>
		public string Name = "";
		public string Thought = "";
	}
	#endregion
	#region Actor
	class Actor
	{
		public bool Active = false;
	}
	#endregion
	#region Quick Message
	/// <summary>
	/// A slot whose Fade is 0 is free.
	/// </summary>
	class QuickMessage
	{
		public float Fade = 0;
		public string Text = "";
		public Color TextColor = Color.White;
		public int X = 0;
		public int Y = 0;
	}
	#endregion
	#region Upgrade
	/// <summary>
	/// Up to five scrap costs, each a scrap type and an amount.
	/// </summary>
	class Upgrade
	{
		/// <summary>
		/// CostTypes and CostAmounts pair by index: slot i asks for CostAmounts[i] of scrap type
		/// CostTypes[i]. Type 0 marks an empty slot that the store skips. The type also indexes
		/// BobsInventory and ScrapNames.
		/// </summary>
		public byte[] CostTypes = new byte[5];
		public byte[] CostAmounts = new byte[5];
		public int CoinCost = 0;
		public int ShotPower = 0;
		public int ReloadTime = 0;
		public int ShotLifeSpan = 0;
		public int LifeAdd = 0;
		public int CoinAdd = 0;
		public int ShotCritical = 0;
		public float ShotSpeed = 0;
		public float SpeedAdd = 0;
		public byte HatRef = 0;
		public byte CostumeRef = 0;
		/// <summary>
		/// This is set once the upgrade is bought. The store then shows "Bought!" instead of the
		/// buy prompt, and the tutorial's buying step waits on it for Upgrades[0].
		/// </summary>
		public bool Unlocked = false;
		public bool Equipped = false;
		public bool Equippable = false;
		public bool Hat = false;
		public bool Costume = false;
		public string Text = "";
	}
	#endregion
	#region Light
	/// <summary>
	/// Power is faded by the day cycle; the light pass draws with ActualPower.
	/// </summary>
	class Light
	{
		public bool IsEnabled = false;
		public Vector3 Position = Vector3.Zero;
		public Vector4 Color = Vector4.One;
		public int LightDecay = 320;
		public float Power = 1f;
		/// <summary>
		/// It returns Power unchanged, so whatever scales Power reaches the light pass as it is.
		/// </summary>
		public float ActualPower { get { return Power; } }
		public LightType LightType = LightType.Point;
	}
	#endregion
	#region Save Data
	class SaveData
	{
		public byte Active = 0;
		public byte Bombs = 0;
		public int ReloadTime = 0;
		public int ShotLifeSpan = 0;
		public int ShotPower = 0;
		public int ShotCritical = 0;
		public int MaxLife = 0;
		public int CoinAdd = 0;
		/// <summary>
		/// The store shows this balance and spends coin costs from it.
		/// </summary>
		public int Coins = 0;
		public int Kills = 0;
		public int DamageTaken = 0;
		public int GoodShots = 0;
		public int CoinsGotten = 0;
		public float ShotSpeed = 0;
		public float MaxSpeed = 0;
	}
	#endregion
	#region Miniboss
	class MinibossClass
	{
		/// <summary>
		/// While this is true, the mission's forward door stays shut whatever the room challenge
		/// says.
		/// </summary>
		public bool Active = false;
		public bool Direction = false;
		public float X = 0;
		public float Y = 0;
		public float XVector = 0;
		public float YVector = 0;
		public float DamageTimer = 0;
		public float ShotSpeed = 0;
		public float Speed = 0;
		public int Width = 0;
		public int Height = 0;
		public int Life = 0;
		public int MaxLife = 1;
		public int AITimer1 = 0;
		public int AITimer2 = 0;
		public int ShootTimer = 0;
		public int Direction2 = 0;
		public int Art = 0;
		public int ShotPower = 0;
		public int TileReference = 0;
		public int Type = 0;
	}
	#endregion
	#region Shot
	class Shot
	{
		public bool Active = false;
		/// <summary>
		/// The tutorial's shooting step looks for an active friendly shot as the sign that Bob
		/// fired.
		/// </summary>
		public bool Friendly = false;
		public float X = 0;
		public float Y = 0;
		public float XSpeed = 0;
		public float YSpeed = 0;
		public float XAcc = 0;
		public float YAcc = 0;
		public byte Art = 0;
		public byte ExplosionType = 0;
		public int LifeSpan = 0;
		public int Power = 0;
	}
	#endregion
	#region Laser
	/// <summary>
	/// A laser slot is free while its Timer is 0 or below.
	/// </summary>
	class Laser
	{
		public int Timer = 0;
		public int ObjectTie = 0;
		public int Strength = 0;
		public int Offset = 0;
		public int X = 0;
		public int Y = 0;
		public int Width = 0;
		public int Height = 0;
		public bool Friendly = false;
		public bool Show = false;
		public byte R = 0;
		public byte G = 0;
		public byte B = 0;
		public byte Type = 0;
		public byte Direction = 0;
		public float Alpha = 0;
	}
	#endregion
	#region Serializable Dictionary
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
	{
		/// <summary>
		/// The entries are copied through Dictionary's copying constructor, so later changes to the
		/// source dictionary don't show here.
		/// </summary>
		public SerializableDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary) { }
	}
	#endregion
}
