using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Runtime.InteropServices;
using Steamworks;


namespace Super_Mega_Bob
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        CSteamID PlayerSteamID;

        Keys[] KeyArray;

        Keys UpKey;
        Keys DownKey;
        Keys LeftKey;
        Keys RightKey;
        Keys ShootUp;
        Keys ShootDown;
        Keys ShootLeft;
        Keys ShootRight;
        Keys BombKey;
        Keys InteractKey;
        Keys MenuKey;
        Keys SlowTimeKey;

        /// <summary>
        /// Each action maps to exactly one key, because dictionary keys are unique. Assigning an
        /// action again replaces its earlier key.
        /// </summary>
        public Dictionary<Actions, Keys> keyMapping = new Dictionary<Actions, Keys>();
        /// <summary>
        /// Tracks progress through the key configuration. As a byte, it wraps past 255.
        /// </summary>
        byte KeyboardConfigStep = 0;

        // The number of tile images that are in the Art folder
        const int NumOfTileArt = 142;
        // The number of animated background images that are in the Art folder
        const int NumOfAnimBGArt = 128;
        // The number of background (non-animated) images that are in the Art folder
        const int NumOfBGArt = 83;
        // The background images that are above all others
        const int NumOfBG2Art = 32;

        // The number of animated overlay images that are in the Art folder
        const int NumOfAnimOVArt = 100;
        // The number of overlay images that are in the Art folder
        const int NumOfOVArt = 69;
        // The number of prefabs that are in the prefab folder for each prefab type (tile, ???)
        const int NumOfPrefabs = 150;
        // The number of object image sets that are in the object folder (NPC, Breakable, Cutscene)
        const int NumOfObjectTypes = 44;
        // The number of background images used in the story
        const int NumOfStoryBGs = 1;
        // The number of actor images used in the story
        const int NumOfStoryActors = 3;
        // The number of images used for the shops (animated + static)
        const int NumOfShopArt = 16;
        // The number of images of the liquorstore (animated)
        const int NumOfLSArt = 20;
        // The number of images used for the citizen conversations
        const int NumOfCitArt = 63;
        // The number of different types of coins
        const int NumOfCoinTypes = 7;
        // The maximum number of map sections that will be loaded in a level
        const byte MaxMapSections = 60;
        const int NumOfScrapTypes = 18;
        const int NumOfExplosionArt = 8;
        const int NumOfShotArt = 10;

        // Maximum number of explosions that can exist
        const int NumOfMaxExplosions = 1000;
        // The maximum number of projectiles in each game
        const int NumOfMaxShots = 1000;
        // The maximum number of regular enemies drawn on the screen at one time.
        const int NumOfEnemies = 90;
        // The defined maximum number of enemy classes
        const int NumOfEnemyClasses = 200;

        const int NumOfDamageTexts = 1000;
        const int NumOfLights = 80;
        const int NumOfLightTypes = 8;
        const int MaxNumOfCitizens = 15;
        const int NumOfQuickMessages = 50;
        const int ScreenWidth = 1024;
        const int ScreenHeight = 768;
        const byte MapWidth = 31;
        const byte MapHeight = 23;

        const int NumOfVideos = 2;
        const int NumOfSongs = 10;

        const int NumOfHats = 20;
        const int NumOfCostumes = 20;
        const int NumOfLaserTypes = 1;
        const int NumOfMaxLasers = 100;
        const int NumOfMBTypes = 5;

        // This is to disable the pesky close window button without losing the cool minimize feature.
        internal const uint SC_CLOSE = 0xF060;
        internal const uint MF_ENABLED = 0x00000000;
        internal const uint MF_GRAYED = 0x00000001;
        internal const uint MF_DISABLED = 0x00000002;
        internal const uint MF_BYCOMMAND = 0x00000000;

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        /// <summary>
        /// The current and previous states are kept as a pair so a key press can be told apart from
        /// a key that is still held down.
        /// </summary>
        KeyboardState CurrentKeyboardState;
        KeyboardState PreviousKeyboardState;

        /// <summary>
        /// Kept as a pair for the same reason, so a click is seen once rather than on every frame
        /// the button stays down.
        /// </summary>
        MouseState CurrentMouseState;
        MouseState PreviousMouseState;

        // An array for storing the data that indicates where each tile is placed.
        byte[] TileData = new byte[713];
        byte[] AnimBGData = new byte[713];
        byte[] BGData = new byte[713];
        byte[] BG2Data = new byte[713];
        byte[] AnimOVData = new byte[713];
        byte[] OVData = new byte[713];
        byte[] OBData = new byte[713];
        byte[] ShopData = new byte[713];
        byte[] CoinData = new byte[713];
        byte[] LightData = new byte[713];
        byte[] CitData = new byte[713];
        byte[] MBData = new byte[713];
        byte[] RainData = new byte[713];

        /// <summary>
        /// Holds one 713-byte screen for each of the MaxMapSections sections, so 713 * 60 = 42780.
        /// </summary>
        byte[] MissionOBData = new byte[42780];
        byte[] MissionCoinData = new byte[42780];

        /// <summary>
        /// Holds one 713-byte screen per prefab, so 713 * NumOfPrefabs = 713 * 150 = 106950. Every
        /// Prefab*Data array shares this size and layout.
        /// </summary>
        byte[] PrefabTileData = new byte[106950];
        byte[] PrefabAnimBGData = new byte[106950];
        byte[] PrefabBGData = new byte[106950];
        byte[] PrefabBG2Data = new byte[106950];
        byte[] PrefabAnimOVData = new byte[106950];
        byte[] PrefabOVData = new byte[106950];
        byte[] PrefabOBData = new byte[106950];
        byte[] PrefabShopData = new byte[106950];
        byte[] PrefabCoinData = new byte[106950];
        byte[] PrefabLightData = new byte[106950];
        byte[] PrefabCitData = new byte[106950];
        byte[] PrefabMBData = new byte[106950];

        GameObject Bob = new GameObject();
        /// <summary>
        /// Only NumOfEnemies live enemies exist at once. EnemyClasses holds up to NumOfEnemyClasses
        /// templates.
        /// </summary>
        GameObject[] Enemies = new GameObject[NumOfEnemies];
        GameObject[] EnemyClasses = new GameObject[NumOfEnemyClasses];

        Scrap[] Scraps = new Scrap[90];
        Scrap[] Coins = new Scrap[90];

        GameObject[] Citizens = new GameObject[MaxNumOfCitizens];
        /// <summary>
        /// Sized to 255, so any byte reference below 255 can index it.
        /// </summary>
        CitClass[] CitizenThoughts = new CitClass[255];
        GameObject[] Rains = new GameObject[500];

        QuickMessage[] QuickMessages = new QuickMessage[NumOfQuickMessages];

        int UpgradeNoteTimer = 0;
        /// <summary>
        /// Starting at ScreenHeight puts the upgrade note just below the visible screen until it is
        /// moved up.
        /// </summary>
        int UpgradeNoteY = ScreenHeight;
        int UpgradeReference = 0;

        /// <summary>
        /// Comparing the current and previous flags each update shows which upgrades have just been
        /// unlocked.
        /// </summary>
        bool[] CurrentUnlockedUps = new bool[150];
        bool[] PreviousUnlockedUps = new bool[150];

        /// <summary>
        /// These sizes repeat the NumOf*Art constants as literals, so the two must be changed
        /// together.
        /// </summary>
        Texture2D[] TileArt = new Texture2D[NumOfTileArt];
        Texture2D[] AnimBGArt = new Texture2D[NumOfAnimBGArt];
        Texture2D[] AnimOVArt = new Texture2D[NumOfAnimOVArt];
        Texture2D[] BGArt = new Texture2D[NumOfBGArt];
        Texture2D[] BG2Art = new Texture2D[NumOfBG2Art];
        Texture2D[] OVArt = new Texture2D[NumOfOVArt];

        // Stores the images used for all breakable and npc objects (not enemy classes).
        Texture2D[] ObjectArt = new Texture2D[NumOfObjectTypes*8]; // NPCs, then Breakables, then Cutscene objects.
        Texture2D[] ShopArt = new Texture2D[NumOfShopArt];

        Texture2D[] BobArt = new Texture2D[8];
        Texture2D[] TutorialArt = new Texture2D[4];

        /// <summary>
        /// Four frames for each of the NumOfScrapTypes (18) types, so 72 entries.
        /// </summary>
        Texture2D[] ScrapArt = new Texture2D[NumOfScrapTypes * 4];
        Texture2D[] ShopIntArt = new Texture2D[15];

        Texture2D[] UpgradeArt = new Texture2D[150];
        /// <summary>
        /// Four frames for each of the NumOfCoinTypes (7) coin types, so 28 entries.
        /// </summary>
        Texture2D[] CoinArt = new Texture2D[NumOfCoinTypes * 4];

        Texture2D[] LSArt = new Texture2D[NumOfLSArt];
        /// <summary>
        /// Four images per conversation art entry, with one frame texture each in CitFrameArt.
        /// </summary>
        Texture2D[] CitArt = new Texture2D[NumOfCitArt*4];
        Texture2D[] CitFrameArt = new Texture2D[NumOfCitArt];

        /// <summary>
        /// Eight images per hat and per costume, so 20 * 8 = 160 each.
        /// </summary>
        Texture2D[] HatArt = new Texture2D[NumOfHats*8];
        Texture2D[] CostumeArt = new Texture2D[NumOfCostumes * 8];

        /// <summary>
        /// Two images per laser type.
        /// </summary>
        Texture2D[] LaserArt = new Texture2D[NumOfLaserTypes * 2];

        /// <summary>
        /// Eight images for each of the NumOfMBTypes (5) types, so 40 entries.
        /// </summary>
        Texture2D[] MBArt = new Texture2D[NumOfMBTypes * 8];

        Texture2D[] BombArt = new Texture2D[3];

        Texture2D[] ForestFog = new Texture2D[2];
        Texture2D[] ScaryFog = new Texture2D[2];
        Texture2D[] GiftWrapTextures = new Texture2D[3];

        Texture2D[] RainFuzz = new Texture2D[4];
        Texture2D[] RainBGs = new Texture2D[4];

        Texture2D[] MenuArt = new Texture2D[5];

        Texture2D CursorArt;
        Texture2D ExitButton;
        Texture2D TestBG;
        Texture2D WhiteOutTexture;
        Texture2D Target;
        Texture2D RainDrop;
        Texture2D CitConBG;
        

        Texture2D MenuButtonTexture;
        Texture2D MenuNextButton;
        Texture2D MenuPrevButton;
        Texture2D DataSheetTexture;

        Texture2D TutorialMovePic;
        Texture2D TutorialShotPic;
        Texture2D InfoBox1;
        Texture2D InfoBox2;

        Texture2D[] TutorialArrowArt = new Texture2D[8];

        Texture2D MissionSelectBG;
        Texture2D MissionBG;
        Texture2D MissionClearBG;
        Texture2D BetaEnd;
        Texture2D StartButton;
        Texture2D OptionsButton;
        Texture2D CreditsButton;
        Texture2D BackButton;
        Texture2D Slider;
        Texture2D SliderBar;
        Texture2D RoomChallengeBG;
        Texture2D AbortButtonArt;
        Texture2D GameMenuBG;
        Texture2D QuitGameButton;
        Texture2D ScrapsButton;
        Texture2D GameMenuButton;
        Texture2D EquipButton;
        Texture2D CheckButton;
        Texture2D XButton;
        Texture2D HatButton;
        Texture2D CostumeButton;
        Texture2D NoHat;
        Texture2D NoCostume;
        

        Texture2D[] StoryBGs = new Texture2D[NumOfStoryBGs];
        /// <summary>
        /// Four images per story actor, so 3 * 4 = 12 entries.
        /// </summary>
        Texture2D[] StoryActors = new Texture2D[NumOfStoryActors*4];
        Texture2D StoryWinMeter;

        Texture2D HUDDisplay;
        Texture2D HUDTitle;
        Texture2D LifeBar;

        Texture2D UpgradeNote;

        /// <summary>
        /// Four frames for each of the NumOfExplosionArt (8) types, so 32 entries.
        /// </summary>
        Texture2D[] ExplosionArt = new Texture2D[NumOfExplosionArt * 4];
        /// <summary>
        /// Four frames for each of the NumOfShotArt (10) types, so 40 entries.
        /// </summary>
        Texture2D[] ShotArt = new Texture2D[NumOfShotArt * 4];

        

        SoundEffect BerryShot;
        static SoundEffect Explosion1;
        SoundEffect BuyUpgrade;
        SoundEffect BobHurt;
        static SoundEffect EnemyHurt;
        static SoundEffect Dink;
        SoundEffect BobDeath;
        SoundEffect GetScrap;
        SoundEffect GetCoin;
        SoundEffect GetLife;

        

        // Some images just dictate a message - this string stores it.
        string StatusUpdateMessage; // This is used for all status update messages.
        string LockedDoorMessage; // This is a seperate string besause a message about a locked door should not be interupted by ones about scraps.

        // This is the render target for the backgrounds.
        RenderTarget2D _colorMapRenderTarget;
        RenderTarget2D _normalMapRenderTarget;
        RenderTarget2D _shadowMapRenderTarget;
        RenderTarget2D OverlayTarget;
        RenderTarget2D BackgroundTarget;

        Effect _lightEffect;
        Effect _lightCombinedEffect;

        EffectTechnique _lightEffectTechniquePointLight;
        EffectParameter _lightEffectParameterStrength;
        EffectParameter _lightEffectParameterPosition;
        EffectParameter _lightEffectParameterConeDirection;
        EffectParameter _lightEffectParameterLightColor;
        EffectParameter _lightEffectParameterLightDecay;
        EffectParameter _lightEffectParameterScreenWidth;
        EffectParameter _lightEffectParameterScreenHeight;
        EffectParameter _lightEffectParameterNormalMap;

        EffectTechnique _lightCombinedEffectTechnique;
        EffectParameter _lightCombinedEffectParamAmbient;
        EffectParameter _lightCombinedEffectParamLightAmbient;
        EffectParameter _lightCombinedEffectParamAmbientColor;
        EffectParameter _lightCombinedEffectParamColorMap;
        EffectParameter _lightCombinedEffectParamShadowMap;
        EffectParameter _lightCombinedEffectParamNormalMap;

        public VertexPositionColorTexture[] Vertices;
        public VertexBuffer VertexBuffer;

        float GlobalRotation = 0; // Used to control special rotations.
        float BobTargetAlpha = 0; // Used for Bob's transparency.

        float GlobalTargetSize = 0;
        bool GlobalTargetDirection = false;

        byte GiftWrapStep = 0;

        byte MenuStep = 0;
        string SMBUpdate = "Trouble connecting with www.valsarix.com :(";
        byte MenuSelection = 0; 
        int AutosaveTimer = 0;

        bool DeleteMode = false;
        bool LightingActive = true;
        bool Fullscreen = false;

        // Story?
        byte StoryNumber = 0;
        byte StoryStep = 0;
        byte StoryTextIndex = 0;
        string[] StoryText = new string[50];
        bool StoryShowText = false;
        int StoryTextX = 0;
        int StoryTextY = 0;
        byte StoryTextColor = 0; // Not used right now.
        byte StoryBG = 0;
        bool StoryShowBG = false;


        Actor[] Actors = new Actor[8];
        Color TextOutlineColor = Color.Black;
        bool StoryTextFlash = false;

        bool StoryBattleMode = false;
        byte StoryBattleStepReturn = 0;
        byte StoryBattleTextReturn = 0;
        int StoryBattleMeterLevel = 186; // Goes from 243 to 129


        int TutorialTimer = 0;
        byte TutorialStep = 0;
        bool TutorialShow = false;
        bool[] TutorialRequirements = new bool[4];


        // Global counters
        int GlobalTimer = 0;
        float WhiteOut = 1;
        bool WhiteOutDirection = false;
        float GlobalZoom = 1.1f;
        bool ZoomIn = false;

        // Mode selects
        byte GameMode = 0; // This variable allows the game state to change (menu, overworld, overworldexit, overworldwhiteout, death, deaththump, locationgo, cutscene, citycon)
        int GlobalAnimTimer = 0;
        int DeathTimer = 0;
        float DeathRed = 0;

        // These are for dialog with citizens
        byte CitizenRef = 0;
        bool CitConMode = false;

        // An index for the overworld screen you're currently viewing.
        bool OverworldDir = false;

        bool RainMode = false;
        float RainAlpha = 0;
        int RainTimer = 0;
        int HowLongRaining = 0;

        float EffectPosition = 0;
        int GlobalObjectAnimTimer = 0; // This is a timer for the animations of all objects, including Bob, but does not include enemies.

        // Controls level stuff.
        byte CurrentMap = 0;
        byte OverworldScreen = 0;
        bool ShowStatusUpdate = false;

        // These block enemies from respawning when the level block is unloaded
        bool EButtonGo = false;
        byte EButtonReference = 0;

        // This section deals with the rooms in the level and becoming different times in a level.
        int CurrentRoomNumber = 0;
        byte NumberOfRooms = 0; // The total # of rooms in the level.
        /// <summary>
        /// Sized for MaxMapSections (60) entries. RoomCleared holds only 30 flags, so room numbers
        /// must stay below 30 when indexing it.
        /// </summary>
        int[] RoomIndex = new int[60]; // The references to the horizontal axis of the city map. Placed in order.
        bool[] RoomCleared = new bool[30]; // If the room is cleared of enemies or not.

        
        // These numbers are very important for equiping the hats and costumes. The equiped hat will decide the index, and then the set will be taken,
        // representing the index of the map sections used.

        // Shop & Upgrades
        bool ShopMode = false;
        byte ShopReference = 0;
        byte ShopMenuSelection = 0;
        byte ShopMenuUpgradeSelection = 0;
        Upgrade[] Upgrades = new Upgrade[150];

        bool ShowGameMenu = false; // THIS IS THE ANNOYING TEST VARIABLE
        byte GameMenuMode = 0;

        bool GameMenuInfoBox = false;
        bool ShowLockMessage = false;
        int GameMenuInfoBoxRef = 0;
        int GameMenuSelectedUpgrade = 0; // This is used for displaying equipment images properly.

        // This is for the final upgrade before the beta ends.
        bool BetaEndMode = false;
        MissionData[] StartZoneMissionData = new MissionData[32];
        MissionData[] SandZoneMissionData = new MissionData[32];
        MissionData[] ForestZoneMissionData = new MissionData[32];
        MissionData[] ScaryZoneMissionData = new MissionData[32];
        MissionData[] StormrockZoneMissionData = new MissionData[32];
        byte[] StartZoneMissionLocks = new byte[32];
        byte[] SandZoneMissionLocks = new byte[32];
        byte[] ForestZoneMissionLocks = new byte[32];
        byte[] ScaryZoneMissionLocks = new byte[32];
        byte[] StormrockZoneMissionLocks = new byte[32];



        // McBob Missions
        bool MissionSelect = false;
        bool MissionMode = false;
        bool SteamActive = false;
        bool MissionTransDirection = true; // This is used for clear stages to transform once.
        byte MissionScrap1 = 0;
        byte MissionScrap2 = 0;
        byte MissionScrapAmount1 = 0;
        byte MissionScrapAmount2 = 0;
        int MissionCoinAmount = 0;
        byte CurrentMissionNumber = 0; // There are 30 overworld mission number.
        bool BossMission = false;
        int BossRef = 0;

        // Room Challenge Stuff
        byte RoomChallengeType = 0;
        byte RoomChallengeGoal = 0;
        byte RoomChallengeCount = 0;
        bool ShowRoomChallenge = false;

        // Reloading trackers
        int BobsReloadTimer = 0;
        int LaserReloadTimer = 0; // Used for Johnny Rock time!

        /// <summary>
        /// The _light* effect parameters below are bound to this list's entries when the light pass
        /// is drawn.
        /// </summary>
        List<Light> _lights = new List<Light>();

        /// <summary>
        /// A dark ambient level (0.1 per channel) with full alpha, so areas without lights stay dim
        /// but not black.
        /// </summary>
        Color _ambientLight = new Color(0.1f, 0.1f, 0.1f, 1.0f);
        float _specularStrength = 1.0f;
        /// <summary>
        /// Colour channels here use a 0 to 255 scale. AmbientColors moves toward
        /// AmbientDestinationColors as the day cycle changes.
        /// </summary>
        Vector3 AmbientColors = new Vector3(255, 255, 255);
        Vector3 AmbientDestinationColors = new Vector3(255, 255, 255);
        int DayCycleTime = 0;
        byte DayStep = 0;
        byte DayTransitionDest = 0;
        float DayTransitionFade = 0;

        SpriteFont gameFont;
        SpriteFont gameFont2;
        SpriteFont gameFont3;
        SpriteFont Pxlvetica;
        SpriteFont PressStart;


        /// <summary>
        /// Sized for NumOfVideos (2), with a matching song for each video.
        /// </summary>
        Video[] SMBV = new Video[NumOfVideos];
        Song[] VideoSongs = new Song[NumOfVideos];
        VideoPlayer VidPlayer;
        Texture2D VideoTexture;

        /// <summary>
        /// Sized for NumOfSongs (10).
        /// </summary>
        Song[] GameSongs = new Song[NumOfSongs];


        // Save stuff

        SaveData Slot1 = new SaveData();
        SaveData Slot2 = new SaveData();
        SaveData Slot3 = new SaveData();

        // Bosses.
        SiliconWormClass SiliconWorm = new SiliconWormClass();
        BoxOfPain BoxOfPain1 = new BoxOfPain();
        Maelflora Maelflora1 = new Maelflora();
        Boneheart Boneheart1 = new Boneheart();
        AngrySummit AngrySummit1 = new AngrySummit();
        SandSerpentClass SandSerpent = new SandSerpentClass();
        Slime TheSlime = new Slime();
        SpirishiClass Spirishi = new SpirishiClass();
        SphereClass Sphere = new SphereClass();
        DemonClass Demon = new DemonClass();
        MinibossClass Miniboss = new MinibossClass();


        /// <summary>
        /// No more than 10 bombs can be active at once.
        /// </summary>
        Bomb[] Bombs = new Bomb[10];
        bool SurvivalMode = false;
        int SurvivalInterval = 2000;

        // BIG FUCKING WARNING: if you add more than 7 types of lights, you need to add the proper HLSL into the Lightbox
        Vector4[] LightIndex = new Vector4[NumOfLightTypes];

        bool QuickDemonstrate = false;
        int QuickDemonTimer = 0;

        string[] RandomMessages = new string[5];

        byte SaveSlot = 0;
        /// <summary>
        /// One count per scrap type (18), indexed the same way as ScrapNames.
        /// </summary>
        byte[] BobsInventory = new byte[18];
        string[] ScrapNames = new string[18];
        Texture2D[] Instros = new Texture2D[4];
        byte InstroCount = 0;

        bool TimeSlow = false;
        /// <summary>
        /// Used together with TimeSlow and TimeSlowCycle, which switch slowed time on and off.
        /// </summary>
        int TimeSlower = 3000;
        bool TimeSlowCycle = false;

        bool InstroZoom = true;
        float InstroZoomLevel = 0.8f;

        float HUDAlpha = 1;

        public Game1()
        {
            // Init returns false when the Steam client is not running or the API cannot start. The
            // result is kept so that later Steam calls can be skipped instead of failing.
            SteamActive = Steamworks.SteamAPI.Init();
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
              
            // Game options will be read here.

            LoadOptions();

            // Sets the initial resolution and fullscreen variable.
            graphics.IsFullScreen = Fullscreen;
            // These preferred sizes are read when the graphics device is created during
            // Initialize, which is why they are set in the constructor.
            graphics.PreferredBackBufferWidth = ScreenWidth;
            graphics.PreferredBackBufferHeight = ScreenHeight;

            // Reached through the GetSystemMenu and EnableMenuItem imports with SC_CLOSE, so only
            // the close entry is affected and minimize keeps working.
            EnableOrDisableCloseButton(false);
        }
        protected override void Initialize()
        {
            // Calling the base method creates the graphics device and then calls LoadContent.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Every pool slot holds its instance from the start; the game only flips them active.
            FillPool(Enemies);
            FillPool(EnemyClasses);
            FillPool(Citizens);
            FillPool(Rains);
            FillPool(Scraps);
            FillPool(Coins);
            FillPool(CitizenThoughts);
            FillPool(QuickMessages);
            FillPool(Actors);
            FillPool(Upgrades);
            FillPool(Shots);
            FillPool(Explosions);
            FillPool(Lasers);
            FillPool(DamageTexts);
            FillPool(Bombs);
            for (int i = 0; i < NumOfLights; i++)
                _lights.Add(new Light());

            SetMissionData();
            SetScrapNames();
            SetupCitThoughts();
            SetupEnemyClasses();
            SetupLightTypes();
            SetupUpgrades();
            LoadGameArt();
            LoadSFX();
            LoadVideo();

            // Each action starts on the key it is named after; saved bindings then replace them.
            keyMapping[Actions.WKey] = Keys.W;
            keyMapping[Actions.AKey] = Keys.A;
            keyMapping[Actions.SKey] = Keys.S;
            keyMapping[Actions.DKey] = Keys.D;
            keyMapping[Actions.EKey] = Keys.E;
            keyMapping[Actions.UpKey] = Keys.Up;
            keyMapping[Actions.DownKey] = Keys.Down;
            keyMapping[Actions.LeftKey] = Keys.Left;
            keyMapping[Actions.RightKey] = Keys.Right;
            keyMapping[Actions.ShiftKey] = Keys.LeftShift;
            keyMapping[Actions.CKey] = Keys.C;
            LoadControls();

            RandomMessages[0] = "Tip: walk up to a citizen and press E to hear what they think.";
            RandomMessages[1] = "Tip: shops sell upgrades for coins and scraps. Look for the glowing markers!";
            RandomMessages[2] = "Tip: press C to slow time, and Left Shift to drop a bomb.";
            RandomMessages[3] = "Tip: a room's door stays shut until its challenge is met.";
            RandomMessages[4] = "Tip: the game saves itself every 30 seconds, and when you quit.";

            DetermineSaveSlots();

            gameFont = Content.Load<SpriteFont>("Fonts/gameFont");
            gameFont2 = Content.Load<SpriteFont>("Fonts/gameFont2");
            gameFont3 = Content.Load<SpriteFont>("Fonts/gameFont3");
            Pxlvetica = Content.Load<SpriteFont>("Fonts/Pxlvetica");
            PressStart = Content.Load<SpriteFont>("Fonts/PressStart");

            _colorMapRenderTarget = new RenderTarget2D(GraphicsDevice, ScreenWidth, ScreenHeight);
            _normalMapRenderTarget = new RenderTarget2D(GraphicsDevice, ScreenWidth, ScreenHeight);
            _shadowMapRenderTarget = new RenderTarget2D(GraphicsDevice, ScreenWidth, ScreenHeight);
            OverlayTarget = new RenderTarget2D(GraphicsDevice, ScreenWidth, ScreenHeight);

            _lightEffect = Content.Load<Effect>("Effects/MultiTarget");
            _lightEffectTechniquePointLight = _lightEffect.Techniques["DeferredPointLight"];
            _lightEffectParameterStrength = _lightEffect.Parameters["lightStrength"];
            _lightEffectParameterPosition = _lightEffect.Parameters["lightPosition"];
            _lightEffectParameterConeDirection = _lightEffect.Parameters["coneDirection"];
            _lightEffectParameterLightColor = _lightEffect.Parameters["lightColor"];
            _lightEffectParameterLightDecay = _lightEffect.Parameters["lightDecay"];
            _lightEffectParameterScreenWidth = _lightEffect.Parameters["screenWidth"];
            _lightEffectParameterScreenHeight = _lightEffect.Parameters["screenHeight"];
            _lightEffectParameterNormalMap = _lightEffect.Parameters["NormalMap"];

            _lightCombinedEffect = Content.Load<Effect>("Effects/DeferredCombined");
            _lightCombinedEffectTechnique = _lightCombinedEffect.Techniques["DeferredCombined2"];
            _lightCombinedEffectParamAmbient = _lightCombinedEffect.Parameters["ambient"];
            _lightCombinedEffectParamLightAmbient = _lightCombinedEffect.Parameters["lightAmbient"];
            _lightCombinedEffectParamAmbientColor = _lightCombinedEffect.Parameters["ambientColor"];
            _lightCombinedEffectParamColorMap = _lightCombinedEffect.Parameters["ColorMap"];
            _lightCombinedEffectParamShadowMap = _lightCombinedEffect.Parameters["ShadowMap"];
            _lightCombinedEffectParamNormalMap = _lightCombinedEffect.Parameters["NormalMap"];

            // One full-screen quad in clip space, drawn as a two-triangle strip for each light.
            Vertices = new VertexPositionColorTexture[4];
            Vertices[0] = new VertexPositionColorTexture(new Vector3(-1, 1, 0), Color.White, new Vector2(0, 0));
            Vertices[1] = new VertexPositionColorTexture(new Vector3(1, 1, 0), Color.White, new Vector2(1, 0));
            Vertices[2] = new VertexPositionColorTexture(new Vector3(-1, -1, 0), Color.White, new Vector2(0, 1));
            Vertices[3] = new VertexPositionColorTexture(new Vector3(1, -1, 0), Color.White, new Vector2(1, 1));
            VertexBuffer = new VertexBuffer(GraphicsDevice, typeof(VertexPositionColorTexture), Vertices.Length, BufferUsage.None);
            VertexBuffer.SetData(Vertices);
        }

        private static void FillPool<T>(T[] Pool) where T : new()
        {
            for (int i = 0; i < Pool.Length; i++)
                Pool[i] = new T();
        }

        protected override void Update(GameTime gameTime)
        {
            PreviousKeyboardState = CurrentKeyboardState;
            CurrentKeyboardState = Keyboard.GetState();
            PreviousMouseState = CurrentMouseState;
            CurrentMouseState = Mouse.GetState();

            if (GameMode == 0)
                ProcessGiftWrap(gameTime);
            else if (GameMode == 1)
                ProcessMainMenus(gameTime);
            else if (GameMode == 2)
                ProcessStory(gameTime);
            else if (GameMode == 3)
                ProcessGameplay(gameTime);

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();

            if (GameMode == 0)
                DrawGiftWrap();
            else if (GameMode == 1)
                DrawMainMenus();
            else if (GameMode == 2)
                DrawStory();
            else if (GameMode == 3)
            {
                // DrawGameMap ends the batch it is given and returns with a new one open.
                DrawGameMap(gameTime);
                spriteBatch.Draw(WhiteOutTexture, Vector2.Zero, Color.Red * DeathRed);
            }
            spriteBatch.Draw(WhiteOutTexture, Vector2.Zero, Color.White * WhiteOut);

            spriteBatch.End();
            base.Draw(gameTime);
        }

    }
}
