/*
 * Fills the game's upgrade table with fixed data. The one method, SetupUpgrades, writes literal
 * values into entries 0 through 149 of the Upgrades collection on Game1, and assigns each index
 * exactly once. Each entry gets a display string and up to five cost slots, where CostTypes[i]
 * pairs with CostAmounts[i]. It also gets a CoinCost and zero or more stat fields such as LifeAdd,
 * ShotPower or ReloadTime, plus flags for hats, costumes and equippable items. Nothing is
 * computed, so the entries and their cost arrays must already exist before the call. The blocks
 * are written out of index order, which changes nothing because no index is assigned twice.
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
  /// <summary>
  /// This is the main type for your game
  /// </summary>
  public partial class Game1 : Microsoft.Xna.Framework.Game
  {
    /// <summary>
    /// Takes no input and returns nothing; its whole effect is the field writes below. The highest
    /// index written is 149 and the highest cost slot written is 4. So Upgrades needs at least 150
    /// entries, and each entry's CostTypes and CostAmounts need at least five elements, or an
    /// assignment throws. Every value is a literal, so a second call writes the same values again.
    /// Fields that an entry does not name keep whatever they held before the call.
    /// </summary>
    private void SetupUpgrades()
    {
      // Each entry has the same shape: Text first, then cost pairs matched by slot number, then
      // CoinCost, then stat fields and flags. Here slot 0 pairs type 1 with amount 5, and slot 1
      // pairs type 2 with amount 5. Reordering only one of the two arrays would attach each amount
      // to a different type. This entry sets no stat field at all, only the Equippable flag.
      Upgrades[0].Text = "BERRY BAG - Start shooting basic berries!";
      Upgrades[0].CostTypes[0] = 1;
      Upgrades[0].CostTypes[1] = 2;
      Upgrades[0].CostAmounts[0] = 5;
      Upgrades[0].CostAmounts[1] = 5;
      Upgrades[0].CoinCost = 10;
      Upgrades[0].Equippable = true;

      // Range figures in Text track ShotLifeSpan divided by 100. This entry writes "Range +.40"
      // beside ShotLifeSpan 40, just as SNIPER pairs +1.3 with 130 and CQC pairs -3 with -300.
      // Text is a hand-typed literal and is not built from ShotLifeSpan, so the string and the
      // field must be edited together to stay in step.
      Upgrades[1].Text = "HUNTER - Range +.40";
      Upgrades[1].CostTypes[0] = 1;
      Upgrades[1].CostTypes[1] = 2;
      Upgrades[1].CostAmounts[0] = 2;
      Upgrades[1].CostAmounts[1] = 2;
      Upgrades[1].CoinCost = 80;
      Upgrades[1].ShotLifeSpan = 40;

      // Stat fields may be negative, and one entry may set several of them. TANKER raises LifeAdd
      // by 5 and sets SpeedAdd to -1 in the same entry, so whatever sums these fields has to
      // accept values below zero.
      Upgrades[2].Text = "TANKER - Life +5, Speed -1";
      Upgrades[2].CostTypes[0] = 1;
      Upgrades[2].CostTypes[1] = 2;
      Upgrades[2].CostAmounts[0] = 8;
      Upgrades[2].CostAmounts[1] = 6;
      Upgrades[2].CoinCost = 110;
      Upgrades[2].LifeAdd = 5;
      Upgrades[2].SpeedAdd = -1;
      Upgrades[2].Equippable = true;

      // CoinAdd is the only stat field this entry sets. Every entry in the 0–9 block draws only on
      // cost types 1 and 2, while amounts and CoinCost vary from entry to entry.
      Upgrades[3].Text = "WISE SPENDING - Coins +1";
      Upgrades[3].CostTypes[0] = 1;
      Upgrades[3].CostTypes[1] = 2;
      Upgrades[3].CostAmounts[0] = 9;
      Upgrades[3].CostAmounts[1] = 9;
      Upgrades[3].CoinCost = 180;
      Upgrades[3].CoinAdd = 1;

      // Entries are told apart by index, not by effect. FORTITUDE here and GUARDIAN at index 7
      // both set LifeAdd to 1. They differ only in the second cost amount (14 against 15) and in
      // CoinCost (160 against 170).
      Upgrades[4].Text = "FORTITUDE - Life +1";
      Upgrades[4].CostTypes[0] = 1;
      Upgrades[4].CostTypes[1] = 2;
      Upgrades[4].CostAmounts[0] = 10;
      Upgrades[4].CostAmounts[1] = 14;
      Upgrades[4].CoinCost = 160;
      Upgrades[4].LifeAdd = 1;

      // SpeedAdd takes a fractional value here (.2f), whereas TANKER used the whole number -1.
      // Text shows the .20 figure directly, without the factor of 100 that range figures use.
      Upgrades[5].Text = "CROSS COUNTRY - Speed +.20";
      Upgrades[5].CostTypes[0] = 1;
      Upgrades[5].CostTypes[1] = 2;
      Upgrades[5].CostAmounts[0] = 7;
      Upgrades[5].CostAmounts[1] = 4;
      Upgrades[5].CoinCost = 120;
      Upgrades[5].SpeedAdd = .2f;

      // ShotSpeed is also fractional and appears in Text unscaled, so .25f is shown as "Shot Speed
      // +.25".
      Upgrades[6].Text = "WILD WEST - Shot Speed +.25";
      Upgrades[6].CostTypes[0] = 1;
      Upgrades[6].CostTypes[1] = 2;
      Upgrades[6].CostAmounts[0] = 4;
      Upgrades[6].CostAmounts[1] = 4;
      Upgrades[6].CoinCost = 120;
      Upgrades[6].ShotSpeed = .25f;

      Upgrades[7].Text = "GUARDIAN - Life +1";
      Upgrades[7].CostTypes[0] = 1;
      Upgrades[7].CostTypes[1] = 2;
      Upgrades[7].CostAmounts[0] = 10;
      Upgrades[7].CostAmounts[1] = 15;
      Upgrades[7].CoinCost = 170;
      Upgrades[7].LifeAdd = 1;

      // THE PLUNGE pairs a ShotPower of 5 with a LifeAdd of -3 and is flagged Equippable. Each of
      // the three entries with a negative LifeAdd (indices 8, 36 and 86) carries that flag.
      Upgrades[8].Text = "THE PLUNGE - Attack +5, Health -3";
      Upgrades[8].CostTypes[0] = 1;
      Upgrades[8].CostTypes[1] = 2;
      Upgrades[8].CostAmounts[0] = 8;
      Upgrades[8].CostAmounts[1] = 8;
      Upgrades[8].CoinCost = 120;
      Upgrades[8].ShotPower = 5;
      Upgrades[8].LifeAdd = -3;
      Upgrades[8].Equippable = true;

      // No numeric field here carries the extra berry named in Text. For this entry the method
      // records only the text, two cost pairs, a CoinCost of 350 and the Equippable flag, so the
      // effect is not expressed through any stat value set here.
      Upgrades[9].Text = "BERRY'S FURY - Shoot an extra berry!";
      Upgrades[9].CostTypes[0] = 1;
      Upgrades[9].CostTypes[1] = 2;
      Upgrades[9].CostAmounts[0] = 25;
      Upgrades[9].CostAmounts[1] = 20;
      Upgrades[9].CoinCost = 350;
      Upgrades[9].Equippable = true;

      // The 30–39 block draws on cost types 1 through 5, a wider set than the 0–29 entries, which
      // use only types 1 and 2. Some entries here fill a third or a fifth cost slot. RAGE JUICE is
      // the first entry, by index, whose slot 0 holds something other than type 1.
      Upgrades[30].Text = "RAGE JUICE - Attack +1";
      Upgrades[30].CostTypes[0] = 2;
      Upgrades[30].CostTypes[1] = 3;
      Upgrades[30].CostAmounts[0] = 2;
      Upgrades[30].CostAmounts[1] = 1;
      Upgrades[30].CoinCost = 90;
      Upgrades[30].ShotPower = 2;

      // ReloadTime is written as a negative number while Text shows a positive shot rate. Here -50
      // appears as "Shot Rate +.50", so the displayed rate is the negated ReloadTime divided by
      // 100. Every ReloadTime this method sets is negative, from -10 down to -75.
      Upgrades[31].Text = "SPEED HEAD - Shot Rate +.50";
      Upgrades[31].CostTypes[0] = 3;
      Upgrades[31].CostTypes[1] = 4;
      Upgrades[31].CostAmounts[0] = 3;
      Upgrades[31].CostAmounts[1] = 2;
      Upgrades[31].CoinCost = 100;
      Upgrades[31].ReloadTime = -50;

      // This is the first entry with three cost slots: slot 2 pairs type 3 with amount 2. Slots
      // after the last one written, here 3 and 4, are not cleared and keep their earlier contents.
      Upgrades[32].Text = "GOTTA' SHOOT - Shot Rate +.30";
      Upgrades[32].CostTypes[0] = 1;
      Upgrades[32].CostTypes[1] = 2;
      Upgrades[32].CostTypes[2] = 3;
      Upgrades[32].CostAmounts[0] = 4;
      Upgrades[32].CostAmounts[1] = 3;
      Upgrades[32].CostAmounts[2] = 2;
      Upgrades[32].CoinCost = 110;
      Upgrades[32].ReloadTime = -30;

      // ShotCritical first appears here with a value of 3. The values this method sets run from 1
      // (GOOD FORTUNE, THE STUFF) up to 35 (ROACH ANTENNA).
      Upgrades[33].Text = "CRITICAL SHOT - Critical +3";
      Upgrades[33].CostTypes[0] = 2;
      Upgrades[33].CostTypes[1] = 3;
      Upgrades[33].CostTypes[2] = 4;
      Upgrades[33].CostAmounts[0] = 4;
      Upgrades[33].CostAmounts[1] = 3;
      Upgrades[33].CostAmounts[2] = 3;
      Upgrades[33].CoinCost = 120;
      Upgrades[33].ShotCritical = 3;

      Upgrades[34].Text = "HEALTHY BOB - Life +2";
      Upgrades[34].CostTypes[0] = 3;
      Upgrades[34].CostTypes[1] = 4;
      Upgrades[34].CostAmounts[0] = 4;
      Upgrades[34].CostAmounts[1] = 3;
      Upgrades[34].CoinCost = 120;
      Upgrades[34].LifeAdd = 2;

      Upgrades[35].Text = "MAKE EM' BLEED - Attack +2";
      Upgrades[35].CostTypes[0] = 1;
      Upgrades[35].CostTypes[1] = 4;
      Upgrades[35].CostTypes[2] = 5;
      Upgrades[35].CostAmounts[0] = 7;
      Upgrades[35].CostAmounts[1] = 3;
      Upgrades[35].CostAmounts[2] = 3;
      Upgrades[35].CoinCost = 150;
      Upgrades[35].ShotPower = 3;

      // RISKY BUSINESS trades a LifeAdd of -5 for a ShotCritical of 10, the largest life reduction
      // any entry here sets. It is flagged Equippable like the other negative-life entries.
      Upgrades[36].Text = "RISKY BUSINESS - Critical +10, Life -5";
      Upgrades[36].CostTypes[0] = 3;
      Upgrades[36].CostTypes[1] = 4;
      Upgrades[36].CostAmounts[0] = 3;
      Upgrades[36].CostAmounts[1] = 3;
      Upgrades[36].CoinCost = 100;
      Upgrades[36].ShotCritical = 10;
      Upgrades[36].LifeAdd = -5;
      Upgrades[36].Equippable = true;

      // NEED FOR CASH uses types 3, 4 and 5 with amounts 3, 2 and 1 in slots 0 to 2. Its CoinCost
      // of 250 is the highest in the 30–38 range; only TRIPLE TROUBLE at 39 costs more.
      Upgrades[37].Text = "NEED FOR CASH - Coins +1";
      Upgrades[37].CostTypes[0] = 3;
      Upgrades[37].CostTypes[1] = 4;
      Upgrades[37].CostTypes[2] = 5;
      Upgrades[37].CostAmounts[0] = 3;
      Upgrades[37].CostAmounts[1] = 2;
      Upgrades[37].CostAmounts[2] = 1;
      Upgrades[37].CoinCost = 250;
      Upgrades[37].CoinAdd = 2;

      Upgrades[38].Text = "MOVIN' - Speed +.45";
      Upgrades[38].CostTypes[0] = 3;
      Upgrades[38].CostTypes[1] = 4;
      Upgrades[38].CostTypes[2] = 5;
      Upgrades[38].CostAmounts[0] = 3;
      Upgrades[38].CostAmounts[1] = 3;
      Upgrades[38].CostAmounts[2] = 1;
      Upgrades[38].CoinCost = 150;
      Upgrades[38].SpeedAdd = .45f;

      // TRIPLE TROUBLE uses all five cost slots, 0 through 4, the most any entry writes. Amounts
      // are read slot by slot, so type 5 in slot 4 needs only 4 while types 3 and 4 need 12 each.
      // A sixth slot would need larger CostTypes and CostAmounts arrays.
      Upgrades[39].Text = "TRIPLE TROUBLE - Shoot an extra berry!";
      Upgrades[39].CostTypes[0] = 1;
      Upgrades[39].CostTypes[1] = 2;
      Upgrades[39].CostTypes[2] = 3;
      Upgrades[39].CostTypes[3] = 4;
      Upgrades[39].CostTypes[4] = 5;
      Upgrades[39].CostAmounts[0] = 10;
      Upgrades[39].CostAmounts[1] = 10;
      Upgrades[39].CostAmounts[2] = 12;
      Upgrades[39].CostAmounts[3] = 12;
      Upgrades[39].CostAmounts[4] = 4;
      Upgrades[39].CoinCost = 300;
      Upgrades[39].Equippable = true;

      // Hats 40–49 carry Hat = true and HatRef 1 through 10, so HatRef equals the index minus 39
      // (40 → 1, 49 → 10). The hats at 110–119 continue with 11 through 20, and no two entries
      // share a HatRef. RED HAT writes type 0 with amount 0 into both cost slots, which leaves
      // CoinCost (40) as its only nonzero cost value.
      Upgrades[40].Text = "RED HAT - The most basic hat Bob can wear. Life +1";
      Upgrades[40].CostTypes[0] = 0;
      Upgrades[40].CostTypes[1] = 0;
      Upgrades[40].CostAmounts[0] = 0;
      Upgrades[40].CostAmounts[1] = 0;
      Upgrades[40].CoinCost = 40;
      Upgrades[40].Hat = true;
      Upgrades[40].HatRef = 1;
      Upgrades[40].LifeAdd = 1;

      // TOP HAT and BAKER HAT have identical costs, one each of types 3 and 4 plus 40 coins. They
      // differ only in HatRef and in which stat field they set.
      Upgrades[41].Text = "TOP HAT - So posh! Critical +2";
      Upgrades[41].CostTypes[0] = 3;
      Upgrades[41].CostTypes[1] = 4;
      Upgrades[41].CostAmounts[0] = 1;
      Upgrades[41].CostAmounts[1] = 1;
      Upgrades[41].CoinCost = 40;
      Upgrades[41].Hat = true;
      Upgrades[41].HatRef = 2;
      Upgrades[41].ShotCritical = 2;

      Upgrades[42].Text = "BAKER HAT - Yum! Shot Rate +.25";
      Upgrades[42].CostTypes[0] = 3;
      Upgrades[42].CostTypes[1] = 4;
      Upgrades[42].CostAmounts[0] = 1;
      Upgrades[42].CostAmounts[1] = 1;
      Upgrades[42].CoinCost = 40;
      Upgrades[42].Hat = true;
      Upgrades[42].HatRef = 3;
      Upgrades[42].ReloadTime = -25;

      // Across hats 40–49, CoinCost never decreases: 40, 40, 40, 90, 250, 250, then 500 for the
      // last four. CAP raises the cost pairs to two each of types 3 and 4.
      Upgrades[43].Text = "CAP - Go adventuring! Life +2";
      Upgrades[43].CostTypes[0] = 3;
      Upgrades[43].CostTypes[1] = 4;
      Upgrades[43].CostAmounts[0] = 2;
      Upgrades[43].CostAmounts[1] = 2;
      Upgrades[43].CoinCost = 90;
      Upgrades[43].Hat = true;
      Upgrades[43].HatRef = 4;
      Upgrades[43].LifeAdd = 2;

      // BIG BLUE and TRASH CAN share identical costs: three of type 3, two of type 5 and 250
      // coins. They are told apart by HatRef 5 against 6 and by their stat fields.
      Upgrades[44].Text = "BIG BLUE - Sweet! Life +3";
      Upgrades[44].CostTypes[0] = 3;
      Upgrades[44].CostTypes[1] = 5;
      Upgrades[44].CostAmounts[0] = 3;
      Upgrades[44].CostAmounts[1] = 2;
      Upgrades[44].CoinCost = 250;
      Upgrades[44].Hat = true;
      Upgrades[44].HatRef = 5;
      Upgrades[44].LifeAdd = 3;

      Upgrades[45].Text = "TRASH CAN - Smelly! Shot Rate +.50";
      Upgrades[45].CostTypes[0] = 3;
      Upgrades[45].CostTypes[1] = 5;
      Upgrades[45].CostAmounts[0] = 3;
      Upgrades[45].CostAmounts[1] = 2;
      Upgrades[45].CoinCost = 250;
      Upgrades[45].Hat = true;
      Upgrades[45].HatRef = 6;
      Upgrades[45].ReloadTime = -50;

      // FRUIT HEAD is the first hat to use cost types above 5, pairing four of type 4 with one of
      // type 7. Its LifeAdd of 6 is the largest among hats 40–49.
      Upgrades[46].Text = "FRUIT HEAD - Juicy! Life +6";
      Upgrades[46].CostTypes[0] = 4;
      Upgrades[46].CostTypes[1] = 7;
      Upgrades[46].CostAmounts[0] = 4;
      Upgrades[46].CostAmounts[1] = 1;
      Upgrades[46].CoinCost = 500;
      Upgrades[46].Hat = true;
      Upgrades[46].HatRef = 7;
      Upgrades[46].LifeAdd = 6;

      // SNIPER's ShotLifeSpan of 130 appears in Text as "Range +1.3", the same divide-by-100
      // reading used for HUNTER.
      Upgrades[47].Text = "SNIPER - That's RAD! Range +1.3";
      Upgrades[47].CostTypes[0] = 6;
      Upgrades[47].CostTypes[1] = 7;
      Upgrades[47].CostAmounts[0] = 3;
      Upgrades[47].CostAmounts[1] = 1;
      Upgrades[47].CoinCost = 500;
      Upgrades[47].Hat = true;
      Upgrades[47].HatRef = 8;
      Upgrades[47].ShotLifeSpan = 130;

      Upgrades[48].Text = "VIKING HAT - Barbaric! Attack +6";
      Upgrades[48].CostTypes[0] = 7;
      Upgrades[48].CostTypes[1] = 8;
      Upgrades[48].CostAmounts[0] = 2;
      Upgrades[48].CostAmounts[1] = 4;
      Upgrades[48].CoinCost = 500;
      Upgrades[48].Hat = true;
      Upgrades[48].HatRef = 9;
      Upgrades[48].ShotPower = 6;

      // FEDORA sets SpeedAdd to the whole number 1, shown unscaled in Text as "Speed +1".
      Upgrades[49].Text = "FEDORA - Very classy! Speed +1";
      Upgrades[49].CostTypes[0] = 6;
      Upgrades[49].CostTypes[1] = 8;
      Upgrades[49].CostAmounts[0] = 3;
      Upgrades[49].CostAmounts[1] = 3;
      Upgrades[49].CoinCost = 500;
      Upgrades[49].Hat = true;
      Upgrades[49].HatRef = 10;
      Upgrades[49].SpeedAdd = 1;

      // Costumes 50–59 carry Costume = true with CostumeRef 1 through 10, which is the index minus
      // 49. The costumes at 100–109 continue with 11 through 20. No entry sets both Hat and
      // Costume. The first three costumes zero both cost slots explicitly, leaving CoinCost as
      // their only nonzero cost.
      Upgrades[50].Text = "BEARD OF EPIC - 'Nuff said. Range +.20";
      Upgrades[50].CostTypes[0] = 0;
      Upgrades[50].CostTypes[1] = 0;
      Upgrades[50].CostAmounts[0] = 0;
      Upgrades[50].CostAmounts[1] = 0;
      Upgrades[50].CoinCost = 40;
      Upgrades[50].Costume = true;
      Upgrades[50].CostumeRef = 1;
      Upgrades[50].ShotLifeSpan = 20;

      Upgrades[51].Text = "GENTLEMAN - Capital! Life +1";
      Upgrades[51].CostTypes[0] = 0;
      Upgrades[51].CostTypes[1] = 0;
      Upgrades[51].CostAmounts[0] = 0;
      Upgrades[51].CostAmounts[1] = 0;
      Upgrades[51].CoinCost = 40;
      Upgrades[51].Costume = true;
      Upgrades[51].CostumeRef = 2;
      Upgrades[51].LifeAdd = 1;

      Upgrades[52].Text = "WHITE VEST - So clean! Shot Speed +.30";
      Upgrades[52].CostTypes[0] = 0;
      Upgrades[52].CostTypes[1] = 0;
      Upgrades[52].CostAmounts[0] = 0;
      Upgrades[52].CostAmounts[1] = 0;
      Upgrades[52].CoinCost = 90;
      Upgrades[52].Costume = true;
      Upgrades[52].CostumeRef = 3;
      Upgrades[52].ShotSpeed = .3f;

      // QUEST SUIT and YELLOW BOB have identical costs, two each of types 3 and 4 plus 140 coins.
      // They differ in CostumeRef and stat field.
      Upgrades[53].Text = "QUEST SUIT - Quite Kingly! Coins +2";
      Upgrades[53].CostTypes[0] = 3;
      Upgrades[53].CostTypes[1] = 4;
      Upgrades[53].CostAmounts[0] = 2;
      Upgrades[53].CostAmounts[1] = 2;
      Upgrades[53].CoinCost = 140;
      Upgrades[53].Costume = true;
      Upgrades[53].CostumeRef = 4;
      Upgrades[53].CoinAdd = 2;

      Upgrades[54].Text = "GRASS SUIT - Keepin' ya' green! Life +3";
      Upgrades[54].CostTypes[0] = 3;
      Upgrades[54].CostTypes[1] = 5;
      Upgrades[54].CostAmounts[0] = 3;
      Upgrades[54].CostAmounts[1] = 1;
      Upgrades[54].CoinCost = 140;
      Upgrades[54].Costume = true;
      Upgrades[54].CostumeRef = 5;
      Upgrades[54].LifeAdd = 3;

      Upgrades[55].Text = "YELLOW BOB - Might be scared. Speed +1";
      Upgrades[55].CostTypes[0] = 3;
      Upgrades[55].CostTypes[1] = 4;
      Upgrades[55].CostAmounts[0] = 2;
      Upgrades[55].CostAmounts[1] = 2;
      Upgrades[55].CoinCost = 140;
      Upgrades[55].Costume = true;
      Upgrades[55].CostumeRef = 6;
      Upgrades[55].SpeedAdd = 1;

      // NINJA MASK begins the run of 900-coin costumes at 56–59. Their cost types move up into the
      // 6–8 range.
      Upgrades[56].Text = "NINJA MASK - Such skill! Shot Speed +1";
      Upgrades[56].CostTypes[0] = 6;
      Upgrades[56].CostTypes[1] = 8;
      Upgrades[56].CostAmounts[0] = 4;
      Upgrades[56].CostAmounts[1] = 2;
      Upgrades[56].CoinCost = 900;
      Upgrades[56].Costume = true;
      Upgrades[56].CostumeRef = 7;
      Upgrades[56].ShotSpeed = 1;

      Upgrades[57].Text = "THE GLOW - How fierce it is! Attack +7";
      Upgrades[57].CostTypes[0] = 7;
      Upgrades[57].CostTypes[1] = 8;
      Upgrades[57].CostAmounts[0] = 4;
      Upgrades[57].CostAmounts[1] = 2;
      Upgrades[57].CoinCost = 900;
      Upgrades[57].Costume = true;
      Upgrades[57].CostumeRef = 8;
      Upgrades[57].ShotPower = 7;

      // BERRY SUIT lists its cost types out of ascending order, putting type 1 in slot 3 after
      // types 6, 7 and 8. Nothing here sorts the slots; pairing is purely by position, so type 1
      // goes with amount 10 because both sit in slot 3.
      Upgrades[58].Text = "BERRY SUIT - Carry them far! Range +2";
      Upgrades[58].CostTypes[0] = 6;
      Upgrades[58].CostTypes[1] = 7;
      Upgrades[58].CostTypes[2] = 8;
      Upgrades[58].CostTypes[3] = 1;
      Upgrades[58].CostAmounts[0] = 4;
      Upgrades[58].CostAmounts[1] = 3;
      Upgrades[58].CostAmounts[2] = 3;
      Upgrades[58].CostAmounts[3] = 10;
      Upgrades[58].CoinCost = 900;
      Upgrades[58].Costume = true;
      Upgrades[58].CostumeRef = 9;
      Upgrades[58].ShotLifeSpan = 200;

      // CAMO BOB has the same out-of-order layout, with type 4 in slot 3 paired with amount 8
      // there. Its LifeAdd of 6 ties FRUIT HEAD for the largest among entries 40–59.
      Upgrades[59].Text = "CAMO BOB - Battle ready! Life +6";
      Upgrades[59].CostTypes[0] = 6;
      Upgrades[59].CostTypes[1] = 7;
      Upgrades[59].CostTypes[2] = 8;
      Upgrades[59].CostTypes[3] = 4;
      Upgrades[59].CostAmounts[0] = 4;
      Upgrades[59].CostAmounts[1] = 4;
      Upgrades[59].CostAmounts[2] = 4;
      Upgrades[59].CostAmounts[3] = 8;
      Upgrades[59].CoinCost = 900;
      Upgrades[59].Costume = true;
      Upgrades[59].CostumeRef = 10;
      Upgrades[59].LifeAdd = 6;

      // THE GIFT writes no cost slots at all, only Text, CoinCost and LifeAdd. Its CostTypes and
      // CostAmounts therefore keep whatever they held before this method ran, whereas RED HAT
      // writes zeros into its two slots explicitly.
      Upgrades[80].Text = "THE GIFT - Life +3";
      Upgrades[80].CoinCost = 300;
      Upgrades[80].LifeAdd = 3;

      // The 80–89 block draws on cost types 1 through 8, and its CoinCost values range from 300 to
      // 1600. CASH NEEDED asks three each of types 6 and 7.
      Upgrades[81].Text = "CASH NEEDED - Coins +2";
      Upgrades[81].CostTypes[0] = 6;
      Upgrades[81].CostTypes[1] = 7;
      Upgrades[81].CostAmounts[0] = 3;
      Upgrades[81].CostAmounts[1] = 3;
      Upgrades[81].CoinCost = 600;
      Upgrades[81].CoinAdd = 2;

      Upgrades[82].Text = "STEROIDS - Attack +2";
      Upgrades[82].CostTypes[0] = 4;
      Upgrades[82].CostTypes[1] = 7;
      Upgrades[82].CostTypes[2] = 8;
      Upgrades[82].CostAmounts[0] = 3;
      Upgrades[82].CostAmounts[1] = 3;
      Upgrades[82].CostAmounts[2] = 4;
      Upgrades[82].CoinCost = 800;
      Upgrades[82].ShotPower = 2;

      // CQC sets ShotLifeSpan to -300, shown as "Range -3". It is the only negative ShotLifeSpan
      // in this method and is flagged Equippable alongside its ShotPower of 8.
      Upgrades[83].Text = "CQC - Attack +8, Range -3";
      Upgrades[83].CostTypes[0] = 6;
      Upgrades[83].CostTypes[1] = 7;
      Upgrades[83].CostTypes[2] = 8;
      Upgrades[83].CostAmounts[0] = 3;
      Upgrades[83].CostAmounts[1] = 3;
      Upgrades[83].CostAmounts[2] = 3;
      Upgrades[83].CoinCost = 600;
      Upgrades[83].ShotPower = 8;
      Upgrades[83].ShotLifeSpan = -300;
      Upgrades[83].Equippable = true;

      // WEALTH fills all five slots with types 2, 4, 6, 7 and 8. Each amount belongs to the type
      // in the same slot, so type 6 needs 3 and type 7 needs 4.
      Upgrades[84].Text = "WEALTH - Coins +2";
      Upgrades[84].CostTypes[0] = 2;
      Upgrades[84].CostTypes[1] = 4;
      Upgrades[84].CostTypes[2] = 6;
      Upgrades[84].CostTypes[3] = 7;
      Upgrades[84].CostTypes[4] = 8;
      Upgrades[84].CostAmounts[0] = 7;
      Upgrades[84].CostAmounts[1] = 5;
      Upgrades[84].CostAmounts[2] = 3;
      Upgrades[84].CostAmounts[3] = 4;
      Upgrades[84].CostAmounts[4] = 3;
      Upgrades[84].CoinCost = 1000;
      Upgrades[84].CoinAdd = 2;

      Upgrades[85].Text = "VIGOR - Life +4";
      Upgrades[85].CostTypes[0] = 6;
      Upgrades[85].CostTypes[1] = 7;
      Upgrades[85].CostAmounts[0] = 4;
      Upgrades[85].CostAmounts[1] = 5;
      Upgrades[85].CoinCost = 1000;
      Upgrades[85].LifeAdd = 4;

      // WORTHY SACRIFICE mixes the low types 1–3, six each, with types 7 and 8, five each. Its
      // LifeAdd of -4 sits beside a ShotCritical of 16, and it is flagged Equippable.
      Upgrades[86].Text = "WORTHY SACRIFICE - Critical +16, Life -4";
      Upgrades[86].CostTypes[0] = 1;
      Upgrades[86].CostTypes[1] = 2;
      Upgrades[86].CostTypes[2] = 3;
      Upgrades[86].CostTypes[3] = 7;
      Upgrades[86].CostTypes[4] = 8;
      Upgrades[86].CostAmounts[0] = 6;
      Upgrades[86].CostAmounts[1] = 6;
      Upgrades[86].CostAmounts[2] = 6;
      Upgrades[86].CostAmounts[3] = 5;
      Upgrades[86].CostAmounts[4] = 5;
      Upgrades[86].CoinCost = 1100;
      Upgrades[86].ShotCritical = 16;
      Upgrades[86].LifeAdd = -4;
      Upgrades[86].Equippable = true;

      // THE DISTANCE has the same Text title as entry 60, which sets ShotLifeSpan 20 rather than
      // 150. Titles are not unique, so entries are told apart only by their index.
      Upgrades[87].Text = "THE DISTANCE - Range +1.5";
      Upgrades[87].CostTypes[0] = 6;
      Upgrades[87].CostTypes[1] = 7;
      Upgrades[87].CostTypes[2] = 8;
      Upgrades[87].CostAmounts[0] = 4;
      Upgrades[87].CostAmounts[1] = 2;
      Upgrades[87].CostAmounts[2] = 2;
      Upgrades[87].CoinCost = 800;
      Upgrades[87].ShotLifeSpan = 150;

      Upgrades[88].Text = "DEFT HANDS - Shot Rate +.35";
      Upgrades[88].CostTypes[0] = 1;
      Upgrades[88].CostTypes[1] = 2;
      Upgrades[88].CostTypes[2] = 6;
      Upgrades[88].CostTypes[3] = 7;
      Upgrades[88].CostTypes[4] = 8;
      Upgrades[88].CostAmounts[0] = 7;
      Upgrades[88].CostAmounts[1] = 5;
      Upgrades[88].CostAmounts[2] = 6;
      Upgrades[88].CostAmounts[3] = 4;
      Upgrades[88].CostAmounts[4] = 7;
      Upgrades[88].CoinCost = 1300;
      Upgrades[88].ReloadTime = -35;

      // HIGH YIELD asks 15 of each of five types, 75 units in all, plus 1600 coins, the highest
      // CoinCost in the 80–89 block. Like BERRY'S FURY, it sets no stat field beyond Equippable.
      Upgrades[89].Text = "HIGH YIELD - Shoot two extra shots!";
      Upgrades[89].CostTypes[0] = 1;
      Upgrades[89].CostTypes[1] = 2;
      Upgrades[89].CostTypes[2] = 6;
      Upgrades[89].CostTypes[3] = 7;
      Upgrades[89].CostTypes[4] = 8;
      Upgrades[89].CostAmounts[0] = 15;
      Upgrades[89].CostAmounts[1] = 15;
      Upgrades[89].CostAmounts[2] = 15;
      Upgrades[89].CostAmounts[3] = 15;
      Upgrades[89].CostAmounts[4] = 15;
      Upgrades[89].CoinCost = 1600;
      Upgrades[89].Equippable = true;

      // Cost types 9 through 12 first appear in the 90–99 block. CoinCost never decreases across
      // it, from 2000 at 90 to 250000 at 99.
      Upgrades[90].Text = "THE REACH - Shot Speed +1";
      Upgrades[90].CostTypes[0] = 9;
      Upgrades[90].CostTypes[1] = 11;
      Upgrades[90].CostAmounts[0] = 1;
      Upgrades[90].CostAmounts[1] = 1;
      Upgrades[90].CoinCost = 2000;
      Upgrades[90].ShotSpeed = 1;

      Upgrades[91].Text = "THE MOVER - Speed + .75";
      Upgrades[91].CostTypes[0] = 10;
      Upgrades[91].CostTypes[1] = 12;
      Upgrades[91].CostAmounts[0] = 3;
      Upgrades[91].CostAmounts[1] = 2;
      Upgrades[91].CoinCost = 5000;
      Upgrades[91].SpeedAdd = .75f;

      Upgrades[92].Text = "VEGETABLES - Life +4";
      Upgrades[92].CostTypes[0] = 1;
      Upgrades[92].CostTypes[1] = 9;
      Upgrades[92].CostTypes[2] = 11;
      Upgrades[92].CostAmounts[0] = 5;
      Upgrades[92].CostAmounts[1] = 1;
      Upgrades[92].CostAmounts[2] = 1;
      Upgrades[92].CoinCost = 5000;
      Upgrades[92].LifeAdd = 4;

      // MACHINE spans five consecutive types, 8 through 12. Its ReloadTime of -20 pairs with the
      // "Rate +.20" figure in its Text.
      Upgrades[93].Text = "MACHINE - Rate +.20";
      Upgrades[93].CostTypes[0] = 8;
      Upgrades[93].CostTypes[1] = 9;
      Upgrades[93].CostTypes[2] = 10;
      Upgrades[93].CostTypes[3] = 11;
      Upgrades[93].CostTypes[4] = 12;
      Upgrades[93].CostAmounts[0] = 6;
      Upgrades[93].CostAmounts[1] = 2;
      Upgrades[93].CostAmounts[2] = 3;
      Upgrades[93].CostAmounts[3] = 2;
      Upgrades[93].CostAmounts[4] = 3;
      Upgrades[93].CoinCost = 10000;
      Upgrades[93].ReloadTime = -20;

      // THE INVESTOR combines large amounts of low types (14 of type 3, 13 of type 6) with two or
      // three each of the high types 9, 10 and 12. Its CoinCost of 30000 is three times MACHINE's.
      Upgrades[94].Text = "THE INVESTOR - Coins +6";
      Upgrades[94].CostTypes[0] = 3;
      Upgrades[94].CostTypes[1] = 6;
      Upgrades[94].CostTypes[2] = 9;
      Upgrades[94].CostTypes[3] = 10;
      Upgrades[94].CostTypes[4] = 12;
      Upgrades[94].CostAmounts[0] = 14;
      Upgrades[94].CostAmounts[1] = 13;
      Upgrades[94].CostAmounts[2] = 2;
      Upgrades[94].CostAmounts[3] = 3;
      Upgrades[94].CostAmounts[4] = 2;
      Upgrades[94].CoinCost = 30000;
      Upgrades[94].CoinAdd = 6;

      Upgrades[95].Text = "GLORIOUS - Shot Speed +1";
      Upgrades[95].CostTypes[0] = 5;
      Upgrades[95].CostTypes[1] = 11;
      Upgrades[95].CostTypes[2] = 12;
      Upgrades[95].CostAmounts[0] = 6;
      Upgrades[95].CostAmounts[1] = 2;
      Upgrades[95].CostAmounts[2] = 2;
      Upgrades[95].CoinCost = 100000;
      Upgrades[95].ShotSpeed = 1;

      Upgrades[96].Text = "THOSE WHO RUN - Speed +.50";
      Upgrades[96].CostTypes[0] = 2;
      Upgrades[96].CostTypes[1] = 9;
      Upgrades[96].CostTypes[2] = 10;
      Upgrades[96].CostTypes[3] = 11;
      Upgrades[96].CostTypes[4] = 12;
      Upgrades[96].CostAmounts[0] = 15;
      Upgrades[96].CostAmounts[1] = 4;
      Upgrades[96].CostAmounts[2] = 2;
      Upgrades[96].CostAmounts[3] = 3;
      Upgrades[96].CostAmounts[4] = 2;
      Upgrades[96].CoinCost = 100000;
      Upgrades[96].SpeedAdd = .5f;

      // MIGHT's five slots put type 4 first with the largest amount, 12, followed by smaller
      // amounts of types 9 through 12.
      Upgrades[97].Text = "MIGHT - Attack +5";
      Upgrades[97].CostTypes[0] = 4;
      Upgrades[97].CostTypes[1] = 9;
      Upgrades[97].CostTypes[2] = 10;
      Upgrades[97].CostTypes[3] = 11;
      Upgrades[97].CostTypes[4] = 12;
      Upgrades[97].CostAmounts[0] = 12;
      Upgrades[97].CostAmounts[1] = 4;
      Upgrades[97].CostAmounts[2] = 2;
      Upgrades[97].CostAmounts[3] = 3;
      Upgrades[97].CostAmounts[4] = 2;
      Upgrades[97].CoinCost = 110000;
      Upgrades[97].ShotPower = 5;

      // KING SOLOMON sets CoinAdd to 9, the largest in the 90–99 block, at a CoinCost of 200000.
      Upgrades[98].Text = "KING SOLOMON - Coins +9";
      Upgrades[98].CostTypes[0] = 7;
      Upgrades[98].CostTypes[1] = 9;
      Upgrades[98].CostTypes[2] = 10;
      Upgrades[98].CostTypes[3] = 11;
      Upgrades[98].CostTypes[4] = 12;
      Upgrades[98].CostAmounts[0] = 13;
      Upgrades[98].CostAmounts[1] = 4;
      Upgrades[98].CostAmounts[2] = 3;
      Upgrades[98].CostAmounts[3] = 4;
      Upgrades[98].CostAmounts[4] = 3;
      Upgrades[98].CoinCost = 200000;
      Upgrades[98].CoinAdd = 9;

      // MAKE IT 4-WAYS closes the 90–99 block with its highest CoinCost, 250000. Like HIGH YIELD,
      // it sets no stat field beyond Equippable.
      Upgrades[99].Text = "MAKE IT 4-WAYS - Shoot two extra shots!";
      Upgrades[99].CostTypes[0] = 1;
      Upgrades[99].CostTypes[1] = 9;
      Upgrades[99].CostTypes[2] = 10;
      Upgrades[99].CostTypes[3] = 11;
      Upgrades[99].CostTypes[4] = 12;
      Upgrades[99].CostAmounts[0] = 12;
      Upgrades[99].CostAmounts[1] = 10;
      Upgrades[99].CostAmounts[2] = 8;
      Upgrades[99].CostAmounts[3] = 5;
      Upgrades[99].CostAmounts[4] = 5;
      Upgrades[99].CoinCost = 250000;
      Upgrades[99].Equippable = true;

      // Costumes 100–109 use CostumeRef 11 through 20, which is the index minus 89 (100 → 11).
      // Their CoinCost never decreases, from 50000 here up to 1000000 at BATTLE BOB.
      Upgrades[100].Text = "MINT - Fresh! Critical +30";
      Upgrades[100].CostTypes[0] = 9;
      Upgrades[100].CostTypes[1] = 10;
      Upgrades[100].CostAmounts[0] = 5;
      Upgrades[100].CostAmounts[1] = 5;
      Upgrades[100].CoinCost = 50000;
      Upgrades[100].Costume = true;
      Upgrades[100].CostumeRef = 11;
      Upgrades[100].ShotCritical = 30;

      Upgrades[101].Text = "INTELLIGENT - Smart! Shot Speed +1.5";
      Upgrades[101].CostTypes[0] = 11;
      Upgrades[101].CostTypes[1] = 12;
      Upgrades[101].CostAmounts[0] = 6;
      Upgrades[101].CostAmounts[1] = 6;
      Upgrades[101].CoinCost = 50000;
      Upgrades[101].Costume = true;
      Upgrades[101].CostumeRef = 12;
      Upgrades[101].ShotSpeed = 1.5f;

      Upgrades[102].Text = "THE BALL - Sporty! Speed +2";
      Upgrades[102].CostTypes[0] = 9;
      Upgrades[102].CostTypes[1] = 10;
      Upgrades[102].CostTypes[2] = 11;
      Upgrades[102].CostTypes[3] = 12;
      Upgrades[102].CostAmounts[0] = 4;
      Upgrades[102].CostAmounts[1] = 3;
      Upgrades[102].CostAmounts[2] = 5;
      Upgrades[102].CostAmounts[3] = 4;
      Upgrades[102].CoinCost = 50000;
      Upgrades[102].Costume = true;
      Upgrades[102].CostumeRef = 13;
      Upgrades[102].SpeedAdd = 2;

      Upgrades[103].Text = "DARKLING - Intimidating! Attack +10";
      Upgrades[103].CostTypes[0] = 9;
      Upgrades[103].CostTypes[1] = 10;
      Upgrades[103].CostTypes[2] = 11;
      Upgrades[103].CostTypes[3] = 12;
      Upgrades[103].CostAmounts[0] = 4;
      Upgrades[103].CostAmounts[1] = 2;
      Upgrades[103].CostAmounts[2] = 4;
      Upgrades[103].CostAmounts[3] = 4;
      Upgrades[103].CoinCost = 60000;
      Upgrades[103].Costume = true;
      Upgrades[103].CostumeRef = 14;
      Upgrades[103].ShotPower = 10;

      // POWER THREADS sets CoinAdd to 70, the largest CoinAdd anywhere in this method. It fills
      // all five slots, with 11 of type 1 first.
      Upgrades[104].Text = "POWER THREADS - It glows! Coins +70";
      Upgrades[104].CostTypes[0] = 1;
      Upgrades[104].CostTypes[1] = 9;
      Upgrades[104].CostTypes[2] = 10;
      Upgrades[104].CostTypes[3] = 11;
      Upgrades[104].CostTypes[4] = 12;
      Upgrades[104].CostAmounts[0] = 11;
      Upgrades[104].CostAmounts[1] = 6;
      Upgrades[104].CostAmounts[2] = 3;
      Upgrades[104].CostAmounts[3] = 6;
      Upgrades[104].CostAmounts[4] = 6;
      Upgrades[104].CoinCost = 100000;
      Upgrades[104].Costume = true;
      Upgrades[104].CostumeRef = 15;
      Upgrades[104].CoinAdd = 70;

      // From PSYCHO on, costumes draw on cost types 13 to 17, the highest type numbers used
      // anywhere in this method. PSYCHO sets two stat fields, ShotPower 25 and LifeAdd 5.
      Upgrades[105].Text = "PSYCHO - Dangerous! Attack +25, Life +5";
      Upgrades[105].CostTypes[0] = 13;
      Upgrades[105].CostTypes[1] = 14;
      Upgrades[105].CostAmounts[0] = 4;
      Upgrades[105].CostAmounts[1] = 4;
      Upgrades[105].CoinCost = 130000;
      Upgrades[105].Costume = true;
      Upgrades[105].CostumeRef = 16;
      Upgrades[105].ShotPower = 25;
      Upgrades[105].LifeAdd = 5;

      // CYBORG sets ShotSpeed 3 together with ReloadTime -75, the most negative ReloadTime here,
      // which its Text shows as "Shot Rate +.75".
      Upgrades[106].Text = "CYBORG - Cool and fresh! Shot Speed +3, Shot Rate +.75";
      Upgrades[106].CostTypes[0] = 13;
      Upgrades[106].CostTypes[1] = 14;
      Upgrades[106].CostTypes[2] = 15;
      Upgrades[106].CostTypes[3] = 16;
      Upgrades[106].CostTypes[4] = 17;
      Upgrades[106].CostAmounts[0] = 4;
      Upgrades[106].CostAmounts[1] = 4;
      Upgrades[106].CostAmounts[2] = 3;
      Upgrades[106].CostAmounts[3] = 5;
      Upgrades[106].CostAmounts[4] = 3;
      Upgrades[106].CoinCost = 190000;
      Upgrades[106].Costume = true;
      Upgrades[106].CostumeRef = 17;
      Upgrades[106].ShotSpeed = 3;
      Upgrades[106].ReloadTime = -75;

      // HAPPY BEARD sets LifeAdd 18, the largest positive LifeAdd in the method, together with
      // SpeedAdd 2.
      Upgrades[107].Text = "HAPPY BEARD - Ho ho ho! Life +18, Speed +2";
      Upgrades[107].CostTypes[0] = 13;
      Upgrades[107].CostTypes[1] = 14;
      Upgrades[107].CostTypes[2] = 15;
      Upgrades[107].CostTypes[3] = 16;
      Upgrades[107].CostTypes[4] = 17;
      Upgrades[107].CostAmounts[0] = 6;
      Upgrades[107].CostAmounts[1] = 6;
      Upgrades[107].CostAmounts[2] = 5;
      Upgrades[107].CostAmounts[3] = 5;
      Upgrades[107].CostAmounts[4] = 4;
      Upgrades[107].CoinCost = 210000;
      Upgrades[107].Costume = true;
      Upgrades[107].CostumeRef = 18;
      Upgrades[107].LifeAdd = 18;
      Upgrades[107].SpeedAdd = 2;

      Upgrades[108].Text = "BUG SKIN - Gross! Life +12, Shot Speed +4";
      Upgrades[108].CostTypes[0] = 13;
      Upgrades[108].CostTypes[1] = 14;
      Upgrades[108].CostTypes[2] = 15;
      Upgrades[108].CostTypes[3] = 16;
      Upgrades[108].CostTypes[4] = 17;
      Upgrades[108].CostAmounts[0] = 5;
      Upgrades[108].CostAmounts[1] = 5;
      Upgrades[108].CostAmounts[2] = 6;
      Upgrades[108].CostAmounts[3] = 6;
      Upgrades[108].CostAmounts[4] = 5;
      Upgrades[108].CoinCost = 220000;
      Upgrades[108].Costume = true;
      Upgrades[108].CostumeRef = 19;
      Upgrades[108].ShotSpeed = 4;
      Upgrades[108].LifeAdd = 12;

      // BATTLE BOB sets four stat fields at once: LifeAdd, ShotCritical, ShotPower and ReloadTime.
      // It costs 1000000 coins plus seven to nine of each of types 13 to 17.
      Upgrades[109].Text = "BATTLE BOB - The intimidator! Attack +15, Critical +30, Life +10, Rate +.50";
      Upgrades[109].CostTypes[0] = 13;
      Upgrades[109].CostTypes[1] = 14;
      Upgrades[109].CostTypes[2] = 15;
      Upgrades[109].CostTypes[3] = 16;
      Upgrades[109].CostTypes[4] = 17;
      Upgrades[109].CostAmounts[0] = 8;
      Upgrades[109].CostAmounts[1] = 9;
      Upgrades[109].CostAmounts[2] = 8;
      Upgrades[109].CostAmounts[3] = 7;
      Upgrades[109].CostAmounts[4] = 7;
      Upgrades[109].CoinCost = 1000000;
      Upgrades[109].Costume = true;
      Upgrades[109].CostumeRef = 20;
      Upgrades[109].LifeAdd = 10;
      Upgrades[109].ShotCritical = 30;
      Upgrades[109].ShotPower = 15;
      Upgrades[109].ReloadTime = -50;

      // Hats 110–119 continue HatRef from 11 to 20, which is the index minus 99 (110 → 11), after
      // the 1–10 run at 40–49.
      Upgrades[110].Text = "HEART HAT - Lovely! Life +12";
      Upgrades[110].CostTypes[0] = 9;
      Upgrades[110].CostTypes[1] = 10;
      Upgrades[110].CostTypes[2] = 11;
      Upgrades[110].CostTypes[3] = 12;
      Upgrades[110].CostAmounts[0] = 4;
      Upgrades[110].CostAmounts[1] = 1;
      Upgrades[110].CostAmounts[2] = 2;
      Upgrades[110].CostAmounts[3] = 4;
      Upgrades[110].CoinCost = 15000;
      Upgrades[110].Hat = true;
      Upgrades[110].HatRef = 11;
      Upgrades[110].LifeAdd = 12;

      Upgrades[111].Text = "HARD HAT - Seems familiar. Attack +12";
      Upgrades[111].CostTypes[0] = 6;
      Upgrades[111].CostTypes[1] = 9;
      Upgrades[111].CostTypes[2] = 10;
      Upgrades[111].CostAmounts[0] = 6;
      Upgrades[111].CostAmounts[1] = 5;
      Upgrades[111].CostAmounts[2] = 2;
      Upgrades[111].CoinCost = 30000;
      Upgrades[111].Hat = true;
      Upgrades[111].HatRef = 12;
      Upgrades[111].ShotPower = 12;

      // SHERLOCK sets two stat fields, a ReloadTime of -45 and a LifeAdd of 5, across five cost
      // slots led by 15 of type 2.
      Upgrades[112].Text = "SHERLOCK - Elementary! Shot Rate +.45, Life +5";
      Upgrades[112].CostTypes[0] = 2;
      Upgrades[112].CostTypes[1] = 9;
      Upgrades[112].CostTypes[2] = 10;
      Upgrades[112].CostTypes[3] = 11;
      Upgrades[112].CostTypes[4] = 12;
      Upgrades[112].CostAmounts[0] = 15;
      Upgrades[112].CostAmounts[1] = 4;
      Upgrades[112].CostAmounts[2] = 2;
      Upgrades[112].CostAmounts[3] = 4;
      Upgrades[112].CostAmounts[4] = 4;
      Upgrades[112].CoinCost = 30000;
      Upgrades[112].Hat = true;
      Upgrades[112].HatRef = 13;
      Upgrades[112].ReloadTime = -45;
      Upgrades[112].LifeAdd = 5;

      // BAT EARS sets ShotLifeSpan 700, shown as "Range +7". LAST BIT at 133 writes the same
      // value, the largest ShotLifeSpan in the method.
      Upgrades[113].Text = "BAT EARS - Scary! Range +7";
      Upgrades[113].CostTypes[0] = 3;
      Upgrades[113].CostTypes[1] = 9;
      Upgrades[113].CostTypes[2] = 10;
      Upgrades[113].CostTypes[3] = 11;
      Upgrades[113].CostTypes[4] = 12;
      Upgrades[113].CostAmounts[0] = 12;
      Upgrades[113].CostAmounts[1] = 5;
      Upgrades[113].CostAmounts[2] = 2;
      Upgrades[113].CostAmounts[3] = 4;
      Upgrades[113].CostAmounts[4] = 5;
      Upgrades[113].CoinCost = 40000;
      Upgrades[113].Hat = true;
      Upgrades[113].HatRef = 14;
      Upgrades[113].ShotLifeSpan = 700;

      // FIRE FIGHTER sets three stat fields: LifeAdd 6, ShotCritical 15 and ShotPower 12. As
      // elsewhere, the figures in its Text are typed by hand and are not read from these fields.
      Upgrades[114].Text = "FIRE FIGHTER - Noble and courageous! Life +7, Attack +7, Critical +7";
      Upgrades[114].CostTypes[0] = 7;
      Upgrades[114].CostTypes[1] = 9;
      Upgrades[114].CostTypes[2] = 10;
      Upgrades[114].CostTypes[3] = 11;
      Upgrades[114].CostTypes[4] = 12;
      Upgrades[114].CostAmounts[0] = 10;
      Upgrades[114].CostAmounts[1] = 6;
      Upgrades[114].CostAmounts[2] = 3;
      Upgrades[114].CostAmounts[3] = 4;
      Upgrades[114].CostAmounts[4] = 5;
      Upgrades[114].CoinCost = 100000;
      Upgrades[114].Hat = true;
      Upgrades[114].HatRef = 15;
      Upgrades[114].LifeAdd = 6;
      Upgrades[114].ShotCritical = 15;
      Upgrades[114].ShotPower = 12;

      Upgrades[115].Text = "RED AFRO - Most helpful! Life +13";
      Upgrades[115].CostTypes[0] = 13;
      Upgrades[115].CostTypes[1] = 14;
      Upgrades[115].CostAmounts[0] = 4;
      Upgrades[115].CostAmounts[1] = 3;
      Upgrades[115].CoinCost = 120000;
      Upgrades[115].Hat = true;
      Upgrades[115].HatRef = 16;
      Upgrades[115].LifeAdd = 13;

      // WIRING asks four of each of types 13 to 17 and sets both LifeAdd and SpeedAdd.
      Upgrades[116].Text = "WIRING - Technological! Speed +1, Life +8";
      Upgrades[116].CostTypes[0] = 13;
      Upgrades[116].CostTypes[1] = 14;
      Upgrades[116].CostTypes[2] = 15;
      Upgrades[116].CostTypes[3] = 16;
      Upgrades[116].CostTypes[4] = 17;
      Upgrades[116].CostAmounts[0] = 4;
      Upgrades[116].CostAmounts[1] = 4;
      Upgrades[116].CostAmounts[2] = 4;
      Upgrades[116].CostAmounts[3] = 4;
      Upgrades[116].CostAmounts[4] = 4;
      Upgrades[116].CoinCost = 180000;
      Upgrades[116].Hat = true;
      Upgrades[116].HatRef = 17;
      Upgrades[116].LifeAdd = 7;
      Upgrades[116].SpeedAdd = 1;

      Upgrades[117].Text = "SANTA HAT - Merry Christmas! Shot Speed +2, Rate +.3";
      Upgrades[117].CostTypes[0] = 13;
      Upgrades[117].CostTypes[1] = 14;
      Upgrades[117].CostTypes[2] = 15;
      Upgrades[117].CostTypes[3] = 16;
      Upgrades[117].CostTypes[4] = 17;
      Upgrades[117].CostAmounts[0] = 5;
      Upgrades[117].CostAmounts[1] = 4;
      Upgrades[117].CostAmounts[2] = 5;
      Upgrades[117].CostAmounts[3] = 5;
      Upgrades[117].CostAmounts[4] = 3;
      Upgrades[117].CoinCost = 190000;
      Upgrades[117].Hat = true;
      Upgrades[117].HatRef = 18;
      Upgrades[117].ShotSpeed = 2;
      Upgrades[117].ReloadTime = -30;

      // ROACH ANTENNA sets ShotCritical 35, the highest critical value in the method, using only
      // two slots (types 15 and 16, five each).
      Upgrades[118].Text = "ROACH ANTENNA - Gnarly! Critical +35";
      Upgrades[118].CostTypes[0] = 15;
      Upgrades[118].CostTypes[1] = 16;
      Upgrades[118].CostAmounts[0] = 5;
      Upgrades[118].CostAmounts[1] = 5;
      Upgrades[118].CoinCost = 210000;
      Upgrades[118].Hat = true;
      Upgrades[118].HatRef = 19;
      Upgrades[118].ShotCritical = 35;

      // MIGHTY HORNS has the highest CoinCost of any hat, 350000, and sets three stat fields:
      // SpeedAdd, LifeAdd and ShotPower.
      Upgrades[119].Text = "MIGHTY HORNS - What a boost! Life +7, Attack +15, Speed +.5";
      Upgrades[119].CostTypes[0] = 13;
      Upgrades[119].CostTypes[1] = 14;
      Upgrades[119].CostTypes[2] = 15;
      Upgrades[119].CostTypes[3] = 16;
      Upgrades[119].CostTypes[4] = 17;
      Upgrades[119].CostAmounts[0] = 4;
      Upgrades[119].CostAmounts[1] = 7;
      Upgrades[119].CostAmounts[2] = 6;
      Upgrades[119].CostAmounts[3] = 10;
      Upgrades[119].CostAmounts[4] = 9;
      Upgrades[119].CoinCost = 350000;
      Upgrades[119].Hat = true;
      Upgrades[119].HatRef = 20;
      Upgrades[119].SpeedAdd = .5f;
      Upgrades[119].LifeAdd = 7;
      Upgrades[119].ShotPower = 15;

      // PREREQUISITE writes only slot 0 (type 13, amount 2). Slots 1 through 4 of both arrays are
      // left as they were before the call.
      Upgrades[130].Text = "PREREQUISITE - Coins +10";
      Upgrades[130].CostTypes[0] = 13;
      Upgrades[130].CostAmounts[0] = 2;
      Upgrades[130].CoinCost = 80000;
      Upgrades[130].CoinAdd = 10;

      Upgrades[131].Text = "SAFETY - Life +4";
      Upgrades[131].CostTypes[0] = 14;
      Upgrades[131].CostTypes[1] = 15;
      Upgrades[131].CostAmounts[0] = 2;
      Upgrades[131].CostAmounts[1] = 3;
      Upgrades[131].CoinCost = 100000;
      Upgrades[131].LifeAdd = 4;

      // GUARD uses three slots, types 13, 16 and 17, and sets only LifeAdd.
      Upgrades[132].Text = "GUARD - Life +4";
      Upgrades[132].CostTypes[0] = 13;
      Upgrades[132].CostTypes[1] = 16;
      Upgrades[132].CostTypes[2] = 17;
      Upgrades[132].CostAmounts[0] = 3;
      Upgrades[132].CostAmounts[1] = 4;
      Upgrades[132].CostAmounts[2] = 2;
      Upgrades[132].CoinCost = 120000;
      Upgrades[132].LifeAdd = 6;

      Upgrades[133].Text = "LAST BIT - Range +7";
      Upgrades[133].CostTypes[0] = 13;
      Upgrades[133].CostTypes[1] = 14;
      Upgrades[133].CostTypes[2] = 15;
      Upgrades[133].CostTypes[3] = 16;
      Upgrades[133].CostTypes[4] = 17;
      Upgrades[133].CostAmounts[0] = 3;
      Upgrades[133].CostAmounts[1] = 4;
      Upgrades[133].CostAmounts[2] = 2;
      Upgrades[133].CostAmounts[3] = 3;
      Upgrades[133].CostAmounts[4] = 3;
      Upgrades[133].CoinCost = 170000;
      Upgrades[133].ShotLifeSpan = 700;

      // ROUND SHOT is Equippable and sets no stat field. Its cost of 400000 coins plus four to six
      // of each of types 13–17 is recorded like any other entry's.
      Upgrades[134].Text = "ROUND SHOT - An extra shot for added defense!";
      Upgrades[134].CostTypes[0] = 13;
      Upgrades[134].CostTypes[1] = 14;
      Upgrades[134].CostTypes[2] = 15;
      Upgrades[134].CostTypes[3] = 16;
      Upgrades[134].CostTypes[4] = 17;
      Upgrades[134].CostAmounts[0] = 6;
      Upgrades[134].CostAmounts[1] = 6;
      Upgrades[134].CostAmounts[2] = 5;
      Upgrades[134].CostAmounts[3] = 4;
      Upgrades[134].CostAmounts[4] = 6;
      Upgrades[134].CoinCost = 400000;
      Upgrades[134].Equippable = true;

      // MONEY MAKER uses only the low types 1, 4 and 7, but asks 18 to 20 of each, with a CoinCost
      // of 200000.
      Upgrades[135].Text = "MONEY MAKER - Coins +12";
      Upgrades[135].CostTypes[0] = 1;
      Upgrades[135].CostTypes[1] = 4;
      Upgrades[135].CostTypes[2] = 7;
      Upgrades[135].CostAmounts[0] = 18;
      Upgrades[135].CostAmounts[1] = 20;
      Upgrades[135].CostAmounts[2] = 18;
      Upgrades[135].CoinCost = 200000;
      Upgrades[135].CoinAdd = 12;

      Upgrades[136].Text = "MIGHT OF KNIGHTS - Attack +10";
      Upgrades[136].CostTypes[0] = 5;
      Upgrades[136].CostTypes[1] = 13;
      Upgrades[136].CostTypes[2] = 15;
      Upgrades[136].CostTypes[3] = 16;
      Upgrades[136].CostTypes[4] = 17;
      Upgrades[136].CostAmounts[0] = 10;
      Upgrades[136].CostAmounts[1] = 4;
      Upgrades[136].CostAmounts[2] = 5;
      Upgrades[136].CostAmounts[3] = 4;
      Upgrades[136].CostAmounts[4] = 5;
      Upgrades[136].CoinCost = 500000;
      Upgrades[136].ShotPower = 10;

      Upgrades[137].Text = "CRITICAL POWER - Critical +30";
      Upgrades[137].CostTypes[0] = 6;
      Upgrades[137].CostTypes[1] = 14;
      Upgrades[137].CostTypes[2] = 15;
      Upgrades[137].CostTypes[3] = 16;
      Upgrades[137].CostTypes[4] = 17;
      Upgrades[137].CostAmounts[0] = 15;
      Upgrades[137].CostAmounts[1] = 5;
      Upgrades[137].CostAmounts[2] = 6;
      Upgrades[137].CostAmounts[3] = 5;
      Upgrades[137].CostAmounts[4] = 6;
      Upgrades[137].CoinCost = 500000;
      Upgrades[137].ShotCritical = 30;

      Upgrades[138].Text = "FINAL GIFT - Life +5";
      Upgrades[138].CostTypes[0] = 13;
      Upgrades[138].CostTypes[1] = 14;
      Upgrades[138].CostTypes[2] = 15;
      Upgrades[138].CostTypes[3] = 16;
      Upgrades[138].CostTypes[4] = 17;
      Upgrades[138].CostAmounts[0] = 5;
      Upgrades[138].CostAmounts[1] = 5;
      Upgrades[138].CostAmounts[2] = 5;
      Upgrades[138].CostAmounts[3] = 5;
      Upgrades[138].CostAmounts[4] = 5;
      Upgrades[138].CoinCost = 250000;
      Upgrades[138].LifeAdd = 5;

      // THE GREAT LASER has the highest CoinCost in the method, 5000000, and asks 20 of each of
      // types 1, 3, 7, 10 and 17. It is Equippable and sets no stat field.
      Upgrades[139].Text = "THE GREAT LASER - Shoot a directoinal laser!";
      Upgrades[139].CostTypes[0] = 1;
      Upgrades[139].CostTypes[1] = 3;
      Upgrades[139].CostTypes[2] = 7;
      Upgrades[139].CostTypes[3] = 10;
      Upgrades[139].CostTypes[4] = 17;
      Upgrades[139].CostAmounts[0] = 20;
      Upgrades[139].CostAmounts[1] = 20;
      Upgrades[139].CostAmounts[2] = 20;
      Upgrades[139].CostAmounts[3] = 20;
      Upgrades[139].CostAmounts[4] = 20;
      Upgrades[139].CoinCost = 5000000;
      Upgrades[139].Equippable = true;

      // Entries 10–29, 60–79, 120–129 and 140–149 all use only types 1 and 2 and share one price
      // schedule keyed by the last digit of the index. The digits map as follows: 0 → 5/5 and 10
      // coins, 1 → 7/7 and 20, 2 → 5/10 and 30, 3 → 20/18 and 80, 4 → 12/12 and 50, 5 → 14/14 and
      // 40, 6 → 23/20 and 90, 7 and 8 → 10/10 and 40, 9 → 60/60 and 185. A price change meant for
      // one position has to be repeated in all six groups.
      Upgrades[10].Text = "HEART N' SOUL - Life +1";
      Upgrades[10].CostTypes[0] = 1;
      Upgrades[10].CostTypes[1] = 2;
      Upgrades[10].CostAmounts[0] = 5;
      Upgrades[10].CostAmounts[1] = 5;
      Upgrades[10].CoinCost = 10;
      Upgrades[10].LifeAdd = 1;

      Upgrades[11].Text = "HOT SAUCE - Speed +.10";
      Upgrades[11].CostTypes[0] = 1;
      Upgrades[11].CostTypes[1] = 2;
      Upgrades[11].CostAmounts[0] = 7;
      Upgrades[11].CostAmounts[1] = 7;
      Upgrades[11].CoinCost = 20;
      Upgrades[11].SpeedAdd = .1f;

      Upgrades[12].Text = "BEASTLY - Attack +1";
      Upgrades[12].CostTypes[0] = 1;
      Upgrades[12].CostTypes[1] = 2;
      Upgrades[12].CostAmounts[0] = 5;
      Upgrades[12].CostAmounts[1] = 10;
      Upgrades[12].CoinCost = 30;
      Upgrades[12].ShotPower = 1;

      Upgrades[13].Text = "RED STUFF - Life +1";
      Upgrades[13].CostTypes[0] = 1;
      Upgrades[13].CostTypes[1] = 2;
      Upgrades[13].CostAmounts[0] = 20;
      Upgrades[13].CostAmounts[1] = 18;
      Upgrades[13].CoinCost = 80;
      Upgrades[13].LifeAdd = 1;

      Upgrades[14].Text = "GLASS EYE - Range +.2";
      Upgrades[14].CostTypes[0] = 1;
      Upgrades[14].CostTypes[1] = 2;
      Upgrades[14].CostAmounts[0] = 12;
      Upgrades[14].CostAmounts[1] = 12;
      Upgrades[14].CoinCost = 50;
      Upgrades[14].ShotLifeSpan = 20;

      // MCGRABBY sits at position 5 of the schedule, so it costs 14 of each type and 40 coins,
      // just like indices 25, 65, 75, 125 and 145.
      Upgrades[15].Text = "MCGRABBY - Coins +1";
      Upgrades[15].CostTypes[0] = 1;
      Upgrades[15].CostTypes[1] = 2;
      Upgrades[15].CostAmounts[0] = 14;
      Upgrades[15].CostAmounts[1] = 14;
      Upgrades[15].CoinCost = 40;
      Upgrades[15].CoinAdd = 1;

      Upgrades[16].Text = "LIFE PUNCH - Life +1";
      Upgrades[16].CostTypes[0] = 1;
      Upgrades[16].CostTypes[1] = 2;
      Upgrades[16].CostAmounts[0] = 23;
      Upgrades[16].CostAmounts[1] = 20;
      Upgrades[16].CoinCost = 90;
      Upgrades[16].LifeAdd = 1;

      Upgrades[17].Text = "ENERGY DRINK - Speed +.15";
      Upgrades[17].CostTypes[0] = 1;
      Upgrades[17].CostTypes[1] = 2;
      Upgrades[17].CostAmounts[0] = 10;
      Upgrades[17].CostAmounts[1] = 10;
      Upgrades[17].CoinCost = 40;
      Upgrades[17].SpeedAdd = .15f;

      Upgrades[18].Text = "WILLFUL SHOT - Attack +1";
      Upgrades[18].CostTypes[0] = 1;
      Upgrades[18].CostTypes[1] = 2;
      Upgrades[18].CostAmounts[0] = 10;
      Upgrades[18].CostAmounts[1] = 10;
      Upgrades[18].CoinCost = 40;
      Upgrades[18].ShotPower = 1;

      // GOING FAR sets ShotLifeSpan 10, the smallest positive value in the method, shown as "Range
      // +.10". At position 9 it carries the schedule's top price of 60/60 and 185 coins.
      Upgrades[19].Text = "GOING FAR - Range +.10";
      Upgrades[19].CostTypes[0] = 1;
      Upgrades[19].CostTypes[1] = 2;
      Upgrades[19].CostAmounts[0] = 60;
      Upgrades[19].CostAmounts[1] = 60;
      Upgrades[19].CoinCost = 185;
      Upgrades[19].ShotLifeSpan = 10;

      // Entries 20–29 repeat the schedule of 10–19 slot for slot. GOOD FORTUNE costs exactly what
      // HEART N' SOUL costs at index 10.
      Upgrades[20].Text = "GOOD FORTUNE - Critical +1";
      Upgrades[20].CostTypes[0] = 1;
      Upgrades[20].CostTypes[1] = 2;
      Upgrades[20].CostAmounts[0] = 5;
      Upgrades[20].CostAmounts[1] = 5;
      Upgrades[20].CoinCost = 10;
      Upgrades[20].ShotCritical = 1;

      // THROWIN' FURY's ReloadTime of -25 is shown as "Shot Rate +.25". At position 1 it costs 7
      // of each type and 20 coins.
      Upgrades[21].Text = "THROWIN' FURY - Shot Rate +.25";
      Upgrades[21].CostTypes[0] = 1;
      Upgrades[21].CostTypes[1] = 2;
      Upgrades[21].CostAmounts[0] = 7;
      Upgrades[21].CostAmounts[1] = 7;
      Upgrades[21].CoinCost = 20;
      Upgrades[21].ReloadTime = -25;

      Upgrades[22].Text = "BERRY NINJA - Shot Rate +.15";
      Upgrades[22].CostTypes[0] = 1;
      Upgrades[22].CostTypes[1] = 2;
      Upgrades[22].CostAmounts[0] = 5;
      Upgrades[22].CostAmounts[1] = 10;
      Upgrades[22].CoinCost = 30;
      Upgrades[22].ReloadTime = -15;

      Upgrades[23].Text = "THE SNIPE - Range +.2";
      Upgrades[23].CostTypes[0] = 1;
      Upgrades[23].CostTypes[1] = 2;
      Upgrades[23].CostAmounts[0] = 20;
      Upgrades[23].CostAmounts[1] = 18;
      Upgrades[23].CoinCost = 80;
      Upgrades[23].ShotLifeSpan = 20;

      Upgrades[24].Text = "GO JUICE - Life +1";
      Upgrades[24].CostTypes[0] = 1;
      Upgrades[24].CostTypes[1] = 2;
      Upgrades[24].CostAmounts[0] = 12;
      Upgrades[24].CostAmounts[1] = 12;
      Upgrades[24].CoinCost = 50;
      Upgrades[24].LifeAdd = 1;

      Upgrades[25].Text = "THE STUFF - Critical +1";
      Upgrades[25].CostTypes[0] = 1;
      Upgrades[25].CostTypes[1] = 2;
      Upgrades[25].CostAmounts[0] = 14;
      Upgrades[25].CostAmounts[1] = 14;
      Upgrades[25].CoinCost = 40;
      Upgrades[25].ShotCritical = 1;

      Upgrades[26].Text = "BERRY BULLY - Attack +1";
      Upgrades[26].CostTypes[0] = 1;
      Upgrades[26].CostTypes[1] = 2;
      Upgrades[26].CostAmounts[0] = 23;
      Upgrades[26].CostAmounts[1] = 20;
      Upgrades[26].CoinCost = 90;
      Upgrades[26].ShotPower = 1;

      Upgrades[27].Text = "PEPPER - Shot Rate +.15";
      Upgrades[27].CostTypes[0] = 1;
      Upgrades[27].CostTypes[1] = 2;
      Upgrades[27].CostAmounts[0] = 10;
      Upgrades[27].CostAmounts[1] = 10;
      Upgrades[27].CoinCost = 40;
      Upgrades[27].ReloadTime = -15;

      Upgrades[28].Text = "GUNNIN' - Shot Rate +.10";
      Upgrades[28].CostTypes[0] = 1;
      Upgrades[28].CostTypes[1] = 2;
      Upgrades[28].CostAmounts[0] = 10;
      Upgrades[28].CostAmounts[1] = 10;
      Upgrades[28].CoinCost = 40;
      Upgrades[28].ReloadTime = -10;

      Upgrades[29].Text = "I AM THE WIND - Speed +.10";
      Upgrades[29].CostTypes[0] = 1;
      Upgrades[29].CostTypes[1] = 2;
      Upgrades[29].CostAmounts[0] = 60;
      Upgrades[29].CostAmounts[1] = 60;
      Upgrades[29].CoinCost = 185;
      Upgrades[29].SpeedAdd = .1f;

      // Entries 60–79 apply the same schedule twice more. THE DISTANCE at 60 matches the 5/5 and
      // 10-coin cost of indices 10, 20 and 70.
      Upgrades[60].Text = "THE DISTANCE - Range +.20";
      Upgrades[60].CostTypes[0] = 1;
      Upgrades[60].CostTypes[1] = 2;
      Upgrades[60].CostAmounts[0] = 5;
      Upgrades[60].CostAmounts[1] = 5;
      Upgrades[60].CoinCost = 10;
      Upgrades[60].ShotLifeSpan = 20;

      Upgrades[61].Text = "THROWING - Range +.20";
      Upgrades[61].CostTypes[0] = 1;
      Upgrades[61].CostTypes[1] = 2;
      Upgrades[61].CostAmounts[0] = 7;
      Upgrades[61].CostAmounts[1] = 7;
      Upgrades[61].CoinCost = 20;
      Upgrades[61].ShotLifeSpan = 20;

      Upgrades[62].Text = "SHOT LIFE - Range +.30";
      Upgrades[62].CostTypes[0] = 1;
      Upgrades[62].CostTypes[1] = 2;
      Upgrades[62].CostAmounts[0] = 5;
      Upgrades[62].CostAmounts[1] = 10;
      Upgrades[62].CoinCost = 30;
      Upgrades[62].ShotLifeSpan = 30;

      Upgrades[63].Text = "BATTLE FROM AFAR - Range +.30";
      Upgrades[63].CostTypes[0] = 1;
      Upgrades[63].CostTypes[1] = 2;
      Upgrades[63].CostAmounts[0] = 20;
      Upgrades[63].CostAmounts[1] = 18;
      Upgrades[63].CoinCost = 80;
      Upgrades[63].ShotLifeSpan = 30;

      Upgrades[64].Text = "BATTLE DAMAGE - Attack +1";
      Upgrades[64].CostTypes[0] = 1;
      Upgrades[64].CostTypes[1] = 2;
      Upgrades[64].CostAmounts[0] = 12;
      Upgrades[64].CostAmounts[1] = 12;
      Upgrades[64].CoinCost = 50;
      Upgrades[64].ShotPower = 1;

      Upgrades[65].Text = "MORE STRENGTH - Attack +1";
      Upgrades[65].CostTypes[0] = 1;
      Upgrades[65].CostTypes[1] = 2;
      Upgrades[65].CostAmounts[0] = 14;
      Upgrades[65].CostAmounts[1] = 14;
      Upgrades[65].CoinCost = 40;
      Upgrades[65].ShotPower = 1;

      Upgrades[66].Text = "LUCKY SHOT - Critical +2";
      Upgrades[66].CostTypes[0] = 1;
      Upgrades[66].CostTypes[1] = 2;
      Upgrades[66].CostAmounts[0] = 23;
      Upgrades[66].CostAmounts[1] = 20;
      Upgrades[66].CoinCost = 90;
      Upgrades[66].ShotCritical = 2;

      Upgrades[67].Text = "LOTS OF LOVE - Life +2";
      Upgrades[67].CostTypes[0] = 1;
      Upgrades[67].CostTypes[1] = 2;
      Upgrades[67].CostAmounts[0] = 10;
      Upgrades[67].CostAmounts[1] = 10;
      Upgrades[67].CoinCost = 40;
      Upgrades[67].LifeAdd = 2;

      Upgrades[68].Text = "JUST A TOUCH - Life +1";
      Upgrades[68].CostTypes[0] = 1;
      Upgrades[68].CostTypes[1] = 2;
      Upgrades[68].CostAmounts[0] = 10;
      Upgrades[68].CostAmounts[1] = 10;
      Upgrades[68].CoinCost = 40;
      Upgrades[68].LifeAdd = 1;

      Upgrades[69].Text = "ATHLETE - Speed +.20";
      Upgrades[69].CostTypes[0] = 1;
      Upgrades[69].CostTypes[1] = 2;
      Upgrades[69].CostAmounts[0] = 60;
      Upgrades[69].CostAmounts[1] = 60;
      Upgrades[69].CoinCost = 185;
      Upgrades[69].SpeedAdd = .2f;

      // RED AID at position 0 of its group carries the lowest price in the schedule and sets
      // LifeAdd 1.
      Upgrades[70].Text = "RED AID - Life +1";
      Upgrades[70].CostTypes[0] = 1;
      Upgrades[70].CostTypes[1] = 2;
      Upgrades[70].CostAmounts[0] = 5;
      Upgrades[70].CostAmounts[1] = 5;
      Upgrades[70].CoinCost = 10;
      Upgrades[70].LifeAdd = 1;

      Upgrades[71].Text = "BANDAGE - Life +1";
      Upgrades[71].CostTypes[0] = 1;
      Upgrades[71].CostTypes[1] = 2;
      Upgrades[71].CostAmounts[0] = 7;
      Upgrades[71].CostAmounts[1] = 7;
      Upgrades[71].CoinCost = 20;
      Upgrades[71].LifeAdd = 1;

      Upgrades[72].Text = "MIGHTY MAN - Attack +2";
      Upgrades[72].CostTypes[0] = 1;
      Upgrades[72].CostTypes[1] = 2;
      Upgrades[72].CostAmounts[0] = 5;
      Upgrades[72].CostAmounts[1] = 10;
      Upgrades[72].CoinCost = 30;
      Upgrades[72].ShotPower = 2;

      Upgrades[73].Text = "WARRIOR WOMAN - Attack +2";
      Upgrades[73].CostTypes[0] = 1;
      Upgrades[73].CostTypes[1] = 2;
      Upgrades[73].CostAmounts[0] = 20;
      Upgrades[73].CostAmounts[1] = 18;
      Upgrades[73].CoinCost = 80;
      Upgrades[73].ShotPower = 2;

      Upgrades[74].Text = "THE GATHERER - Coins +1";
      Upgrades[74].CostTypes[0] = 1;
      Upgrades[74].CostTypes[1] = 2;
      Upgrades[74].CostAmounts[0] = 12;
      Upgrades[74].CostAmounts[1] = 12;
      Upgrades[74].CoinCost = 50;
      Upgrades[74].CoinAdd = 1;

      Upgrades[75].Text = "MISER - Coins +2";
      Upgrades[75].CostTypes[0] = 1;
      Upgrades[75].CostTypes[1] = 2;
      Upgrades[75].CostAmounts[0] = 14;
      Upgrades[75].CostAmounts[1] = 14;
      Upgrades[75].CoinCost = 40;
      Upgrades[75].CoinAdd = 2;

      Upgrades[76].Text = "STEAM SAUCE - Rate +15";
      Upgrades[76].CostTypes[0] = 1;
      Upgrades[76].CostTypes[1] = 2;
      Upgrades[76].CostAmounts[0] = 23;
      Upgrades[76].CostAmounts[1] = 20;
      Upgrades[76].CoinCost = 90;
      Upgrades[76].ReloadTime = -15;

      Upgrades[77].Text = "BILLY THE KID - Rate +10";
      Upgrades[77].CostTypes[0] = 1;
      Upgrades[77].CostTypes[1] = 2;
      Upgrades[77].CostAmounts[0] = 10;
      Upgrades[77].CostAmounts[1] = 10;
      Upgrades[77].CoinCost = 40;
      Upgrades[77].ReloadTime = -10;

      // INSIGHT's ShotLifeSpan of 100 is shown as "Range +1", consistent with dividing by 100.
      Upgrades[78].Text = "INSIGHT - Range +1";
      Upgrades[78].CostTypes[0] = 1;
      Upgrades[78].CostTypes[1] = 2;
      Upgrades[78].CostAmounts[0] = 10;
      Upgrades[78].CostAmounts[1] = 10;
      Upgrades[78].CoinCost = 40;
      Upgrades[78].ShotLifeSpan = 100;

      Upgrades[79].Text = "AIR SHOES - Speed +.3";
      Upgrades[79].CostTypes[0] = 1;
      Upgrades[79].CostTypes[1] = 2;
      Upgrades[79].CostAmounts[0] = 60;
      Upgrades[79].CostAmounts[1] = 60;
      Upgrades[79].CoinCost = 185;
      Upgrades[79].SpeedAdd = .3f;

      // Entries 120–129 follow the same last-digit schedule. LIFE FRUIT at position 0 costs 5/5
      // and 10 coins.
      Upgrades[120].Text = "LIFE FRUIT - Life +1";
      Upgrades[120].CostTypes[0] = 1;
      Upgrades[120].CostTypes[1] = 2;
      Upgrades[120].CostAmounts[0] = 5;
      Upgrades[120].CostAmounts[1] = 5;
      Upgrades[120].CoinCost = 10;
      Upgrades[120].LifeAdd = 1;

      Upgrades[121].Text = "ENDURANCE - Life +2";
      Upgrades[121].CostTypes[0] = 1;
      Upgrades[121].CostTypes[1] = 2;
      Upgrades[121].CostAmounts[0] = 7;
      Upgrades[121].CostAmounts[1] = 7;
      Upgrades[121].CoinCost = 20;
      Upgrades[121].LifeAdd = 2;

      Upgrades[122].Text = "GOOD DIET - Life +2";
      Upgrades[122].CostTypes[0] = 1;
      Upgrades[122].CostTypes[1] = 2;
      Upgrades[122].CostAmounts[0] = 5;
      Upgrades[122].CostAmounts[1] = 10;
      Upgrades[122].CoinCost = 30;
      Upgrades[122].LifeAdd = 2;

      Upgrades[123].Text = "A PENNY SAVED - Coins +2";
      Upgrades[123].CostTypes[0] = 1;
      Upgrades[123].CostTypes[1] = 2;
      Upgrades[123].CostAmounts[0] = 20;
      Upgrades[123].CostAmounts[1] = 18;
      Upgrades[123].CoinCost = 80;
      Upgrades[123].CoinAdd = 2;

      Upgrades[124].Text = "MONEY GURU - Coins +1";
      Upgrades[124].CostTypes[0] = 1;
      Upgrades[124].CostTypes[1] = 2;
      Upgrades[124].CostAmounts[0] = 12;
      Upgrades[124].CostAmounts[1] = 12;
      Upgrades[124].CoinCost = 50;
      Upgrades[124].CoinAdd = 1;

      Upgrades[125].Text = "FAST ONE - Rate +.15";
      Upgrades[125].CostTypes[0] = 1;
      Upgrades[125].CostTypes[1] = 2;
      Upgrades[125].CostAmounts[0] = 14;
      Upgrades[125].CostAmounts[1] = 14;
      Upgrades[125].CoinCost = 40;
      Upgrades[125].ReloadTime = -15;

      Upgrades[126].Text = "WALL BREAKER - Attack +2";
      Upgrades[126].CostTypes[0] = 1;
      Upgrades[126].CostTypes[1] = 2;
      Upgrades[126].CostAmounts[0] = 23;
      Upgrades[126].CostAmounts[1] = 20;
      Upgrades[126].CoinCost = 90;
      Upgrades[126].ShotPower = 2;

      Upgrades[127].Text = "ELECTRIC POWER - Attack +1";
      Upgrades[127].CostTypes[0] = 1;
      Upgrades[127].CostTypes[1] = 2;
      Upgrades[127].CostAmounts[0] = 10;
      Upgrades[127].CostAmounts[1] = 10;
      Upgrades[127].CoinCost = 40;
      Upgrades[127].ShotPower = 1;

      Upgrades[128].Text = "FURIOUS THROW - Shot Speed +.3";
      Upgrades[128].CostTypes[0] = 1;
      Upgrades[128].CostTypes[1] = 2;
      Upgrades[128].CostAmounts[0] = 10;
      Upgrades[128].CostAmounts[1] = 10;
      Upgrades[128].CoinCost = 40;
      Upgrades[128].ShotSpeed = .3f;

      // PRECISION sets ShotLifeSpan 150, the same value as THE DISTANCE at 87. Here it is bought
      // with 60 each of types 1 and 2 and 185 coins, instead of types 6–8 and 800 coins.
      Upgrades[129].Text = "PRECISION - Range +1.5";
      Upgrades[129].CostTypes[0] = 1;
      Upgrades[129].CostTypes[1] = 2;
      Upgrades[129].CostAmounts[0] = 60;
      Upgrades[129].CostAmounts[1] = 60;
      Upgrades[129].CoinCost = 185;
      Upgrades[129].ShotLifeSpan = 150;

      // Entries 140–149 are the last group on the shared schedule. HONOR at 140 costs the same as
      // indices 10, 20, 60, 70 and 120.
      Upgrades[140].Text = "HONOR - Attack +3";
      Upgrades[140].CostTypes[0] = 1;
      Upgrades[140].CostTypes[1] = 2;
      Upgrades[140].CostAmounts[0] = 5;
      Upgrades[140].CostAmounts[1] = 5;
      Upgrades[140].CoinCost = 10;
      Upgrades[140].ShotPower = 3;

      Upgrades[141].Text = "AGGRESSION - Critical +7";
      Upgrades[141].CostTypes[0] = 1;
      Upgrades[141].CostTypes[1] = 2;
      Upgrades[141].CostAmounts[0] = 7;
      Upgrades[141].CostAmounts[1] = 7;
      Upgrades[141].CoinCost = 20;
      Upgrades[141].ShotCritical = 7;

      Upgrades[142].Text = "BATTLE BALANCE - Critical +4, Attack +2";
      Upgrades[142].CostTypes[0] = 1;
      Upgrades[142].CostTypes[1] = 2;
      Upgrades[142].CostAmounts[0] = 5;
      Upgrades[142].CostAmounts[1] = 10;
      Upgrades[142].CoinCost = 30;
      Upgrades[142].ShotCritical = 4;
      Upgrades[142].ShotPower = 2;

      // FINAL DASH sets SpeedAdd to the whole number 1 at the position-3 price of 20/18 and 80
      // coins.
      Upgrades[143].Text = "FINAL DASH - Speed +1";
      Upgrades[143].CostTypes[0] = 1;
      Upgrades[143].CostTypes[1] = 2;
      Upgrades[143].CostAmounts[0] = 20;
      Upgrades[143].CostAmounts[1] = 18;
      Upgrades[143].CoinCost = 80;
      Upgrades[143].SpeedAdd = 1;

      Upgrades[144].Text = "ARMORY - Life +2";
      Upgrades[144].CostTypes[0] = 1;
      Upgrades[144].CostTypes[1] = 2;
      Upgrades[144].CostAmounts[0] = 12;
      Upgrades[144].CostAmounts[1] = 12;
      Upgrades[144].CoinCost = 50;
      Upgrades[144].LifeAdd = 2;

      Upgrades[145].Text = "ELIXIR - Life +2";
      Upgrades[145].CostTypes[0] = 1;
      Upgrades[145].CostTypes[1] = 2;
      Upgrades[145].CostAmounts[0] = 14;
      Upgrades[145].CostAmounts[1] = 14;
      Upgrades[145].CoinCost = 40;
      Upgrades[145].LifeAdd = 2;

      Upgrades[146].Text = "PREPARATOIN - Life +2";
      Upgrades[146].CostTypes[0] = 1;
      Upgrades[146].CostTypes[1] = 2;
      Upgrades[146].CostAmounts[0] = 23;
      Upgrades[146].CostAmounts[1] = 20;
      Upgrades[146].CoinCost = 90;
      Upgrades[146].LifeAdd = 2;

      Upgrades[147].Text = "COUPONS - Coins +10";
      Upgrades[147].CostTypes[0] = 1;
      Upgrades[147].CostTypes[1] = 2;
      Upgrades[147].CostAmounts[0] = 10;
      Upgrades[147].CostAmounts[1] = 10;
      Upgrades[147].CoinCost = 40;
      Upgrades[147].CoinAdd = 23;

      // PURE RAGE sets two stat fields, ShotCritical 10 and ShotPower 5, at the position-8 price
      // of 10/10 and 40 coins.
      Upgrades[148].Text = "PURE RAGE - Attack +5, Critical +10";
      Upgrades[148].CostTypes[0] = 1;
      Upgrades[148].CostTypes[1] = 2;
      Upgrades[148].CostAmounts[0] = 10;
      Upgrades[148].CostAmounts[1] = 10;
      Upgrades[148].CoinCost = 40;
      Upgrades[148].ShotCritical = 10;
      Upgrades[148].ShotPower = 5;

      // THE DOCTOR at 149 is the last entry written and the highest index in the table. After it,
      // every index from 0 to 149 has been assigned exactly once.
      Upgrades[149].Text = "THE DOCTOR - Life +4";
      Upgrades[149].CostTypes[0] = 1;
      Upgrades[149].CostTypes[1] = 2;
      Upgrades[149].CostAmounts[0] = 60;
      Upgrades[149].CostAmounts[1] = 60;
      Upgrades[149].CoinCost = 185;
      Upgrades[149].LifeAdd = 4;
    }
  }
}
