/*
 * Plain data holders for short-lived gameplay effects (floating damage numbers, scrap pieces,
 * explosions and bombs), plus enums for input actions and light kinds. Each effect class carries
 * an Active flag and its own position, and a timer or fade value where it needs one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace Super_Mega_Bob
{
	#region Damage Text

	class DamageText
	{
		public int DamageAmount = 0;

		public int X = 0;
		public int Y = 0;
		public int XSpeed = 0;
		public int YSpeed = 0;
		/// <summary>
		/// Counts time for the text. Speed fields are integers, so the text moves by whole pixels.
		/// </summary>
		public float Timer = 0;
		public bool Active = false;
	}
	#endregion
	#region Scrap


	class Scrap
	{
		public bool Active = false;
		public int ScrapRef = 0;
		public int X = 0;
		public int Y = 0;
		public int TileRef = 0;
		/// <summary>
		/// Starts at 1, which is full strength.
		/// </summary>
		public float Fader = 1f;
	}
	#endregion
	#region Explosion
	class Explosion
	{
		public bool Active = false;
		public int AnimTimer = 0;
		public float X = 0f;
		public float Y = 0f;
		public byte Art = 0;
	}
	#endregion
    #region Bomb
    class Bomb
    {
        public bool Active = false;
        public int Timer = 0;
        public int X = 0;
        public int Y = 0;
    }
    #endregion
    #region Actions
    /// <summary>
    /// Input actions, kept apart from the physical keys.
    /// </summary>
    public enum Actions
	{
		WKey, AKey, SKey, DKey, EKey, UpKey, DownKey, LeftKey, RightKey, ShiftKey,
		CKey,
	}
	#endregion
	#region LightTypes
	public enum LightType
	{
		Point,
	}
	#endregion
}
