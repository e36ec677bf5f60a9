using System;
using System.Net;
using System.IO;
using System.IO.Compression;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#if WINDOWS
using Steamworks;
#endif

namespace Super_Mega_Bob
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //Methods that are separate
        #region Load methods
        /// <summary>
        /// A big ol' pile of loading images
        /// </summary>
        private void LoadGameArt()
        {
            for (int i = 0; i < 4; i++)
            {
                Instros[i] = Content.Load<Texture2D>("Art/Instro/" + i);
            }

            SiliconWorm.Art[0] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body1");
            SiliconWorm.Art[1] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body2");
            SiliconWorm.Art[2] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/armpiece");
            SiliconWorm.Art[3] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/armpiece2");
            SiliconWorm.Art[4] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/handpiece1");
            SiliconWorm.Art[5] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/handpiece2");
            SiliconWorm.Art[6] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/handpiece3");
            SiliconWorm.Art[7] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/handpiece4");
            SiliconWorm.Art[8] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/handpiece5");
            SiliconWorm.Art[9] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/handpiece6");
            SiliconWorm.Art[10] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body1");
            SiliconWorm.Art[11] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body12");
            SiliconWorm.Art[12] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body13");
            SiliconWorm.Art[13] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body14");
            SiliconWorm.Art[14] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body15");
            SiliconWorm.Art[15] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body16");
            SiliconWorm.Art[16] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body2");
            SiliconWorm.Art[17] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body22");
            SiliconWorm.Art[18] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body23");
            SiliconWorm.Art[19] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body24");
            SiliconWorm.Art[20] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body25");
            SiliconWorm.Art[21] = Content.Load<Texture2D>("Art/Bosses/SiliconWorm/body26");

            BoxOfPain1.Art[0] = Content.Load<Texture2D>("Art/Bosses/BoxOfPain/0");
            BoxOfPain1.Art[1] = Content.Load<Texture2D>("Art/Bosses/BoxOfPain/1");
            BoxOfPain1.Art[2] = Content.Load<Texture2D>("Art/Bosses/BoxOfPain/2");
            BoxOfPain1.Art[3] = Content.Load<Texture2D>("Art/Bosses/BoxOfPain/3");
            BoxOfPain1.Art[4] = Content.Load<Texture2D>("Art/Bosses/BoxOfPain/4");

            Maelflora1.Art[0] = Content.Load<Texture2D>("Art/Bosses/Maelflora/0");
            Maelflora1.Art[1] = Content.Load<Texture2D>("Art/Bosses/Maelflora/1");
            Maelflora1.Art[2] = Content.Load<Texture2D>("Art/Bosses/Maelflora/2");
            Maelflora1.Art[3] = Content.Load<Texture2D>("Art/Bosses/Maelflora/3");

            Boneheart1.Art[0] = Content.Load<Texture2D>("Art/Bosses/Boneheart/0");
            Boneheart1.Art[1] = Content.Load<Texture2D>("Art/Bosses/Boneheart/1");
            Boneheart1.Art[2] = Content.Load<Texture2D>("Art/Bosses/Boneheart/2");
            Boneheart1.Art[3] = Content.Load<Texture2D>("Art/Bosses/Boneheart/3");
            Boneheart1.Art[4] = Content.Load<Texture2D>("Art/Bosses/Boneheart/4");
            Boneheart1.Art[5] = Content.Load<Texture2D>("Art/Bosses/Boneheart/5");
            Boneheart1.Art[6] = Content.Load<Texture2D>("Art/Bosses/Boneheart/6");
            Boneheart1.Art[7] = Content.Load<Texture2D>("Art/Bosses/Boneheart/7");
            Boneheart1.Art[8] = Content.Load<Texture2D>("Art/Bosses/Boneheart/8");
            Boneheart1.Art[9] = Content.Load<Texture2D>("Art/Bosses/Boneheart/9");
            Boneheart1.Art[10] = Content.Load<Texture2D>("Art/Bosses/Boneheart/10");
            Boneheart1.Art[11] = Content.Load<Texture2D>("Art/Bosses/Boneheart/11");
            Boneheart1.Art[12] = Content.Load<Texture2D>("Art/Bosses/Boneheart/s0");
            Boneheart1.Art[13] = Content.Load<Texture2D>("Art/Bosses/Boneheart/s1");
            Boneheart1.Art[14] = Content.Load<Texture2D>("Art/Bosses/Boneheart/s2");
            Boneheart1.Art[15] = Content.Load<Texture2D>("Art/Bosses/Boneheart/s3");

            AngrySummit1.Art[0] = Content.Load<Texture2D>("Art/Bosses/AngrySummit/0");
            AngrySummit1.Art[1] = Content.Load<Texture2D>("Art/Bosses/AngrySummit/1");
            AngrySummit1.Art[2] = Content.Load<Texture2D>("Art/Bosses/AngrySummit/2");
            AngrySummit1.Art[3] = Content.Load<Texture2D>("Art/Bosses/AngrySummit/3");
            AngrySummit1.Art[4] = Content.Load<Texture2D>("Art/Bosses/AngrySummit/4");
            AngrySummit1.Art[5] = Content.Load<Texture2D>("Art/Bosses/AngrySummit/5");
            AngrySummit1.Art[6] = Content.Load<Texture2D>("Art/Bosses/AngrySummit/6");
            AngrySummit1.Art[7] = Content.Load<Texture2D>("Art/Bosses/AngrySummit/7");
            AngrySummit1.Art[8] = Content.Load<Texture2D>("Art/Bosses/AngrySummit/8");

            SandSerpent.Art[0] = Content.Load<Texture2D>("Art/Bosses/SandSerpent/0");
            SandSerpent.Art[1] = Content.Load<Texture2D>("Art/Bosses/SandSerpent/1");
            SandSerpent.Art[2] = Content.Load<Texture2D>("Art/Bosses/SandSerpent/2");
            SandSerpent.Art[3] = Content.Load<Texture2D>("Art/Bosses/SandSerpent/3");
            SandSerpent.Art[4] = Content.Load<Texture2D>("Art/Bosses/SandSerpent/4");
            SandSerpent.Art[5] = Content.Load<Texture2D>("Art/Bosses/SandSerpent/5");
            SandSerpent.Art[6] = Content.Load<Texture2D>("Art/Bosses/SandSerpent/shield");

            TheSlime.Art[0] = Content.Load<Texture2D>("Art/Bosses/Slime/0");
            TheSlime.Art[1] = Content.Load<Texture2D>("Art/Bosses/Slime/1");
            TheSlime.Art[2] = Content.Load<Texture2D>("Art/Bosses/Slime/2");
            TheSlime.Art[3] = Content.Load<Texture2D>("Art/Bosses/Slime/3");
            TheSlime.Art[4] = Content.Load<Texture2D>("Art/Bosses/Slime/4");

            Spirishi.Art[0] = Content.Load<Texture2D>("Art/Bosses/Spirishi/0");
            Spirishi.Art[1] = Content.Load<Texture2D>("Art/Bosses/Spirishi/1");
            Spirishi.Art[2] = Content.Load<Texture2D>("Art/Bosses/Spirishi/2");
            Spirishi.Art[3] = Content.Load<Texture2D>("Art/Bosses/Spirishi/3");
            Spirishi.Art[4] = Content.Load<Texture2D>("Art/Bosses/Spirishi/4");
            Spirishi.Art[5] = Content.Load<Texture2D>("Art/Bosses/Spirishi/5");
            Spirishi.Art[6] = Content.Load<Texture2D>("Art/Bosses/Spirishi/6");
            Spirishi.Art[7] = Content.Load<Texture2D>("Art/Bosses/Spirishi/7");

            Sphere.Art[0] = Content.Load<Texture2D>("Art/Bosses/Sphere/0");
            Sphere.Art[1] = Content.Load<Texture2D>("Art/Bosses/Sphere/1");
            Sphere.Art[2] = Content.Load<Texture2D>("Art/Bosses/Sphere/2");
            Sphere.Art[3] = Content.Load<Texture2D>("Art/Bosses/Sphere/3");
            Sphere.Art[4] = Content.Load<Texture2D>("Art/Bosses/Sphere/4");
            Sphere.Art[5] = Content.Load<Texture2D>("Art/Bosses/Sphere/5");
            Sphere.Art[6] = Content.Load<Texture2D>("Art/Bosses/Sphere/6");

            Demon.Art[0] = Content.Load<Texture2D>("Art/Bosses/GreatDemon/0");
            Demon.Art[1] = Content.Load<Texture2D>("Art/Bosses/GreatDemon/1");
            Demon.Art[2] = Content.Load<Texture2D>("Art/Bosses/GreatDemon/2");

            Target = Content.Load<Texture2D>("Art/target");

            BombArt[0] = Content.Load<Texture2D>("Art/Bombs/bomb");
            BombArt[1] = Content.Load<Texture2D>("Art/Bombs/bombflash");
            BombArt[2] = Content.Load<Texture2D>("Art/Bombs/shard");

            RainDrop = Content.Load<Texture2D>("Art/Rain/raindrop");
            RainFuzz[0] = Content.Load<Texture2D>("Art/Rain/fuzz1");
            RainFuzz[1] = Content.Load<Texture2D>("Art/Rain/fuzz2");
            RainFuzz[2] = Content.Load<Texture2D>("Art/Rain/fuzz3");
            RainFuzz[3] = Content.Load<Texture2D>("Art/Rain/fuzz4");
            RainBGs[0] = Content.Load<Texture2D>("Art/Rain/bg0");
            RainBGs[1] = Content.Load<Texture2D>("Art/Rain/bg1");
            RainBGs[2] = Content.Load<Texture2D>("Art/Rain/bg2");
            RainBGs[3] = Content.Load<Texture2D>("Art/Rain/bg3");

            ForestFog[0] = Content.Load<Texture2D>("Art/Effects/ffog1");
            ForestFog[1] = Content.Load<Texture2D>("Art/Effects/ffog2");

            ScaryFog[0] = Content.Load<Texture2D>("Art/Effects/sfog1");
            ScaryFog[1] = Content.Load<Texture2D>("Art/Effects/sfog2");

            TestBG = Content.Load<Texture2D>("Art/LSs/ls1");

            CursorArt = Content.Load<Texture2D>("Art/Menu/cursor");

            LifeBar = Content.Load<Texture2D>("Art/HUD/lifebar");

            BetaEnd = Content.Load<Texture2D>("Art/Menu/betaend");

            GiftWrapTextures[0] = Content.Load<Texture2D>("Art/GiftWrap/welcome");
            GiftWrapTextures[1] = Content.Load<Texture2D>("Art/GiftWrap/thanks");
            GiftWrapTextures[2] = Content.Load<Texture2D>("Art/GiftWrap/splash");

            MenuArt[0] = Content.Load<Texture2D>("Art/Menu/mainscreen");
            MenuArt[1] = Content.Load<Texture2D>("Art/Menu/blankland");
            MenuArt[2] = Content.Load<Texture2D>("Art/Menu/options");
            MenuArt[3] = Content.Load<Texture2D>("Art/Menu/credits");
            MenuArt[4] = Content.Load<Texture2D>("Art/Menu/blankland");
            MenuButtonTexture = Content.Load<Texture2D>("Art/Menu/menubutton");
            DataSheetTexture = Content.Load<Texture2D>("Art/Menu/datasheet");
            WhiteOutTexture = Content.Load<Texture2D>("Art/whiteout");
            StoryWinMeter = Content.Load<Texture2D>("Art/StoryActors/winmeter");
            HUDDisplay = Content.Load<Texture2D>("Art/HUD/displayhud");
            HUDTitle = Content.Load<Texture2D>("Art/HUD/titlehud");
            ExitButton = Content.Load<Texture2D>("Art/Menu/exitbutton");
            GameMenuBG = Content.Load<Texture2D>("Art/Menu/gamemenubg");
            GameMenuButton = Content.Load<Texture2D>("Art/Menu/gamemenubutton");
            QuitGameButton = Content.Load<Texture2D>("Art/Menu/quitgame");
            ScrapsButton = Content.Load<Texture2D>("Art/Menu/scrapsbutton");

            TutorialMovePic = Content.Load<Texture2D>("Art/Tutorials/movepic");
            TutorialShotPic = Content.Load<Texture2D>("Art/Tutorials/shootpic");

            InfoBox1 = Content.Load<Texture2D>("Art/Menu/infobox1");
            InfoBox2 = Content.Load<Texture2D>("Art/Menu/infobox2");
            MissionSelectBG = Content.Load<Texture2D>("Art/Menu/selectmissionbg");
            MissionBG = Content.Load<Texture2D>("Art/Menu/missionbg");
            MissionClearBG = Content.Load<Texture2D>("Art/Menu/missionclearbg");
            MenuNextButton = Content.Load<Texture2D>("Art/Menu/nextbutton");
            MenuPrevButton = Content.Load<Texture2D>("Art/Menu/prevbutton");
            CheckButton = Content.Load<Texture2D>("Art/Menu/checkbutton");
            HatButton = Content.Load<Texture2D>("Art/Menu/hatbutton");
            XButton = Content.Load<Texture2D>("Art/Menu/xbutton");
            EquipButton = Content.Load<Texture2D>("Art/Menu/equipbutton");
            NoHat = Content.Load<Texture2D>("Art/Upgrades/nohat");
            NoCostume = Content.Load<Texture2D>("Art/Upgrades/nocostume");
            CostumeButton = Content.Load<Texture2D>("Art/Menu/costumebutton");
            StartButton = Content.Load<Texture2D>("Art/Menu/playbutton");
            CreditsButton = Content.Load<Texture2D>("Art/Menu/creditsbutton");
            OptionsButton = Content.Load<Texture2D>("Art/Menu/optionsbutton");
            BackButton = Content.Load<Texture2D>("Art/Menu/backbutton");
            Slider = Content.Load<Texture2D>("Art/Menu/slider");
            SliderBar = Content.Load<Texture2D>("Art/Menu/sliderbar");
            RoomChallengeBG = Content.Load<Texture2D>("Art/Menu/roomchallengebg");
            AbortButtonArt = Content.Load<Texture2D>("Art/Menu/abort");
            CitConBG = Content.Load<Texture2D>("Art/Menu/citconbg");
            UpgradeNote = Content.Load<Texture2D>("Art/HUD/upgradenote");
            // Art Single Loading End.

            // Art Multi Start

            for (int i = 0; i < 40; i++)
                MBArt[i] = Content.Load<Texture2D>("Art/Miniboss/" + i);


            for (int i = 0; i < 2; i++)
                LaserArt[i] = Content.Load<Texture2D>("Art/Lasers/" + i);


            for (int i = 0; i < 160; i++)
            {
                HatArt[i] = Content.Load<Texture2D>("Art/Bob/Hats/" + i);
            }

            for (int i = 0; i < 160; i++)
                CostumeArt[i] = Content.Load<Texture2D>("Art/Bob/Costumes/" + i);


            for (int i = 0; i < NumOfBG2Art; i++)
                BG2Art[i] = Content.Load<Texture2D>("Art/BG2/" + i);


            for (int i = 0; i < 20; i++)
            {
                int a = i + 1;
                LSArt[i] = Content.Load<Texture2D>("Art/LSs/ls" + a);
            }

            for (int i = 0; i < 252; i++)
                CitArt[i] = Content.Load<Texture2D>("Art/Citz/" + i);

            for (int i = 0; i < NumOfCitArt; i++)
                CitFrameArt[i] = Content.Load<Texture2D>("Art/Citz/Frames/" + i);

            for (int i = 0; i < 8; i++)
                TutorialArrowArt[i] = Content.Load<Texture2D>("Art/Tutorials/arrow" + i);

            for (int i = 0; i < 32; i++)
                ExplosionArt[i] = Content.Load<Texture2D>("Art/Explosions/" + i);

            for (int i = 0; i < 40; i++)
                ShotArt[i] = Content.Load<Texture2D>("Art/Shots/" + i);

            for (int i = 0; i < 72; i++)
                ScrapArt[i] = Content.Load<Texture2D>("Art/Scraps/" + i);

            for (int i = 0; i < 15; i++)
                ShopIntArt[i] = Content.Load<Texture2D>("Art/ShopInt/" + i);

            for (int i = 0; i < 150; i++)
                UpgradeArt[i] = Content.Load<Texture2D>("Art/Upgrades/" + i);

            for (int i = 0; i < 4; i++)
                TutorialArt[i] = Content.Load<Texture2D>("Art/Tutorials/" + i);

            for (int i = 0; i < 8; i++)
                BobArt[i] = Content.Load<Texture2D>("Art/Bob/" + i);

            for (int i = 0; i < NumOfShopArt; i++)
                ShopArt[i] = Content.Load<Texture2D>("Art/Shops/" + i);

            for (int i = 0; i < NumOfStoryBGs; i++)
                StoryBGs[i] = Content.Load<Texture2D>("Art/StoryBGs/" + i);

            for (int i = 0; i < 12; i++)
                StoryActors[i] = Content.Load<Texture2D>("Art/StoryActors/" + i);

            for (int i = 0; i < 28; i++)
                CoinArt[i] = Content.Load<Texture2D>("Art/Coins/" + i);


            for (int i = 0; i < NumOfTileArt; i++)
                TileArt[i] = Content.Load<Texture2D>("Art/Tiles/" + i);

            for (int i = 4; i < NumOfAnimBGArt; i++)
                AnimBGArt[i] = Content.Load<Texture2D>("Art/AnimBGs/" + i);

            for (int i = 4; i < NumOfAnimOVArt; i++)
                AnimOVArt[i] = Content.Load<Texture2D>("Art/AnimOVs/" + i);

            for (int i = 0; i < NumOfBGArt; i++)
                BGArt[i] = Content.Load<Texture2D>("Art/BGs/" + i);

            for (int i = 0; i < NumOfOVArt; i++)
                OVArt[i] = Content.Load<Texture2D>("Art/OVs/" + i);

            for (int i = 0; i < 352; i++)
                ObjectArt[i] = Content.Load<Texture2D>("Art/Objects/" + i);
        }

        /// <summary>
        /// And loading all the Sound!
        /// </summary>
        private void LoadSFX()
        {
            BobHurt = Content.Load<SoundEffect>("SFX/bobhurt");
            BerryShot = Content.Load<SoundEffect>("SFX/berryshot");
            BuyUpgrade = Content.Load<SoundEffect>("SFX/buyupgrade");
            Explosion1 = Content.Load<SoundEffect>("SFX/explosion1");
            EnemyHurt = Content.Load<SoundEffect>("SFX/enemyhit");
            BobDeath = Content.Load<SoundEffect>("SFX/bobdeath");
            GetScrap = Content.Load<SoundEffect>("SFX/getscrap");
            GetCoin = Content.Load<SoundEffect>("SFX/getcoin");
            GetLife = Content.Load<SoundEffect>("SFX/getlife");
            Dink = Content.Load<SoundEffect>("SFX/dink");

            for (int i = 0; i < NumOfVideos; i++)
                VideoSongs[i] = Content.Load<Song>("Music/V" + i);

            for (int i = 0; i < NumOfSongs; i++)
                GameSongs[i] = Content.Load<Song>("Music/S" + i);
        }

        private void LoadVideo()
        {
            for (int i = 0; i < NumOfVideos; i++)
                SMBV[i] = Content.Load<Video>("Videos/SMBV" + i);

            VidPlayer = new VideoPlayer();
        }
        #endregion

        private string parseText(string text, int Length, SpriteFont GameFont)
        {
            string currLine = string.Empty;
            string wrappedText = string.Empty;

            string[] words = text.Split(' ');

            foreach (string word in words)
            {
                if (GameFont.MeasureString(currLine + word).X > Length)
                {
                    wrappedText += currLine + '\n';
                    currLine = string.Empty;
                }
                currLine += word + ' ';
            }

            return wrappedText + currLine;
        }

        private bool CheckConnection(String URL)
        {
            try
            {
                HttpWebRequest myRequest =
                (HttpWebRequest)WebRequest.Create(URL);
                myRequest.Timeout = 5000;
                myRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                HttpWebResponse response = (HttpWebResponse)myRequest.GetResponse();
                return response.StatusCode == HttpStatusCode.OK;
            }
            catch
            {
                return false;
            }
        }
    }
}
