/*
 * Holds one mission's settings as plain public fields: two scrap type and amount pairs, coins,
 * boss flag, text and reference, story flag and number, and room count. Byte fields limit those
 * counts to 255.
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
	#region Mission Data
	//Used to store information about current mission's unique settings.

	class MissionData
	{
		public byte ScrapType1 = 0;
		public byte ScrapType2 = 0;
		public byte ScrapAmount1 = 0;
		public byte ScrapAmount2 = 0;
		public int CoinAmount = 0;
		public bool Boss = false;
		public string BossText = "";
		public int BossRef = 0;
		public bool Story = false;
		public byte StoryNumber = 0;
		public byte NumOfRooms = 0;
	}
	#endregion
}
