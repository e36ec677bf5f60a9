/*
 * Saves and restores one numbered game slot, the key bindings and the display and sound options as
 * files in a "Super Mega Bob" folder under the user's application-data directory, and resets state
 * for a new game. A slot is spread over several files that share the prefix "save" plus the slot
 * number: raw byte files for inventory, zone mission locks, bombs and upgrade flags, and
 * '*'-separated text for stats and for hat and costume. LoadData reads whichever of these files
 * exist and leaves the others' values as they were or at defaults. For lighting, GenerateShadowMap
 * renders every enabled light into the shadow-map render target, and DrawCombinedMaps then draws
 * the colour map through an effect that samples the colour, shadow and normal targets, placed
 * around Bob and clamped. The shadow map must be generated before the combined draw for that frame
 * to use current lights.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;
using Steamworks;

namespace Super_Mega_Bob
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        /// <summary>
        /// Writes each piece of the slot to its own file and overwrites any earlier file of that
        /// name; the slot number changes only the file names, so slot 2 writes save2.ins, save2.z1s
        /// and so on.
        /// </summary>
        private void SaveData(byte FileNumber)			        //Save Data function
        {
            string filepath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (!Directory.Exists(filepath + "\\Super Mega Bob"))
                Directory.CreateDirectory(filepath + "\\Super Mega Bob");
            string dir = filepath + "\\Super Mega Bob\\";
            // Bombs is wrapped in a one-byte array so it can be written like the other raw files;
            // LoadData reads it back as element 0.
            byte[] b = new byte[] { SavedData.Bombs };

            File.WriteAllBytes(dir + "save" + FileNumber + ".ins", BobsInventory);
            File.WriteAllBytes(dir + "save" + FileNumber + ".z1s", StartZoneMissionLocks);
            File.WriteAllBytes(dir + "save" + FileNumber + ".z2s", SandZoneMissionLocks);
            File.WriteAllBytes(dir + "save" + FileNumber + ".z3s", ForestZoneMissionLocks);
            File.WriteAllBytes(dir + "save" + FileNumber + ".z4s", ScaryZoneMissionLocks);
            File.WriteAllBytes(dir + "save" + FileNumber + ".z5s", StormrockZoneMissionLocks);
            File.WriteAllBytes(dir + "save" + FileNumber + ".bom", b);
            // Each upgrade's flag takes one byte, 1 for true and 0 for false. The loop reads
            // Upgrades[0] to Upgrades[149], so that array needs at least 150 entries.
            byte[] b2 = new byte[150];
            for (int i = 0; i < 150; i++)
                b2[i] = Upgrades[i].Unlocked == true ? (byte)1 : (byte)0;
            File.WriteAllBytes(dir + "save" + FileNumber + ".uus", b2);
            b2 = new byte[150];
            for (int i = 0; i < 150; i++)
                b2[i] = Upgrades[i].Equipped == true ? (byte)1 : (byte)0;
            File.WriteAllBytes(dir + "save" + FileNumber + ".ues", b2);

            // The field order here is the .sav format. LoadData parses the fourteen fields by
            // position, so adding or moving a field needs the same change there.
            string write = SavedData.ReloadTime + "*" + SavedData.ShotLifeSpan + "*" + SavedData.ShotPower
                + "*" + SavedData.ShotCritical + "*" + SavedData.ShotSpeed + "*" + SavedData.MaxSpeed + "*" + SavedData.MaxLife + "*" + SavedData.CoinAdd + "*" + SavedData.Coins + "*" + SavedData.Kills + "*" + SavedData.DamageTaken
                + "*" + SavedData.GoodShots + "*" + SavedData.CoinsGotten + "*" + SavedData.Active;

            File.WriteAllText(dir + "save" + FileNumber + ".sav", write);

            // Hat and costume go in a separate .sa2 file that uses the same '*' format.
            string write2 = Bob.HatRef + "*" + Bob.CostumeRef;

            File.WriteAllText(dir + "save" + FileNumber + ".sa2", write2);
        }
        /// <summary>
        /// If the folder is missing, it is created and nothing is loaded, so all state keeps its
        /// current values. Otherwise each file is read only if it exists.
        /// </summary>
        private void LoadData(byte FileNumber)	            //Load Data function
        {
            string filepath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (Directory.Exists(filepath + "\\Super Mega Bob"))
            {
                string dir = filepath + "\\Super Mega Bob\\";
                string write = "";

                // These arrays only need to be non-null: b1 and b2 are read only when both upgrade
                // files exist and have replaced them, and b3 is read only when the .ins file has
                // replaced it.
                byte[] b1 = new byte[] { 1, 2 };
                byte[] b2 = new byte[] { 1, 2 };
                byte[] b3 = new byte[] { 1, 2 };
                // One zero byte, so Bombs becomes 0 when there is no .bom file.
                byte[] b4 = new byte[1];

                bool val = false;
                if (File.Exists(dir + "save" + FileNumber + ".sav"))
                {
                    write = File.ReadAllText(dir + "save" + FileNumber + ".sav");
                    val = true;
                }
                if (File.Exists(dir + "save" + FileNumber + ".uus"))
                    b1 = File.ReadAllBytes(dir + "save" + FileNumber + ".uus");
                if (File.Exists(dir + "save" + FileNumber + ".ues"))
                    b2 = File.ReadAllBytes(dir + "save" + FileNumber + ".ues");
                // Zone lock arrays are replaced by the file contents, so their length follows the
                // file; a missing file leaves that array unchanged.
                if (File.Exists(dir + "save" + FileNumber + ".z1s"))
                    StartZoneMissionLocks = File.ReadAllBytes(dir + "save" + FileNumber + ".z1s");
                if (File.Exists(dir + "save" + FileNumber + ".z4s"))
                    ScaryZoneMissionLocks = File.ReadAllBytes(dir + "save" + FileNumber + ".z4s");
                if (File.Exists(dir + "save" + FileNumber + ".z5s"))
                    StormrockZoneMissionLocks = File.ReadAllBytes(dir + "save" + FileNumber + ".z5s");
                if (File.Exists(dir + "save" + FileNumber + ".bom"))
                    b4 = File.ReadAllBytes(dir + "save" + FileNumber + ".bom");
                if (File.Exists(dir + "save" + FileNumber + ".ins"))
                    b3 = File.ReadAllBytes(dir + "save" + FileNumber + ".ins");

                SavedData.Bombs = b4[0];

                if (File.Exists(dir + "save" + FileNumber + ".z2s"))
                    SandZoneMissionLocks = File.ReadAllBytes(dir + "save" + FileNumber + ".z2s");
                if (File.Exists(dir + "save" + FileNumber + ".z3s"))
                    ForestZoneMissionLocks = File.ReadAllBytes(dir + "save" + FileNumber + ".z3s");
                // The inventory is cleared first, so slots that a short or missing .ins file does
                // not cover end up at zero instead of keeping values from the previous game.
                for (int i = 0; i < BobsInventory.Length; i++)      //default empty inventory from last level - scraps
                    BobsInventory[i] = 0;
                if (File.Exists(dir + "save" + FileNumber + ".ins"))        //load scraps from file
                {
                    // A file shorter than NumOfScrapTypes is copied into the front of the existing
                    // array, which keeps its length; a 10-byte file fills slots 0 to 9 and leaves
                    // the rest at 0. Otherwise the array is replaced by the file's bytes, so its
                    // length becomes the file's length.
                    if (b3.Length < Game1.NumOfScrapTypes)
                    {
                        for (int i = 0; i < b3.Length; i++)
                            BobsInventory[i] = b3[i];
                    }
                    else
                    {
                        BobsInventory = File.ReadAllBytes(dir + "save" + FileNumber + ".ins");
                    }
                }
                // All upgrades are cleared first, so a slot without both upgrade files loads with
                // none unlocked or equipped.
                for (int i = 0; i < Upgrades.Length; i++)
                {
                    Upgrades[i].Unlocked = false;
                    Upgrades[i].Equipped = false;
                }
                // t is 0 only when both .uus and .ues exist; a single upgrade file on its own is
                // ignored.
                int t;
                if (File.Exists(dir + "save" + FileNumber + ".uus") && File.Exists(dir + "save" + FileNumber + ".ues"))
                    t = 0;
                else
                    t = 1;

                if (t == 0)
                {

                    for (int i = 0; i < 150; i++)    //load upgrades from file
                    {
                        // Only the first b1.Length entries, up to 150, are set, and b2 is indexed
                        // with the same bound, so the equipped file must be at least as long as
                        // the unlocked file. Any nonzero byte counts as true.
                        if (i < b1.Length)
                        {
                            Upgrades[i].Unlocked = b1[i] == 0 ? false : true;
                            Upgrades[i].Equipped = b2[i] == 0 ? false : true;
                        }
                    }
                }
                // val is true only when .sav exists. Without that file, Active is set to 0 and
                // every other stat keeps its current value.
                if (val)
                {
                    // Fields are taken by position in the order SaveData writes them. ShotSpeed
                    // and MaxSpeed are parsed as decimal and then cast to float.
                    string[] line = (write).Split('*');     //load saves
                    SavedData.ReloadTime = Convert.ToInt32(line[0]);
                    SavedData.ShotLifeSpan = Convert.ToInt32(line[1]);
                    SavedData.ShotPower = Convert.ToInt32(line[2]);
                    SavedData.ShotCritical = Convert.ToInt32(line[3]);
                    SavedData.ShotSpeed = (float)Convert.ToDecimal(line[4]);
                    SavedData.MaxSpeed = (float)Convert.ToDecimal(line[5]);
                    SavedData.MaxLife = Convert.ToInt32(line[6]);
                    SavedData.CoinAdd = Convert.ToInt32(line[7]);
                    SavedData.Coins = Convert.ToInt32(line[8]);
                    SavedData.Kills = Convert.ToInt32(line[9]);
                    SavedData.DamageTaken = Convert.ToInt32(line[10]);
                    SavedData.GoodShots = Convert.ToInt32(line[11]);
                    SavedData.CoinsGotten = Convert.ToInt32(line[12]);
                    SavedData.Active = Convert.ToByte(line[13]);
                }
                else
                    SavedData.Active = 0;                
                // The .sa2 file is optional; without it, hat and costume keep their current
                // values.
                if (File.Exists(dir + "save" + FileNumber + ".sa2"))
                {
                    string[] line = (File.ReadAllText(dir + "save" + FileNumber + ".sa2")).Split('*');
                    Bob.HatRef = Convert.ToInt32(line[0]);
                    Bob.CostumeRef = Convert.ToInt32(line[1]);
                }

            }
            else
                Directory.CreateDirectory(filepath + "\\Super Mega Bob");
        }
		
        /// <summary>
        /// Writes one "Action=Key" line per binding, with the enum names on both sides, and
        /// replaces the whole file each time.
        /// </summary>
        private void SaveControls()
        {
            string filepath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (!Directory.Exists(filepath + "\\Super Mega Bob"))
                Directory.CreateDirectory(filepath + "\\Super Mega Bob");
            string filename = filepath + "\\Super Mega Bob\\" + "controls.xfm";

            if (!File.Exists(filename))
            {
                FileStream fs = File.Create(filename);
                fs.Dispose();
            }
            List<string> lines = new List<string>();
            foreach (KeyValuePair<Actions, Keys> pair in keyMapping)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(filename, lines.ToArray());
        }
        /// <summary>
        /// Builds a new map from lines that split into exactly two parts and parse as an Actions
        /// and a Keys value. Malformed lines are skipped, and when an action appears more than
        /// once, its last line wins.
        /// </summary>
        private void LoadControls()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Super Mega Bob\\" + "controls.xfm";

            if (File.Exists(path))
            {
                Dictionary<Actions, Keys> loaded = new Dictionary<Actions, Keys>();
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('=');
                    Actions action;
                    Keys key;
                    if (parts.Length == 2 && Enum.TryParse(parts[0], out action) && Enum.TryParse(parts[1], out key))
                        loaded[action] = key;
                }
                // The bindings are replaced only if at least one line parsed. An empty or fully
                // unreadable file keeps the current map, but a partial file drops every action it
                // does not list.
                if (loaded.Count > 0)
                    keyMapping = new SerializableDictionary<Actions, Keys>(loaded);
            }

        }

        /// <summary>
        /// Uses a four-byte format. The flags are inverted: byte 0 is 1 when lighting is off and
        /// byte 1 is 1 when windowed, so a zero byte means on.
        /// </summary>
        private void SaveOptions()
        {
            string filepath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (!Directory.Exists(filepath + "\\Super Mega Bob"))
                Directory.CreateDirectory(filepath + "\\Super Mega Bob");
            byte[] b = new byte[4];
            string dir = filepath + "\\Super Mega Bob\\";
            b[0] = LightingActive == false ? (byte)1 : (byte)0;
            b[1] = Fullscreen == false ? (byte)1 : (byte)0;
            // A volume from 0 to 1 becomes a byte from 0 to 100. For example, 0.75 is stored as
            // 75, and fractions of a percent are rounded.
            b[2] = (byte)Math.Round(MediaPlayer.Volume * 100.0);
            // Sound-effect volume is stored the same way as music volume, as a percent from 0 to
            // 100.
            b[3] = (byte)Math.Round(SFXVolume * 100.0);
            File.WriteAllBytes(dir + "options.sv2", b);
        }
        /// <summary>
        /// The defaults stand in when there is no file: lighting on (0), windowed (1), and both
        /// volumes at 100, which becomes 1.0.
        /// </summary>
        private void LoadOptions()
        {
            byte[] b = new byte[4];
            b[0]=0;
            b[1] = 1;
            b[2] = 100;
            b[3] = 100;
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Super Mega Bob\\";
            if (File.Exists(dir + "options.sv2"))
            {
                // The file replaces the defaults entirely, so it must hold at least four bytes for
                // the reads below.
                b = File.ReadAllBytes(dir + "options.sv2");
                
            }
            LightingActive = b[0] == 0 ? true : false;
            Fullscreen = b[1] == 0 ? true : false;
            // A stored percent becomes a volume again; 75 gives 0.75.
            MediaPlayer.Volume = b[2] / 100.0f;
            SFXVolume = b[3] / 100.0f;
        }

        /// <summary>
        /// Restores new-game values for tutorial, story, inventory, stats, menus, day cycle,
        /// ambient light, lights, mission locks and unlocked upgrades. When Music is true, it also
        /// restarts GameSongs[0] on repeat.
        /// </summary>
        private void ResetGameVariables(bool Music)             //Reset Game variables
        {
            TutorialStep = 0;
            TutorialShow = false;
            StoryStep = 0;
            StoryNumber = 0;


            // Only indices 0 to 17 are set, so the inventory needs at least 18 entries. Slots 1
            // and 2 start at 5.
            BobsInventory[0] = 0;
            BobsInventory[1] = 5;
            BobsInventory[2] = 5;
            BobsInventory[3] = 0;
            BobsInventory[4] = 0;
            BobsInventory[5] = 0;
            BobsInventory[6] = 0;
            BobsInventory[7] = 0;
            BobsInventory[8] = 0;
            BobsInventory[9] = 0;
            BobsInventory[10] = 0;
            BobsInventory[11] = 0;
            BobsInventory[12] = 0;
            BobsInventory[13] = 0;
            BobsInventory[14] = 0;
            BobsInventory[15] = 0;
            BobsInventory[16] = 0;
            BobsInventory[17] = 0;


            SavedData.Coins = 10;
            SavedData.ReloadTime = 500;
            SavedData.ShotLifeSpan = 500;
            SavedData.ShotPower = 1;
            SavedData.ShotSpeed = 3.5f;
            SavedData.CoinsGotten = 0;
            SavedData.DamageTaken = 0;
            SavedData.GoodShots = 0;
            SavedData.Kills = 0;
            SavedData.Active = 0;
            SavedData.MaxLife = 4;
            SavedData.Bombs = 0;
            Bob.HatRef = 0;
            Bob.CostumeRef = 0;
            MenuStep = 0;
            GamePaused = false;
            ShowGameMenu = false;
            ShopMode = false;
            DayTransitionFade = 0;
            DayTransitionDest = 0;
            DayStep = 0;
            DayCycleTime = 0;
            OverworldScreen = 0;
            AmbientColors = new Vector3(255, 255, 255);
            AmbientDestinationColors = new Vector3(255, 255, 255);
            Bob.Direction = false;
            _ambientLight = Color.White;
            // Every light is turned off, so GenerateShadowMap draws nothing until lights are
            // enabled again.
            for (int i = 0; i < Game1.NumOfLights; i++)
                _lights[i].IsEnabled = false;
            // The loop writes 32 entries, so each lock array needs at least 32 bytes, including
            // arrays whose length came from a loaded file.
            for (int i = 0; i < 32; i++)
            {
                StartZoneMissionLocks[i] = (byte)0;
                SandZoneMissionLocks[i] = (byte)0;
                ForestZoneMissionLocks[i] = (byte)0;
                ScaryZoneMissionLocks[i] = (byte)0;
                StormrockZoneMissionLocks[i] = (byte)0;
            }
            // Only the first entry of the start and sand zones is set to 1; the other three zones
            // stay all zero.
            StartZoneMissionLocks[0] = (byte)1;
            SandZoneMissionLocks[0] = (byte)1;

            for (int i = 0; i < 150; i++)
                Upgrades[i].Unlocked = false;
            if (Music)
            {
                if (MediaPlayer.State != MediaState.Stopped)
                    MediaPlayer.Stop();
                MediaPlayer.IsRepeating = true;
                // MediaPlayer.IsRepeating is set before Play, so the first song loops.
                MediaPlayer.Play(GameSongs[0]);
            }
        }

        #region initialize drawing of light
        /// <summary>
        /// Draws the color map combined with the shadow and normal maps
        /// </summary>
        private void DrawCombinedMaps(int XOffset, int YOffset)
        {
            // composite
            int X = 32 + XOffset - (int)((Bob.X + 16f) * GlobalZoom - 992f * GlobalZoom / (2f * GlobalZoom));
            // 992*zoom/(2*zoom) is always 496 (368 for Y), so Bob's centre lands 496 pixels in
            // from the left. For example, with Bob.X 484 and zoom 1, X = 32 + XOffset -
            // 4.
            int Y = 32 + YOffset - (int)((Bob.Y + 16f) * GlobalZoom - 736f * GlobalZoom / (2f * GlobalZoom));
            // These clamps keep the drawn map from leaving gaps at the screen edges. The lower
            // bounds are applied last, so they win when the bounds conflict: at zoom 1 with
            // XOffset 0, X is first capped at 32 and then raised to 64. At zoom 2 the lower bound
            // is 1056 - 1984 = -928.
            if (X > 32 + XOffset)
                X = 32 + XOffset;
            if (Y > 32 + YOffset)
                Y = 32 + YOffset;
            if (X < 1056f - 992f * GlobalZoom)
                X = 1056 - (int)(992f * GlobalZoom);
            if (Y < 800f - 736f * GlobalZoom)
                Y = 800 - (int)(736f * GlobalZoom);
            // The technique and all maps are set before Apply and Begin. Because the sort mode is
            // Immediate, the effect is in force while the colour map below is drawn.
            _lightCombinedEffect.CurrentTechnique = _lightCombinedEffectTechnique;
            _lightCombinedEffectParamAmbient.SetValue(1f);
            _lightCombinedEffectParamLightAmbient.SetValue(4);
            _lightCombinedEffectParamAmbientColor.SetValue(_ambientLight.ToVector4());
            _lightCombinedEffectParamColorMap.SetValue(_colorMapRenderTarget);
            _lightCombinedEffectParamShadowMap.SetValue(_shadowMapRenderTarget);
            _lightCombinedEffectParamNormalMap.SetValue(_normalMapRenderTarget);
            _lightCombinedEffect.CurrentTechnique.Passes[0].Apply();
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, _lightCombinedEffect);
            // 32 is added to the offset above and subtracted here, so it cancels in the
            // final position while still taking part in the clamping.
            spriteBatch.Draw(_colorMapRenderTarget, new Rectangle(X - 32, Y - 32, (int)(1024 * GlobalZoom), (int)(768 * GlobalZoom)), Color.White);

            spriteBatch.End();
        }
#endregion

        /// <summary>
        /// Renders each enabled light as one quad into the shadow-map target, with the lights
        /// building on each other through BlendBlack, and returns that target.
        /// </summary>
        private Texture2D GenerateShadowMap()
        {
            GraphicsDevice.SetRenderTarget(_shadowMapRenderTarget);
            // The target is cleared to transparent so that lights from the previous frame do not
            // remain.
            GraphicsDevice.Clear(Color.Transparent); //Clear the background
            foreach (Light light in _lights)
            {
                if (light.IsEnabled == true)
                {

                    GraphicsDevice.SetVertexBuffer(VertexBuffer);       //set the vertex buffer
                    #region light initialization
                    _lightEffectParameterStrength.SetValue(light.ActualPower);
                    _lightEffectParameterPosition.SetValue(light.Position);
                    _lightEffectParameterLightColor.SetValue(light.Color);
                    _lightEffectParameterLightDecay.SetValue(light.LightDecay);
                    _lightEffect.Parameters["specularStrength"].SetValue(_specularStrength);
                    // The technique is set only for point lights; a light of any other type uses
                    // whatever technique was last set on the effect.
                    if (light.LightType == LightType.Point)
                    {
                        _lightEffect.CurrentTechnique = _lightEffectTechniquePointLight;
                    }
                    _lightEffectParameterScreenWidth.SetValue(
                        GraphicsDevice.Viewport.Width);
                    _lightEffectParameterScreenHeight.SetValue(
                        GraphicsDevice.Viewport.Height);
                    _lightEffect.Parameters["ambientColor"].SetValue(_ambientLight.ToVector4());
                    _lightEffectParameterNormalMap.SetValue(_normalMapRenderTarget);
                    _lightEffect.Parameters["ColorMap"].SetValue(_colorMapRenderTarget);
                    _lightEffect.CurrentTechnique.Passes[0].Apply();
                    GraphicsDevice.BlendState = Game1.BlendBlack;
                    // Two triangles from a triangle strip make one quad, drawn once for each
                    // enabled light.
                    GraphicsDevice.DrawUserPrimitives(PrimitiveType.TriangleStrip, Vertices, 0, 2);
#endregion
                }
            }
            // Rendering goes back to the back buffer so the returned target can be sampled as a
            // texture by DrawCombinedMaps.
            GraphicsDevice.SetRenderTarget(null);
            return _shadowMapRenderTarget;
        }
        
    }
}
