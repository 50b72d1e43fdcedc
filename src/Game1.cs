/*
 * Runs a two-paddle ball game as one integer state machine: gamestate picks which handler Update
 * sends input to and which block of Draw paints, from menus (-1 to 9) through gameplay (10 to 49)
 * and level intros (50 to 89) to the campaign intro, fail, results and endurance-intro screens (90
 * to 101). Input handlers call Back and Select, which make most state changes; showResults,
 * cleanupLevel and the fail check also write gamestate. Gameplay runs the current level script,
 * then paddle, collision and loss checks over a fixed pool of 30 balls. Progress lives in the
 * GameData struct, which updateGameData raises and Update writes to storage once a save is
 * requested and a device is usable.
 */
#region Using Statements
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
#endregion

namespace AkimboPaddles
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The constructor asks for an 800x600 back buffer, and the hard-coded coordinates below
        /// assume that size, such as the screen centre (400, 300) and the point (400, 50) the
        /// paddle arc is measured from.
        /// </summary>
        GraphicsDeviceManager graphics;
        /// <summary>
        /// One batch serves every screen, and LoadContent also registers it as a service.
        /// </summary>
        SpriteBatch spriteBatch;
        /// <summary>
        /// menu0 to menu9 are the full-screen backdrops drawn for the gamestate of the same number,
        /// and menuN1 is the backdrop for gamestate -1.
        /// </summary>
        Texture2D menuN1, noSD, nosave, menu0, menu1, menu2, menu3, menu4, menu5, menu6, menu7, unavailable, purchase, check, fail, bumper, counter, mode1, mode2, mode3, star,iconFrame, campaignIntro, enduranceIntro, levelResults, levelResults2, eresults, menu8, menu9, pausemenu, pausemenu1, pausemenu2, gear, logo, purchasesave, paddleSupports, spiral, one, two, three, timerPanel;
        /// <summary>
        /// Indexed by the current level's theme in Draw; LoadContent fills slots 0 to 3 only.
        /// </summary>
        Texture2D[] backgroundTexture = new Texture2D[5];
        Texture2D[] paddleTexture = new Texture2D[5];
        Texture2D[] ballTexture = new Texture2D[5];
        /// <summary>
        /// LoadContent fills slots 0 to 23 of levelIcon and levelIntro, one per level index. An
        /// icon sits at 6 * row + column on the level-select grid, and an intro is drawn for
        /// gamestate 50 + index, so slot 8 belongs to gamestate 58.
        /// </summary>
        Texture2D[] levelIcon = new Texture2D[40];
        Texture2D[] levelIntro = new Texture2D[40];
        /// <summary>
        /// Indexed by gamestate. Each value is the number of items on that screen and caps
        /// menuselection when moving down. Entries left at 0, and the entries set to 1, keep the
        /// selection at 1.
        /// </summary>
        int[] selectionsOnMenu = new int[10];
        /// <summary>
        /// Fixed pool of 30 balls, made once in LoadContent and registered as components. Gameplay,
        /// cleanup and the collision methods loop over every slot and rely on each ball's in-play
        /// state rather than creating or destroying balls.
        /// </summary>
        Ball[] BALL = new Ball[30];
        /// <summary>
        /// 1-based highlighted item on the current menu. Back sets it to 1 on every call, and
        /// AcceptMenuInput clamps it to at least 1.
        /// </summary>
        int menuselection = 1;
        /// <summary>
        /// Trial flag from the previous Update. Update compares it with the current flag to find
        /// the frame on which the game stops being a trial.
        /// </summary>
        bool wasTrialMode = true;
        /// <summary>
        /// Rebuilt on every Update from the sign-in, storage-device and trial checks. While true,
        /// no save or load runs and several screens draw a notice over themselves.
        /// </summary>
        bool savesDisabled = true;
        /// <summary>
        /// Which pause panel is open: 0 is the main pause panel, 1 the quit confirmation reached
        /// with B or Escape, and 2 the retry confirmation reached with X.
        /// </summary>
        int pauseState;
        
        //explosions (used in endurance and multiball)
        float[] explosionX = new float[30];
        /// <summary>
        /// These arrays share indices with BALL. A time below 0.5 makes Draw show a star at the
        /// stored position, and 0.5 or more hides it.
        /// </summary>
        float[] explosionY = new float[30];
        float[] explosionT = new float[30];

        //user_options
        bool rumbleOn = true;
        bool soundOn = true;
        
        //input control
        GamePadState PAD;
        /// <summary>
        /// Current and previous snapshots of pad and keyboard. A press counts only on the frame
        /// where the current state is down and the previous state is up, so a held button fires
        /// once.
        /// </summary>
        GamePadState LASTPAD;
        KeyboardState KEYS;
        KeyboardState LASTKEYS;
        /// <summary>
        /// Strength of each vibration motor. A paddle hit sets it to 1.0, and each Update lowers it
        /// by 0.04, so a full pulse fades to zero over 25 updates.
        /// </summary>
        float Lrumble;
        float RRumble;

        //other variables
        float DISPLAY;
        float LASTDISPLAY;
        /// <summary>
        /// True when play started from Campaign Mode. It decides whether finishing or leaving a
        /// level follows holdgamestate to the next screen or goes back to the level-select grid.
        /// </summary>
        bool campaign;
        Vector2 screensize;
        /// <summary>
        /// Current screen: -1 after a marketplace request that could not be made, 0 title, 1 main
        /// menu, 2 controls, 3 options, 4 the screen behind the third options item, 5 and 6 exit
        /// screens, 7 endurance menu, 8 play-type menu, 9 level select, 10 to 49 gameplay for level
        /// gamestate - 10, 50 to 89 intro for level gamestate - 50, 90 campaign intro, 99 fail, 100
        /// results, 101 endurance intro.
        /// </summary>
        int gamestate;
        /// <summary>
        /// Target for leaving the fail, results or pause screens, set before they open. It holds
        /// the failed gameplay state, the next level's intro in campaign, 9 for level select, or a
        /// menu state from the pause panel. cleanupLevel also reads it.
        /// </summary>
        int holdgamestate;
        PaddleLeft LEFT;
        PaddleRight RIGHT;
        LevelData LEVELS;
        /// <summary>
        /// Set on the title screen: a pad's Start makes it true and Enter makes it false. Every
        /// later input handler reads only the pad or only the keyboard according to it.
        /// </summary>
        bool Xbox;
        /// <summary>
        /// Row (0 to 3) and column (0 to 5) of the highlighted cell on the level-select grid. The
        /// level index is 6 * menuN + menuM.
        /// </summary>
        int menuN, menuM;
        SpriteFont Font1, Font2, TimerFont, VictoryFont;
        /// <summary>
        /// Next ball slot that dropBall recycles. It cycles through 0 to 9.
        /// </summary>
        int dropper;
        bool paused;
        /// <summary>
        /// Fetched from LEVELS on every gameplay Update, using gamestate - 10. The results, fail
        /// and pause code go on using the last level fetched after gamestate leaves the gameplay
        /// range.
        /// </summary>
        Level CURRENT_LEVEL;
        /// <summary>
        /// Endurance choice, 1 or 2. It is picked on gamestate 7 and turned into gameplay state 34
        /// or 35 by Select on gamestate 101.
        /// </summary>
        int eLevel = 1;

        //guide
        IAsyncResult result;
        /// <summary>
        /// Pending save and load requests. Update serves them once a device is usable and the Guide
        /// is not showing.
        /// </summary>
        bool GameSaveRequested;
        bool GameLoadRequested;

        //sounds
        SoundEffect soundEffect;
        /// <summary>
        /// blackwings, trolls and god are looped and swapped as screens change, while bounce and
        /// blow play once per event.
        /// </summary>
        SoundEffectInstance blackwings, trolls, bounce, blow, god;

        //saved game data
        GameData gameData;
        /// <summary>
        /// Device returned by the selector. It stays null until the player picks one.
        /// </summary>
        StorageDevice DEVICE;
        /// <summary>
        /// Set whenever a selector opens, so that EndShowStorageDeviceSelector is called once for
        /// that selector.
        /// </summary>
        bool waitingOnDevice;
        /// <summary>
        /// Pad that pressed Start on the title screen. Sign-in, storage, pad reads and vibration
        /// all use this pad.
        /// </summary>
        PlayerIndex controllingPlayer;
        /// <summary>
        /// Set when trial mode ends during a session. The next Update without the Guide showing
        /// opens the storage selector and requests a save.
        /// </summary>
        bool noSaveFile;

        //level menu thingy
        bool levelChoosing;
        /// <summary>
        /// Angle of that animation in radians. It grows by 0.4 per drawn frame up to 2π and goes
        /// back to 0 whenever the cursor moves.
        /// </summary>
        double iconTheta;
        /// <summary>
        /// Level index 6 * menuN + menuM, which Draw writes on every level-select frame.
        /// cleanupLevel reads it to restart a level chosen from the grid.
        /// </summary>
        int selectedstate;

        //level results
        bool updated;

        /// <summary>
        /// Requests the 800x600 back buffer and adds the gamer services component, which the Guide
        /// and Gamer calls throughout the game need.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 600;
            Content.RootDirectory = "Content";
            
            //Guide
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Each index matches a gamestate, and the value caps how far down menuselection can
            // move on that screen. The main menu and options screens each draw four items, so
            // their caps are 4.
            selectionsOnMenu[0] = 1; //main menu
            selectionsOnMenu[1] = 4; //main game mode menu
            selectionsOnMenu[2] = 1; //controls menu
            selectionsOnMenu[3] = 4; //options menu
            selectionsOnMenu[4] = 1; //creds menu
            selectionsOnMenu[7] = 2; //endurance menu
            selectionsOnMenu[8] = 3; //play type menu
            // Every explosion time starts at 1.0, above the 0.5 threshold in Draw, so no star
            // shows until a collision sets a slot's time to 0.
            explosionT = new float[30];
            explosionX = new float[30];
            explosionY = new float[30];
            for (int j = 0; j < 30; j++)
            {
                explosionX[j] = 1.0f;
                explosionY[j] = 1.0f;
                explosionT[j] = 1.0f;
            }
            // This setup runs before base.Initialize, because in XNA base.Initialize calls
            // LoadContent, which builds the paddles and balls.
            base.Initialize();
        }

        /*Everything included in and below here is part of saving the game*********************************
         * 
         */

        protected void DoLoadGame(StorageDevice storageDevice)
        {
            // Opens the game's storage container and replaces gameData with the XML in
            // savedata1.sav, but only when that file exists; otherwise gameData keeps its current
            // values. The finally block disposes the container even when deserialization throws,
            // and the exception then reaches the caller, whose catch in Update ignores it.
            StorageContainer storageContainer = storageDevice.OpenContainer("AkimboPaddles");
            try
            {
                //Get the path of the save game
                string filename = Path.Combine(storageContainer.Path, "savedata1.sav");

                //Check to see whether the save exists
                if (File.Exists(filename))
                    //Open the file
                    using (FileStream fileStream = File.Open(filename, FileMode.OpenOrCreate))
                    {
                        // XmlSerializer reads and writes the public fields of GameData. A field
                        // added to the struct therefore becomes part of the file, and an older
                        // file without it leaves that field at 0.
                        XmlSerializer serializer = new XmlSerializer(typeof(GameData));

                        //Read the data from the file
                        gameData = (GameData)serializer.Deserialize(fileStream);

                        //Close the file
                        fileStream.Close();
                    }
            }
            finally
            {
                //Close the storage container
                storageContainer.Dispose();
            }
        }

        /// <summary>
        /// Writes gameData as XML to savedata1.sav in the container DoLoadGame reads.
        /// FileMode.Create truncates an older, longer file instead of leaving trailing bytes.
        /// Update calls this only when a save is requested, saves are enabled and the selector has
        /// finished; if the write throws, GameSaveRequested stays set and a later frame tries
        /// again.
        /// </summary>
        protected void DoSaveGame(StorageDevice storageDevice)
        {
            StorageContainer storageContainer = storageDevice.OpenContainer("AkimboPaddles");
            try
            {
                //Get the path of the save game
                string filename = Path.Combine(storageContainer.Path, "savedata1.sav");

                //Open the file, creating it if necessary
                using (FileStream fileStream = File.Open(filename, FileMode.Create))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(GameData));

                    serializer.Serialize(fileStream, gameData);

                    fileStream.Close();

                }
            }
            finally
            {
                // Close the storage container
                storageContainer.Dispose();
            }
        }
        /**************************************************************************************************
         * 
         * end of saving
         */

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {

            // A new GameData has every field at 0, so until a load replaces it the grid shows no
            // checks and both endurance bests read 00:00.
            gameData = new GameData();

            // One SoundEffect variable is reused for each load, and only the instances made from
            // it are kept. The three looped instances are the tracks the screens swap between.
            soundEffect = Content.Load<SoundEffect>("Black Wings");
            blackwings = soundEffect.CreateInstance();
            blackwings.IsLooped = true;
            blackwings.Volume = .55f;

            soundEffect = Content.Load<SoundEffect>("trolls");
            trolls = soundEffect.CreateInstance();
            trolls.IsLooped = true;
            trolls.Volume = .30f;

            soundEffect = Content.Load<SoundEffect>("bounce");
            bounce = soundEffect.CreateInstance();
            bounce.IsLooped = false;
            bounce.Volume = 1f;

            soundEffect = Content.Load<SoundEffect>("blow");
            blow = soundEffect.CreateInstance();
            blow.IsLooped = false;
            blow.Volume = 1f;

            soundEffect = Content.Load<SoundEffect>("godofwar");
            god = soundEffect.CreateInstance();
            god.IsLooped = true;
            god.Volume = .3f;

            purchasesave = Content.Load<Texture2D>("purchasesave");

            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            //add to service so it can be used by others
            Services.AddService(typeof(SpriteBatch), spriteBatch);

            //loading fonts
            Font1 = Content.Load<SpriteFont>("Courier New");
            Font2 = Content.Load<SpriteFont>("egamesfont");
            TimerFont = Content.Load<SpriteFont>("timerfont");
            VictoryFont = Content.Load<SpriteFont>("victoryfont");

            //other textures
            unavailable = Content.Load<Texture2D>("unavailable");
            star = Content.Load<Texture2D>("star");
            spiral = Content.Load<Texture2D>("spiral");
            check = Content.Load<Texture2D>("check");
            // A level's theme number picks one of these four backgrounds in Draw.
            backgroundTexture[0] = Content.Load<Texture2D>("starfield2");
            backgroundTexture[1] = Content.Load<Texture2D>("galaxy2");
            backgroundTexture[2] = Content.Load<Texture2D>("background1");
            backgroundTexture[3] = Content.Load<Texture2D>("background2");
            logo = Content.Load<Texture2D>("aureus");
            counter = Content.Load<Texture2D>("counter");
            purchase = Content.Load<Texture2D>("purchase");
            eresults = Content.Load<Texture2D>("eresults");
            enduranceIntro = Content.Load<Texture2D>("emenu");

            //paddle and ball textures
            paddleTexture[0] = Content.Load<Texture2D>("paddle1");
            noSD = Content.Load<Texture2D>("noSD");
            nosave = Content.Load<Texture2D>("nosave");
            ballTexture[0] = Content.Load<Texture2D>("ball1");
            ballTexture[1] = Content.Load<Texture2D>("ball2");
            ballTexture[2] = Content.Load<Texture2D>("ball3");
            ballTexture[3] = Content.Load<Texture2D>("ball4");
            ballTexture[4] = Content.Load<Texture2D>("ball");
            paddleTexture[1] = Content.Load<Texture2D>("platform1");
            ballTexture[1] = Content.Load<Texture2D>("ball2");

            //hud textures
            timerPanel = Content.Load<Texture2D>("timer");
            pausemenu = Content.Load<Texture2D>("pause");
            pausemenu1 = Content.Load<Texture2D>("pause1");
            bumper = Content.Load<Texture2D>("bumper");
            fail = Content.Load<Texture2D>("fail");
            mode1 = Content.Load<Texture2D>("mode1");
            mode2 = Content.Load<Texture2D>("mode2");
            mode3 = Content.Load<Texture2D>("mode3");
            pausemenu2 = Content.Load<Texture2D>("pause2");
            
            //menu textures
            menuN1 = Content.Load<Texture2D>("menuN1");
            menu0 = Content.Load<Texture2D>("menu0");
            menu1 = Content.Load<Texture2D>("menu1");
            menu2 = Content.Load<Texture2D>("menu2");
            menu3 = Content.Load<Texture2D>("menu3");
            menu4 = Content.Load<Texture2D>("menu4");
            menu5 = Content.Load<Texture2D>("menu5");
            menu6 = Content.Load<Texture2D>("menu6");
            menu7 = Content.Load<Texture2D>("menu7");
            menu8 = Content.Load<Texture2D>("menu8");
            menu9 = Content.Load<Texture2D>("menu9");

            //countdown
            one = Content.Load<Texture2D>("one");
            two = Content.Load<Texture2D>("two");
            three = Content.Load<Texture2D>("three");

            gear = Content.Load<Texture2D>("gear1");
            paddleSupports = Content.Load<Texture2D>("paddleStructure");
            iconFrame = Content.Load<Texture2D>("iconFrame");

            //level icons
            levelIcon[0] = Content.Load<Texture2D>("iconL0");
            levelIcon[1] = Content.Load<Texture2D>("iconL1");
            levelIcon[2] = Content.Load<Texture2D>("iconL2");
            levelIcon[3] = Content.Load<Texture2D>("iconL3");
            levelIcon[4] = Content.Load<Texture2D>("iconL4");
            levelIcon[5] = Content.Load<Texture2D>("iconL5");
            levelIcon[6] = Content.Load<Texture2D>("iconL6");
            levelIcon[7] = Content.Load<Texture2D>("iconL7");
            levelIcon[8] = Content.Load<Texture2D>("iconL8");
            levelIcon[9] = Content.Load<Texture2D>("iconL9");
            levelIcon[10] = Content.Load<Texture2D>("iconL10");
            levelIcon[11] = Content.Load<Texture2D>("iconL11");
            levelIcon[12] = Content.Load<Texture2D>("iconL12");
            levelIcon[13] = Content.Load<Texture2D>("iconL13");
            levelIcon[14] = Content.Load<Texture2D>("iconL14");
            levelIcon[15] = Content.Load<Texture2D>("iconL15");
            levelIcon[16] = Content.Load<Texture2D>("iconL16");
            levelIcon[17] = Content.Load<Texture2D>("iconL17");
            levelIcon[18] = Content.Load<Texture2D>("iconL18");
            levelIcon[19] = Content.Load<Texture2D>("iconL19");
            levelIcon[20] = Content.Load<Texture2D>("iconL20");
            levelIcon[21] = Content.Load<Texture2D>("iconL21");
            levelIcon[22] = Content.Load<Texture2D>("iconL22");
            levelIcon[23] = Content.Load<Texture2D>("iconL23");

            campaignIntro = Content.Load<Texture2D>("campaignIntro");
            levelResults = Content.Load<Texture2D>("levelResults");
            levelResults2 = Content.Load<Texture2D>("levelResults1");

            //level intros
            levelIntro[0] = Content.Load<Texture2D>("introL0");
            levelIntro[1] = Content.Load<Texture2D>("introL1");
            levelIntro[2] = Content.Load<Texture2D>("introL2");
            levelIntro[3] = Content.Load<Texture2D>("introL3");
            levelIntro[4] = Content.Load<Texture2D>("introL4");
            levelIntro[5] = Content.Load<Texture2D>("introL5");
            levelIntro[6] = Content.Load<Texture2D>("introL6");
            levelIntro[7] = Content.Load<Texture2D>("introL7");
            levelIntro[8] = Content.Load<Texture2D>("introL8");
            levelIntro[9] = Content.Load<Texture2D>("introL9");
            levelIntro[10] = Content.Load<Texture2D>("introL10");
            levelIntro[11] = Content.Load<Texture2D>("introL11");
            levelIntro[12] = Content.Load<Texture2D>("introL12");
            levelIntro[13] = Content.Load<Texture2D>("introL13");
            levelIntro[14] = Content.Load<Texture2D>("introL14");
            levelIntro[15] = Content.Load<Texture2D>("introL15");
            levelIntro[16] = Content.Load<Texture2D>("introL16");
            levelIntro[17] = Content.Load<Texture2D>("introL17");
            levelIntro[18] = Content.Load<Texture2D>("introL18");
            levelIntro[19] = Content.Load<Texture2D>("introL19");
            levelIntro[20] = Content.Load<Texture2D>("introL20");
            levelIntro[21] = Content.Load<Texture2D>("introL21");
            levelIntro[22] = Content.Load<Texture2D>("introL22");
            levelIntro[23] = Content.Load<Texture2D>("introL23");

            //screens of variable length
            screensize = new Vector2(graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);

            //level setup
            LEFT = new PaddleLeft(this, ref paddleTexture[0], ref gear, screensize);
            RIGHT = new PaddleRight(this, ref paddleTexture[0], ref gear, screensize);
            LEVELS = new LevelData();

            // Registering the paddles and balls as components lets base.Update and base.Draw run
            // their updates and drawing. Draw calls base.Draw only in gameplay states, so they
            // appear only there.
            Components.Add(LEFT);
            Components.Add(RIGHT);
            
            //setup balls
            for (int k = 0; k < 30; k++)
            {
                // Each ball receives all five ball textures, the spiral, the screen size and its
                // own slot number k. The 30 balls are created once here and reused for every
                // level.
                BALL[k] = new Ball(this, ref ballTexture[0], ref ballTexture[1], ref ballTexture[2], ref ballTexture[3], ref ballTexture[4], 1, ref spiral, screensize, k, Font1);
                Components.Add(BALL[k]);
            }
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            // Releases the sound instances, the shared batch and the loaded textures when the game
            // shuts down.
            soundEffect.Dispose();
            blackwings.Dispose();
            trolls.Dispose();
            bounce.Dispose();
            blow.Dispose();
            god.Dispose();

            spriteBatch.Dispose();

            spiral.Dispose();
            check.Dispose();

            backgroundTexture[0].Dispose();
            backgroundTexture[1].Dispose();
            backgroundTexture[2].Dispose();
            backgroundTexture[3].Dispose();
            logo.Dispose();
            counter.Dispose();

            purchase.Dispose();
            paddleTexture[0].Dispose();
            noSD.Dispose();
            nosave.Dispose();
            purchasesave.Dispose();
            ballTexture[0].Dispose();
            ballTexture[1].Dispose();
            ballTexture[2].Dispose();
            ballTexture[3].Dispose();
            ballTexture[4].Dispose();
            paddleTexture[1].Dispose();
            ballTexture[1].Dispose();
            timerPanel.Dispose();
            pausemenu.Dispose();
            pausemenu1.Dispose();
            bumper.Dispose();
            fail.Dispose();
            mode1.Dispose();
            mode2.Dispose();
            mode3.Dispose();
            pausemenu2.Dispose();
            menuN1.Dispose();
            menu0.Dispose();
            menu1.Dispose();
            menu2.Dispose();
            menu3.Dispose();
            menu4.Dispose();
            menu8.Dispose();
            menu9.Dispose();

            one.Dispose();
            two.Dispose();
            three.Dispose();
            gear.Dispose();
            paddleSupports.Dispose();
            iconFrame.Dispose();
            
            levelIcon[0].Dispose();
            levelIcon[1].Dispose();
            levelIcon[2].Dispose();
            levelIcon[3].Dispose();
            levelIcon[4].Dispose();
            levelIcon[5].Dispose();
            levelIcon[6].Dispose();
            levelIcon[7].Dispose();
            levelIcon[8].Dispose();
            levelIcon[9].Dispose();
            levelIcon[10].Dispose();
            levelIcon[11].Dispose();
            levelIcon[12].Dispose();
            levelIcon[13].Dispose();
            levelIcon[14].Dispose();
            levelIcon[15].Dispose();
            levelIcon[16].Dispose();
            levelIcon[17].Dispose();
            levelIcon[18].Dispose();
            levelIcon[19].Dispose();
            levelIcon[20].Dispose();
            levelIcon[21].Dispose();
            levelIcon[22].Dispose();
            levelIcon[23].Dispose();

            campaignIntro.Dispose();
            levelResults.Dispose();
            levelResults2.Dispose();

            levelIntro[0].Dispose();
            levelIntro[1].Dispose();
            levelIntro[2].Dispose();
            levelIntro[3].Dispose();
            levelIntro[4].Dispose();
            levelIntro[5].Dispose();
            levelIntro[6].Dispose();
            levelIntro[7].Dispose();
            levelIntro[8].Dispose();
            levelIntro[9].Dispose();
            levelIntro[10].Dispose();
            levelIntro[11].Dispose();
            levelIntro[12].Dispose();
            levelIntro[13].Dispose();
            levelIntro[14].Dispose();
            levelIntro[15].Dispose();
            levelIntro[16].Dispose();
            levelIntro[17].Dispose();
            levelIntro[18].Dispose();
            levelIntro[19].Dispose();
            levelIntro[20].Dispose();
            levelIntro[21].Dispose();
            levelIntro[22].Dispose();
            levelIntro[23].Dispose();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            //used to notify the game to not save and ask to purchase game to acquire saves
            if ((wasTrialMode && !Guide.IsTrialMode) && gamestate != 0)
            {
                // The trial flag was set on the last update and is clear now, so the game was
                // bought during this session. Outside the title screen this sets noSaveFile, so a
                // storage prompt opens and progress made so far can be saved.
                noSaveFile = true;
            }

            wasTrialMode = Guide.IsTrialMode;
           

            //a little less messy, but still very convoluted.

            if ((Gamer.SignedInGamers[controllingPlayer] != null) && (result != null) && !Guide.IsTrialMode)
            {
                // savesDisabled becomes false only when every check holds: a signed-in gamer on
                // controllingPlayer, a selector result that exists and has completed, no trial, a
                // returned device that is still connected, and a gamer who is not a guest. Any
                // failed check disables saving for this frame, and because the flag is rebuilt
                // each Update, a disconnected device turns saving off on the next one.
                if (result.IsCompleted)
                {
                    if (waitingOnDevice)
                    {
                        // The device is taken from the selector only once. Clearing
                        // waitingOnDevice makes later frames reuse DEVICE.
                        DEVICE = Guide.EndShowStorageDeviceSelector(result);
                        waitingOnDevice = false;
                    }

                    if (DEVICE != null)
                    {
                        if (DEVICE.IsConnected && !Gamer.SignedInGamers[controllingPlayer].IsGuest)
                        {
                            savesDisabled = false;
                        }
                        else
                        {
                            savesDisabled = true;
                        }
                    }
                    else
                    {
                        savesDisabled = true;
                    }

                }
                else
                {
                    savesDisabled = true;
                }
            }
            else
            {
                savesDisabled = true;
            }

            // While the Guide is visible, this frame skips all input, storage and gameplay work;
            // only base.Update at the end still runs.
            if (!Guide.IsVisible)
            {
                //save dialog nonsense
                try
                {
                    if (noSaveFile)
                    {
                        // Opening the selector makes the Guide visible. When it completes, the
                        // code below saves because GameSaveRequested is already set.
                        result =
                        Guide.BeginShowStorageDeviceSelector(controllingPlayer, null, null);
                        waitingOnDevice = true;
                        GameSaveRequested = true;
                        noSaveFile = false;
                    }


                    // Loads and saves run only while saves are enabled. A load clears its flag
                    // before reading, so a failed load is not retried. A save clears its flag only
                    // after the write, so a failed save is tried again. The empty catch swallows
                    // storage and Guide exceptions so the loop keeps running.
                    if (!savesDisabled)
                    {
                        if (GameLoadRequested && DEVICE.IsConnected && DEVICE != null)
                        {
                            GameLoadRequested = false;
                            DoLoadGame(DEVICE);
                        }

                        if (GameSaveRequested && result.IsCompleted && DEVICE.IsConnected)
                        {
                            DoSaveGame(DEVICE);
                            GameSaveRequested = false;
                        }
                    }
                }
                catch (Exception) { }

                //input-based updates

                Lrumble -= 0.04f;
                RRumble -= 0.04f;
                // With a step of 0.04, a pulse at 1.0 reaches about 0 on the 25th update, and
                // these clamps stop the strength going below zero.
                if (Lrumble < 0.0f)
                {
                    Lrumble = 0.0f;
                }
                if (RRumble < 0.0f)
                {
                    RRumble = 0.0f;
                }

                // Only the input source picked on the title screen is read. The previous snapshot
                // is kept first so the edge tests in the handlers compare this frame with the last
                // one. Vibration is sent on every frame with the decayed strengths.
                if (Xbox == true)
                {
                    LASTPAD = PAD;
                    PAD = GamePad.GetState(controllingPlayer);
                    GamePad.SetVibration(controllingPlayer, Lrumble, RRumble);
                }
                else
                {
                    LASTKEYS = KEYS;
                    KEYS = Keyboard.GetState();
                }

                for (int a = 0; a < 30; a++)
                {
                    // Explosion timers advance by real elapsed seconds, and Draw adds another 0.05
                    // per drawn frame. At one update and one draw per 1/60 s, each frame adds
                    // about 0.067, so a star shows for about 8 frames.
                    explosionT[a] += gameTime.ElapsedGameTime.Milliseconds / 1000f;
                }

                // Menu states below 10 and transition states from 50 to 101 hide explosions and
                // stop vibration before passing input to their handlers.
                if (gamestate < 10)
                {
                    for (int b = 0; b < 30; b++)
                    {
                        explosionT[b] = 1;
                    }
                    Lrumble = 0.0f;
                    RRumble = 0.0f;
                    AcceptMenuInput();
                }
                else if (gamestate > 49 && gamestate < 102)
                {
                    for (int k = 0; k < 30; k++)
                    {
                        explosionT[k] = 1;
                    }
                    Lrumble = 0.0f;
                    RRumble = 0.0f;
                    AcceptTransitionInput();
                    if (gamestate == 9)
                    {
                        trolls.Stop();
                        god.Stop();
                    }
                }
                // Gameplay states 10 to 49 run level gamestate - 10, so state 18 runs
                // LEVELS.getLevel(8). This is a separate if, so when Select above moves to a
                // gameplay state, such as intro 58 to 18, that level begins in the same Update.
                if (gamestate > 9 && gamestate < 50)
                {
                    int level = (gamestate - 10);
                    CURRENT_LEVEL = LEVELS.getLevel(level);

                    // Clearing this on every gameplay frame lets the results screen record each
                    // completed run once.
                    updated = false;
                    //update balls so it shows textures for this level
                    for (int k = 0; k < 30; k++)
                    {
                        // Ball textures follow the level theme, and this runs on every gameplay
                        // frame, not only when the level starts.
                        BALL[k].resetTexture(CURRENT_LEVEL.getTheme());

                    }

                    //still in gameplay

                    if (!paused)
                    {
                        //sanity check to begin script
                        if (!CURRENT_LEVEL.hasStarted())
                        {
                            CURRENT_LEVEL.startScript(); //begin scriptless
                        }
                        //check to make sure level is still in progress


                        if (!CURRENT_LEVEL.isCompleted())
                        {
                            //run the level script and describe how far it goes
                            DISPLAY = CURRENT_LEVEL.runScript(gameTime, BALL, LEFT, RIGHT, DISPLAY);

                            // Input, then paddle or burst hits, then losses are all tested against
                            // positions from the previous move. Balls and paddles move only at the
                            // end of the frame.
                            AcceptInput();

                            //breakout
                            if (CURRENT_LEVEL.getMode() == 3)
                            {
                                // Mode 3 bursts a ball that touches a paddle instead of sending it
                                // back, and every other mode returns balls through PaddleCatch.
                                BallsBurst();
                            }
                            //all other modes
                            else
                            {
                                PaddleCatch();
                            }
                            // This runs after the catches, so a ball returned this frame is not
                            // also counted as lost.
                            checkForLosses();

                        }

                        // Completion is checked again after this frame's catches and losses.
                        // showResults stops every ball and moves to gamestate 100, but the
                        // collision and move steps below still run for this frame.
                        if (CURRENT_LEVEL.isCompleted())
                        {
                            //enact victory
                            showResults();
                        }
                        if (CURRENT_LEVEL.isFailed())
                        {
                            // The failed gameplay state is kept so that Select on the fail screen
                            // returns to it. Failing in state 12 makes Select restart state 12.
                            holdgamestate = gamestate;
                            gamestate = 99;
                        }
                        if (CURRENT_LEVEL.getMode() == 1)
                        {
                            // Ball-to-ball rules depend on the mode: mode 1 bounces touching balls
                            // apart, mode 2 removes touching pairs of the same theme, and mode 3
                            // has neither.
                            BallsBounce();
                        }
                        else if (CURRENT_LEVEL.getMode() == 2)
                        {
                            BallsAnnhiliate();
                        }
                        // The bumper check runs in every mode, before the balls move.
                        bumperBounce();
                        for (int k = 0; k < 30; k++)
                        {
                            // Movement comes last, so next frame's catch and loss tests see the
                            // positions set here.
                            BALL[k].move(gameTime);
                        }
                        LEFT.move(gameTime);
                        RIGHT.move(gameTime);
                    }
                    else   //pause menu
                    {
                        // While paused, no script, collision or movement runs, and vibration is
                        // cut at once; only the pause panel's input is read.
                        Lrumble = 0.0f;
                        RRumble = 0.0f;
                        AcceptPauseInput();
                    }

                }
            }
            // base.Update runs every registered component, paddles and balls included, on every
            // frame whatever the gamestate is.
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Each gamestate has its own if block. Only gameplay states 10 to 49 are drawn in two
            // passes further down.
            if (gamestate == -1)
            {
                GraphicsDevice.Clear(Color.CornflowerBlue);

                spriteBatch.Begin();
                spriteBatch.Draw(menuN1, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                spriteBatch.End();
            }

            if (gamestate == 0)
            {
                GraphicsDevice.Clear(Color.CornflowerBlue);

                spriteBatch.Begin();
                spriteBatch.Draw(menu0, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
               
                // The logo is 200 x 150, placed so that its centre sits at the screen centre.
                spriteBatch.Draw(logo, new Rectangle(300, 225, 200, 150), Color.White);
                spriteBatch.End();
            }
            if (gamestate == 1)
            {
                GraphicsDevice.Clear(Color.CornflowerBlue);

                spriteBatch.Begin();
                spriteBatch.Draw(menu1, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                // In trial the purchase banner covers the top-left; otherwise a notice covers the
                // screen while saves are disabled. The same pair appears on the options and
                // play-type screens.
                if (Guide.IsTrialMode)
                {
                    spriteBatch.Draw(purchase, new Vector2(0.0f, 0.0f), null, Color.White);
                }
                else
                {
                    if (savesDisabled)
                    {
                        spriteBatch.Draw(noSD, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    }
                }
                // The highlighted item is drawn white and the others black. The four items match
                // selectionsOnMenu[1], and Select maps them to play type, controls, options and
                // exit.
                if (menuselection == 1)
                {
                    spriteBatch.DrawString(Font1, "Bring on the balls!", new Vector2(400, 320), Color.White);
                }
                else
                {
                    spriteBatch.DrawString(Font1, "bring on the Balls!", new Vector2(400, 320), Color.Black);
                }

                if (menuselection == 2)
                {
                    spriteBatch.DrawString(Font1, "Gratuitous Controls Menu", new Vector2(420, 370), Color.White);
                }
                else
                {
                    spriteBatch.DrawString(Font1, "Gratuitous Controls Menu", new Vector2(420, 370), Color.Black);
                }

                if (menuselection == 3)
                {
                    spriteBatch.DrawString(Font1, "Optional Options", new Vector2(440, 420), Color.White);
                }
                else
                {
                    spriteBatch.DrawString(Font1, "Optional Options", new Vector2(440, 420), Color.Black);
                }


                if (menuselection == 4)
                {
                    spriteBatch.DrawString(Font1, "make it stop!", new Vector2(460, 470), Color.White);
                }
                else
                {
                    spriteBatch.DrawString(Font1, "make it stop!", new Vector2(460, 470), Color.Black);
                }
                spriteBatch.End();
            }
            if (gamestate == 2)
            {
                GraphicsDevice.Clear(Color.CornflowerBlue);

                spriteBatch.Begin();
                // Controls screen: a single backdrop, left with Back or Select.
                spriteBatch.Draw(menu2, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                spriteBatch.End();
            }
            if (gamestate == 3)
            {

                GraphicsDevice.Clear(Color.CornflowerBlue);

                spriteBatch.Begin();
                spriteBatch.Draw(menu3, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                if (Guide.IsTrialMode)
                {
                    spriteBatch.Draw(purchase, new Vector2(0.0f, 0.0f), null, Color.White);
                }
                else
                {
                    if (savesDisabled)
                    {
                        spriteBatch.Draw(noSD, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    }
                }
                // On this screen the highlighted item is black and the rest yellow. Items 1 and 2
                // show the current sound and rumble settings, which Select toggles in place.
                if (menuselection == 1)
                {
                    if (soundOn)
                    {
                        spriteBatch.DrawString(Font1, "Sound : The Thorn and Tear FTW!", new Vector2(230, 205), Color.Black);
                    }
                    else
                    {
                        spriteBatch.DrawString(Font1, "Sound : Turn that racket off!", new Vector2(230, 205), Color.Black);
                    }
                }
                else
                {
                    if (soundOn)
                    {
                        spriteBatch.DrawString(Font1, "Sound : The Thorn and Tear FTW!", new Vector2(230, 205), Color.Yellow);
                    }
                    else
                    {
                        spriteBatch.DrawString(Font1, "Sound : Turn that racket off!", new Vector2(230, 205), Color.Yellow);
                    }
                }

                if (menuselection == 2)
                {
                    if (rumbleOn)
                    {
                        spriteBatch.DrawString(Font1, "Rumble : <Multipurpose pleasure>", new Vector2(280, 285), Color.Black);
                    }
                    else
                    {
                        spriteBatch.DrawString(Font1, "Rumble : <None for me, thanks>", new Vector2(280, 285), Color.Black);
                    }
                }
                else if (rumbleOn)
                {
                    spriteBatch.DrawString(Font1, "Rumble : <Multipurpose pleasure>", new Vector2(280, 285), Color.Yellow);
                }
                else
                {
                    spriteBatch.DrawString(Font1, "Rumble : <None for me, thanks>", new Vector2(280, 285), Color.Yellow);
                }


                if (menuselection == 3)
                {
                    spriteBatch.DrawString(Font1, "meet the makers of this madness", new Vector2(280, 365), Color.Black);
                }
                else
                {
                    spriteBatch.DrawString(Font1, "meet the makers of this madness", new Vector2(280, 365), Color.Yellow);
                }

                if (menuselection == 4)
                {
                    spriteBatch.DrawString(Font1, "get me out of here!", new Vector2(230, 445), Color.Black);
                }
                else
                {
                    spriteBatch.DrawString(Font1, "get me out of here!", new Vector2(230, 445), Color.Yellow);
                }

                spriteBatch.End();
            }
            if (gamestate == 4)
            {
                GraphicsDevice.Clear(Color.CornflowerBlue);

                spriteBatch.Begin();
                // Backdrop of the screen reached from the third options item; Back and Select both
                // return to options.
                spriteBatch.Draw(menu4, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);

                spriteBatch.End();
            }
            if (gamestate == 5)
            {
                GraphicsDevice.Clear(Color.CornflowerBlue);

                spriteBatch.Begin();
                // Screens 5 and 6 are exit screens, where Select closes the game. Trial play
                // reaches 5 and the full game reaches 6.
                spriteBatch.Draw(menu5, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                spriteBatch.End();
            }
            if (gamestate == 6)
            {

                GraphicsDevice.Clear(Color.CornflowerBlue);

                spriteBatch.Begin();
                spriteBatch.Draw(menu6, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                spriteBatch.End();
            }

            if (gamestate == 7)
            {
                GraphicsDevice.Clear(Color.CornflowerBlue);

                spriteBatch.Begin();
                spriteBatch.Draw(menu7, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                // Endurance menu: item 1 starts eLevel 1, whose best is E1, and item 2 starts
                // eLevel 2, whose best is E2. The selected item is drawn red.
                if (menuselection == 1)
                {
                    spriteBatch.DrawString(Font2, "ghost balls", new Vector2(200, 135), Color.Red);
                }
                else
                {
                    spriteBatch.DrawString(Font2, "ghost balls", new Vector2(200, 135), Color.White);
                }
                if (menuselection == 2)
                {
                    spriteBatch.DrawString(Font2, "bouncy balls", new Vector2(200, 385), Color.Red);
                }
                else
                {
                    spriteBatch.DrawString(Font2, "bouncy balls", new Vector2(200, 385), Color.White);
                }


                // Best endurance times are padded to two digits: E1 = 7 shows 00:07 and E1 = 42
                // shows 00:42.
                if (gameData.E1 < 10)
                {
                    spriteBatch.DrawString(Font2, "00:0" + Convert.ToString(gameData.E1), new Vector2(600, 135), Color.Red);
                }
                else
                {
                    spriteBatch.DrawString(Font2, "00:" + Convert.ToString(gameData.E1), new Vector2(600, 135), Color.Red);
                }

                if (gameData.E2 < 10)
                {
                    spriteBatch.DrawString(Font2, "00:0" + Convert.ToString(gameData.E2), new Vector2(600, 385), Color.Red);
                }
                else
                {
                    spriteBatch.DrawString(Font2, "00:" + Convert.ToString(gameData.E2), new Vector2(600, 385), Color.Red);
                }
                //same, but pulling from data file
                spriteBatch.End();
            }
            if (gamestate == 8)
            {
                GraphicsDevice.Clear(Color.CornflowerBlue);

                spriteBatch.Begin();
                spriteBatch.Draw(menu8, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                if (Guide.IsTrialMode)
                {
                    spriteBatch.Draw(purchase, new Vector2(0.0f, 0.0f), null, Color.White);
                }
                else
                {
                    if (savesDisabled)
                    {
                        spriteBatch.Draw(noSD, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    }
                }

                // The preview of the highlighted mode is drawn at (600, 350) with origin (200,
                // 200), so at scale 1 its top-left sits at (400, 150).
                if (menuselection == 1)
                {
                    spriteBatch.Draw(mode1, new Vector2(600, 350), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                    spriteBatch.DrawString(Font1, "Campaign Mode", new Vector2(150, 230), Color.Red);
                }
                else
                {
                    spriteBatch.DrawString(Font1, "Campaign Mode", new Vector2(150, 230), Color.Black);
                }
                if (menuselection == 2)
                {
                    spriteBatch.Draw(mode2, new Vector2(600, 350), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                    spriteBatch.DrawString(Font1, "Level Select", new Vector2(150, 300), Color.Red);
                }
                else
                {
                    spriteBatch.DrawString(Font1, "Level Select", new Vector2(150, 300), Color.Black);
                }
                if (menuselection == 3)
                {
                    spriteBatch.Draw(mode3, new Vector2(600, 350), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                    // In trial, endurance is marked unavailable, and for item 3 Select only plays
                    // a sound there.
                    if (Guide.IsTrialMode)
                    {
                        spriteBatch.Draw(unavailable, new Vector2(580, 380), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                    }
                    spriteBatch.DrawString(Font1, "Endurance Games", new Vector2(150, 370), Color.Red);
                }
                else
                {
                    spriteBatch.DrawString(Font1, "Endurance games", new Vector2(150, 370), Color.Black);
                }
                spriteBatch.End();
            }
            if (gamestate == 9)
            {
                GraphicsDevice.Clear(Color.CornflowerBlue);
                spriteBatch.Begin();
                spriteBatch.Draw(menu9, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                // The grid has 4 rows of 6, and a cell's level is 6 * n + m. The cell at n = 2, m
                // = 3 is level 15, drawn at (140 + 315, 150 + 160) = (455, 310) with origin (200,
                // 200) at quarter scale.
                for (int n = 0; n < 4; n++)
                {
                    for (int m = 0; m < 6; m++)
                    {
                        int nm = 6 * n + m;
                        // In trial, every index above 5, which is every row after the first, shows
                        // the unavailable icon in place of the level icon.
                        if (Guide.IsTrialMode && nm > 5)
                        {
                            spriteBatch.Draw(unavailable, new Vector2(140 + m * 105, 150 + n * 80), null, Color.White, 0f, new Vector2(200, 200), 0.25f, SpriteEffects.None, 1);

                        }
                        else
                        {
                            spriteBatch.Draw(levelIcon[(6 * n + m)], new Vector2(140 + m * 105, 150 + n * 80), null, Color.White, 0f, new Vector2(200, 200), 0.25f, SpriteEffects.None, 1);

                        }

                        // Each level's GameData field puts one check on its cell when it is above
                        // 0, and a second check 10 pixels to the right when it equals 2, the value
                        // updateGameData stores for mastery.
                        if (nm == 0)
                        {
                            if (gameData.L0 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }

                            if (gameData.L0 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 1)
                        {
                            if (gameData.L1 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }

                            if (gameData.L1 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 2)
                        {
                            if (gameData.L2 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }

                            if (gameData.L2 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 3)
                        {
                            if (gameData.L3 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }

                            if (gameData.L3 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 4)
                        {
                            if (gameData.L4 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L4 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 5)
                        {
                            if (gameData.L5 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L5 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 6)
                        {
                            if (gameData.L6 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }

                            if (gameData.L6 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 7)
                        {
                            if (gameData.L7 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L7 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 8)
                        {
                            if (gameData.L8 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L8 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 9)
                        {
                            if (gameData.L9 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L9 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 10)
                        {
                            if (gameData.L10 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L10 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 11)
                        {
                            if (gameData.L11 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L11 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 12)
                        {
                            if (gameData.L12 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L12 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 13)
                        {
                            if (gameData.L13 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L13 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 14)
                        {
                            if (gameData.L14 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L14 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 15)
                        {
                            if (gameData.L15 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L15 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 16)
                        {
                            if (gameData.L16 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L16 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 17)
                        {
                            if (gameData.L17 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L17 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 18)
                        {
                            if (gameData.L18 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L18 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 19)
                        {
                            if (gameData.L19 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L19 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 20)
                        {
                            if (gameData.L20 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L20 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 21)
                        {
                            if (gameData.L21 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L21 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 22)
                        {
                            if (gameData.L22 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L22 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                        if (nm == 23)
                        {
                            if (gameData.L23 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(265 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                            if (gameData.L23 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(275 + m * 105, 220 + n * 80), null, Color.White, 0f, new Vector2(200, 200), .55f, SpriteEffects.None, 1);
                            }
                        }
                    }
                }
                // The cursor frame uses the same position formula as the icons, so it outlines
                // cell (menuN, menuM).
                spriteBatch.Draw(iconFrame, new Vector2(140 + menuM * 105, 150 + menuN * 80), null, Color.White, 0f, new Vector2(200, 200), .25f, SpriteEffects.None, 1);
                if (levelChoosing)
                {
                    // iconTheta grows by 0.4 per drawn frame and is clamped at 2π, so the
                    // animation ends on the 16th frame, since 0.4 * 16 = 6.4.
                    iconTheta += .4;
                    if (iconTheta > (Math.PI * 2))
                    {
                        iconTheta = Math.PI * 2;
                    }
                    Vector2 iconPosition = new Vector2();
                    // The position moves in a straight line from the cell to the screen centre by
                    // t = iconTheta / 2π. For menuM = 0, X is 140 at t = 0, 270 at t = 0.5 and 400
                    // at t = 1. Y starts at 140 + menuN * 80 and ends at 300.
                    iconPosition.X = 140 + menuM * 105 + (float)(iconTheta / (Math.PI * 2.0)) * (400 - (140 + menuM * 105));
                    iconPosition.Y = 140 + menuN * 80 + (float)(iconTheta / (Math.PI * 2.0)) * (300 - (140 + menuN * 80));
                    // In trial, the grid's unavailable rule applies to the zooming icon too.
                    if (Guide.IsTrialMode && (menuN * 6 + menuM) > 5)
                    {
                        // Scale runs from 0.25 to 1 while the rotation equals iconTheta, so the
                        // icon turns once as it grows; the frame is drawn after it with the same
                        // transform.
                        spriteBatch.Draw(unavailable, iconPosition, null, Color.White, (float)iconTheta, new Vector2(200f, 150f), 0.25f + (float)(0.75 * iconTheta / (Math.PI * 2.0)), SpriteEffects.None, 1);
                    }
                    else
                    {
                        spriteBatch.Draw(levelIcon[(menuN * 6 + menuM)], iconPosition, null, Color.White, (float)iconTheta, new Vector2(200f, 150f), 0.25f + (float)(0.75 * iconTheta / (Math.PI * 2.0)), SpriteEffects.None, 1);
                    }
                    spriteBatch.Draw(iconFrame, iconPosition, null, Color.White, (float)iconTheta, new Vector2(200f, 150f), 0.25f + (float)(0.75 * iconTheta / (Math.PI * 2.0)), SpriteEffects.None, 1);
                    // The prompts and the large mastery checks appear only after the animation
                    // reaches 2π.
                    if (iconTheta >= (Math.PI * 2))
                    {
                        spriteBatch.DrawString(Font1, "Press A to begin level", new Vector2(350, 160), Color.White);
                        spriteBatch.DrawString(Font1, "Press B to go back", new Vector2(370, 415), Color.White);
                        int lev = (menuN * 6 + menuM);
                        if (lev == 0)
                        {
                            if (gameData.L0 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L0 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 1)
                        {
                            if (gameData.L1 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L1 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 2)
                        {
                            if (gameData.L2 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L2 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 3)
                        {
                            if (gameData.L3 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L3 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 4)
                        {
                            if (gameData.L4 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L4 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 5)
                        {
                            if (gameData.L5 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L5 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 6)
                        {
                            if (gameData.L6 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L6 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 7)
                        {
                            if (gameData.L7 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L7 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 8)
                        {
                            if (gameData.L8 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L8 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 9)
                        {
                            if (gameData.L9 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L9 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 10)
                        {
                            if (gameData.L10 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L10 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 11)
                        {
                            if (gameData.L11 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L11 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 12)
                        {
                            if (gameData.L12 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L12 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 13)
                        {
                            if (gameData.L13 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L13 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 14)
                        {
                            if (gameData.L14 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L14 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 15)
                        {
                            if (gameData.L15 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L15 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 16)
                        {
                            if (gameData.L16 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L16 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 17)
                        {
                            if (gameData.L17 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L17 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 18)
                        {
                            if (gameData.L18 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L18 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 19)
                        {
                            if (gameData.L19 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L19 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 20)
                        {
                            if (gameData.L20 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L20 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 21)
                        {
                            if (gameData.L21 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L21 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 22)
                        {
                            if (gameData.L22 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L22 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                        if (lev == 23)
                        {
                            if (gameData.L23 > 0)
                            {
                                spriteBatch.Draw(check, new Vector2(865, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }

                            if (gameData.L23 == 2)
                            {
                                spriteBatch.Draw(check, new Vector2(905, 585), null, Color.White, 0f, new Vector2(200, 200), 2, SpriteEffects.None, 1);
                            }
                        }
                    }

                }
                // Draw stores the highlighted level on every level-select frame. The retry in
                // cleanupLevel reads it for runs started from the grid, so it holds the last grid
                // frame drawn.
                selectedstate = (menuN * 6 + menuM);
                spriteBatch.End();
            }

            //actual level updating and script repeat only parts of draw

            if (gamestate > 9 && gamestate < 50)
            {
                // First pass: the theme background, the paddle supports and, while the level is
                // running, the timer or counter.
                GraphicsDevice.Clear(Color.CornflowerBlue);
                spriteBatch.Begin();

                spriteBatch.Draw(backgroundTexture[CURRENT_LEVEL.getTheme()], new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                spriteBatch.Draw(paddleSupports, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                
                if (!CURRENT_LEVEL.isCompleted())
                {
                    if (CURRENT_LEVEL.getMode() < 2)
                    {
                        spriteBatch.Draw(timerPanel, new Vector2(543, 240), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                        // The last value drawn during play is kept. The endurance results screen
                        // reads it, because DISPLAY may move on after the level ends.
                        LASTDISPLAY = DISPLAY;
                        // The countdown rounds up, so 2.3 seconds left shows 00:03.
                        double secondsCountdown = Math.Ceiling(DISPLAY);

                        if (secondsCountdown < 10)
                        {
                            spriteBatch.DrawString(TimerFont, "00:0" + Convert.ToString(secondsCountdown), new Vector2(360, 100), Color.Red);
                        }
                        else
                        {
                            spriteBatch.DrawString(TimerFont, "00:" + Convert.ToString(secondsCountdown), new Vector2(360, 100), Color.Red);
                        }

                        //countdown logic
                        if (DISPLAY <= 3f && DISPLAY > 2f)
                        {
                            // Over the last three seconds a numeral fades. At DISPLAY = 2.5, three
                            // is drawn in colour (0.5, 0.5, 0.5) at scale 0.25, darkening and
                            // shrinking to zero as DISPLAY reaches 2. Two and one repeat this over
                            // the next two seconds.
                            float alphaA = DISPLAY - 2;
                            spriteBatch.Draw(three, new Vector2(400, 300), null, new Color(alphaA, alphaA, alphaA), 0f, new Vector2(200, 200), alphaA / 2, SpriteEffects.None, 1);
                        }
                        if (DISPLAY <= 2 && DISPLAY > 1)
                        {
                            float alphaB = DISPLAY - 1;
                            spriteBatch.Draw(two, new Vector2(400, 300), null, new Color(alphaB, alphaB, alphaB), 0f, new Vector2(200, 200), alphaB / 2, SpriteEffects.None, 1);
                        }
                        if (DISPLAY <= 1 && DISPLAY > 0)
                        {
                            float alphaC = DISPLAY;
                            spriteBatch.Draw(one, new Vector2(400, 300), null, new Color(alphaC, alphaC, alphaC), 0f, new Vector2(200, 200), alphaC / 2, SpriteEffects.None, 1);
                        }
                    }
                    else
                    {
                        // Modes 2 and above show DISPLAY as a plain number on the counter panel
                        // instead of a clock.
                        spriteBatch.Draw(counter, new Vector2(480, 240), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                        spriteBatch.DrawString(TimerFont, Convert.ToString(DISPLAY), new Vector2(390, 150), Color.Red);
                    }
                }
                spriteBatch.End();
            }

            //draw all objects in level

            if (gamestate > 9 && gamestate < 50)
            {
                // Second pass. Deferred mode draws sprites in the order they are queued, so the
                // bumper, explosions and pause panel queued after base.Draw land over anything the
                // components add to this batch.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
                base.Draw(gameTime);

                spriteBatch.Draw(bumper, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);

                // Explosions are drawn only in modes above 1, the modes where BallsAnnhiliate or
                // BallsBurst set them.
                if (CURRENT_LEVEL.getMode() > 1)
                {
                    //draw explosion
                    for (int a = 0; a < 30; a++)
                    {
                        if (explosionT[a] < .5f)
                        {
                            // The star grows from scale 1 to about 1.5. Each drawn frame also
                            // moves its time toward the 0.5 cut-off.
                            spriteBatch.Draw(star, new Vector2(explosionX[a], explosionY[a]), null, Color.White, 0f, new Vector2(50, 50), 1 + explosionT[a], SpriteEffects.None, 1);
                            explosionT[a] = explosionT[a] + .05f;
                            if (CURRENT_LEVEL.getMode() == 3)
                            {
                                // In burst mode the star also falls 7 pixels per drawn frame.
                                explosionY[a] = explosionY[a] + 7f;
                            }
                        }
                    }
                }

                // The pause panel matches pauseState: the main panel, the quit confirmation or the
                // retry confirmation.
                if (paused)
                {
                    if (pauseState == 0)
                    {
                        spriteBatch.Draw(pausemenu, new Vector2(400, 300), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                    }
                    else if (pauseState == 1)
                    {
                        spriteBatch.Draw(pausemenu1, new Vector2(400, 300), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                    }
                    else if (pauseState == 2)
                    {
                        spriteBatch.Draw(pausemenu2, new Vector2(400, 300), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                    }
                }
                spriteBatch.End();
            }
            if (gamestate == 90)
            {
                GraphicsDevice.Clear(Color.Black);

                spriteBatch.Begin();
                // Campaign intro; Select leads to the intro of level 0, state 50.
                spriteBatch.Draw(campaignIntro, new Vector2(400, 300), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                spriteBatch.End();
            }
            if (gamestate > 49 && gamestate < 90)
            {
                GraphicsDevice.Clear(Color.Black);
                spriteBatch.Begin();
                // Intro for level gamestate - 50, so state 58 shows levelIntro[8].
                spriteBatch.Draw(levelIntro[gamestate - 50], new Vector2(400, 300), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                spriteBatch.End();
            }
            if (gamestate == 99)
            {
                //fail screen
                GraphicsDevice.Clear(Color.Black);

                spriteBatch.Begin();
                // Fail screen. Select restarts the failed level from holdgamestate, and Back
                // leaves to a menu.
                spriteBatch.Draw(fail, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                spriteBatch.End();
            }
            if (gamestate == 100)
            {
                GraphicsDevice.Clear(Color.Black);

                spriteBatch.Begin();
                // The results backdrop depends on how the level is scored: by balls kept in modes
                // below 2, by blows otherwise.
                if (!CURRENT_LEVEL.isEndurance())
                {
                    if (CURRENT_LEVEL.getMode() < 2)
                    {
                        spriteBatch.Draw(levelResults, new Vector2(200, 200), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                    }
                    else
                    {
                        spriteBatch.Draw(levelResults2, new Vector2(200, 200), null, Color.White, 0f, new Vector2(200, 200), 1, SpriteEffects.None, 1);
                    }
                }
                if (!CURRENT_LEVEL.isEndurance() && CURRENT_LEVEL.getMode() < 2)
                {
                    // A level in mode 0 or 1 earns one check for finishing and a second when the
                    // active balls reach its mastery count. These record 1 or 2.
                    spriteBatch.DrawString(VictoryFont, Convert.ToString(CURRENT_LEVEL.getActiveBalls()), new Vector2(390, 230), Color.Yellow);
                    spriteBatch.Draw(check, new Vector2(370, 360), null, Color.White);
                    if (CURRENT_LEVEL.getActiveBalls() >= CURRENT_LEVEL.getMasteryBalls())
                    {
                        spriteBatch.Draw(check, new Vector2(400, 360), null, Color.White);
                        // updateGameData is called on every results frame, but the updated flag
                        // lets only the first call change gameData.
                        updateGameData(CURRENT_LEVEL.getLevel(), 2);
                    }
                    else
                    {
                        updateGameData(CURRENT_LEVEL.getLevel(), 1);
                    }
                }
                else if (!CURRENT_LEVEL.isEndurance())
                {
                    // Modes 2 and up score blows instead. Reaching the level's mastery blows
                    // records 2, and fewer records 1.
                    spriteBatch.DrawString(VictoryFont, Convert.ToString(CURRENT_LEVEL.getBlows()), new Vector2(390, 230), Color.Yellow);
                    spriteBatch.Draw(check, new Vector2(360, 350), null, Color.White);
                    if (CURRENT_LEVEL.getBlows() >= CURRENT_LEVEL.getMasteryBlows())
                    {
                        spriteBatch.Draw(check, new Vector2(390, 350), null, Color.White);
                        updateGameData(CURRENT_LEVEL.getLevel(), 2);
                    }
                    else
                    {
                        updateGameData(CURRENT_LEVEL.getLevel(), 1);
                    }

                }
                // Outside endurance, with saves off, a full-screen image covers the results:
                // nosave in the full game, purchasesave in trial.
                if (!CURRENT_LEVEL.isEndurance() && savesDisabled)
                {
                    if (!Guide.IsTrialMode)
                    {
                        spriteBatch.Draw(nosave, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(purchasesave, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    }
                }
                if (CURRENT_LEVEL.isEndurance())
                {
                    spriteBatch.Draw(eresults, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                    // Endurance results use the last value shown during play, rounded up: 12.2
                    // seconds left shows 00:13 and records 13.
                    double actualSecondsLeft = Math.Ceiling(LASTDISPLAY);
                    if (actualSecondsLeft < 10)
                    {
                        spriteBatch.DrawString(Font2, "00:0" + Convert.ToString(actualSecondsLeft), new Vector2(340, 300), Color.White);
                    }
                    else
                    {
                        spriteBatch.DrawString(Font2, "00:" + Convert.ToString(actualSecondsLeft), new Vector2(340, 300), Color.White);
                    }
                    // The seconds left become the completion value, so updateGameData keeps the
                    // run with the most seconds left.
                    updateGameData(CURRENT_LEVEL.getLevel(), (int)actualSecondsLeft);
                }
                spriteBatch.End();
            }
            if (gamestate == 101)
            {
                GraphicsDevice.Clear(Color.Black);
                spriteBatch.Begin();
                spriteBatch.Draw(enduranceIntro, new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height), Color.White);
                spriteBatch.End();

            }
        }

        /// <summary>
        /// Raises one level's stored value and never lowers it. Indices 0 to 23 are the levels and
        /// 24 and 25 the two endurance runs. Level 4 finished with mastery (2) after a stored 1
        /// becomes 2, and a later 1 leaves it at 2. Once updated is set the whole call does
        /// nothing, and the save request is made even when no value changed.
        /// </summary>
        protected void updateGameData(int level, int completion)
        {
            if (!updated)
            {
                updated = true;
                if (level == 0 && completion > gameData.L0)
                {
                    gameData.L0 = completion;
                }
                if (level == 1 && completion > gameData.L1)
                {
                    gameData.L1 = completion;
                }
                if (level == 2 && completion > gameData.L2)
                {
                    gameData.L2 = completion;
                }
                if (level == 3 && completion > gameData.L3)
                {
                    gameData.L3 = completion;
                }
                if (level == 4 && completion > gameData.L4)
                {
                    gameData.L4 = completion;
                }
                if (level == 5 && completion > gameData.L5)
                {
                    gameData.L5 = completion;
                }
                if (level == 6 && completion > gameData.L6)
                {
                    gameData.L6 = completion;
                }
                if (level == 7 && completion > gameData.L7)
                {
                    gameData.L7 = completion;
                }
                if (level == 8 && completion > gameData.L8)
                {
                    gameData.L8 = completion;
                }
                if (level == 9 && completion > gameData.L9)
                {
                    gameData.L9 = completion;
                }
                if (level == 10 && completion > gameData.L10)
                {
                    gameData.L10 = completion;
                }
                if (level == 11 && completion > gameData.L11)
                {
                    gameData.L11 = completion;
                }
                if (level == 12 && completion > gameData.L12)
                {
                    gameData.L12 = completion;
                }
                if (level == 13 && completion > gameData.L13)
                {
                    gameData.L13 = completion;
                }
                if (level == 14 && completion > gameData.L14)
                {
                    gameData.L14 = completion;
                }
                if (level == 15 && completion > gameData.L15)
                {
                    gameData.L15 = completion;
                }
                if (level == 16 && completion > gameData.L16)
                {
                    gameData.L16 = completion;
                }
                if (level == 17 && completion > gameData.L17)
                {
                    gameData.L17 = completion;
                }
                if (level == 18 && completion > gameData.L18)
                {
                    gameData.L18 = completion;
                }
                if (level == 19 && completion > gameData.L19)
                {
                    gameData.L19 = completion;
                }
                if (level == 20 && completion > gameData.L20)
                {
                    gameData.L20 = completion;
                }
                if (level == 21 && completion > gameData.L21)
                {
                    gameData.L21 = completion;
                }
                if (level == 22 && completion > gameData.L22)
                {
                    gameData.L22 = completion;
                }
                if (level == 23 && completion > gameData.L23)
                {
                    gameData.L23 = completion;
                }
                if (level == 24 && completion > gameData.E1)
                {
                    gameData.E1 = completion;
                }
                if (level == 25 && completion > gameData.E2)
                {
                    gameData.E2 = completion;
                }
                // With saves disabled, the raised value stays only in memory until a later save
                // writes gameData.
                if (!savesDisabled)
                {
                    GameSaveRequested = true;
                }
            }


        }

        //all the toggle-able options go below this point, on a case-by-case basis
        //gamestate determines option accept profile

        protected void AcceptPauseInput()
        {
            // Pause panels. Every path that resumes play or leaves the level turns paused back
            // off, and leaving also calls cleanupLevel, which picks the next gamestate.
            if (Xbox == true)
            {
                #region menu0 nav

                // Main panel: Start or A resumes play, B opens the quit confirmation and X the
                // retry confirmation.
                if (pauseState == 0)
                {
                    //start and A return to the game
                    if ((PAD.Buttons.Start == ButtonState.Pressed) && (LASTPAD.Buttons.Start == ButtonState.Released)) paused = !paused;
                    if ((PAD.Buttons.A == ButtonState.Pressed) && (LASTPAD.Buttons.A == ButtonState.Released)) paused = !paused;

                    //quit options for controller
                    if ((PAD.Buttons.B == ButtonState.Pressed) && (LASTPAD.Buttons.B == ButtonState.Released))
                    {
                        pauseState = 1;
                    }
                    if ((PAD.Buttons.X == ButtonState.Pressed) && (LASTPAD.Buttons.X == ButtonState.Released))
                    {
                        pauseState = 2;
                    }
                }
                #endregion

                #region menu1 nav

                else if (pauseState == 1)
                {

                    if ((PAD.Buttons.A == ButtonState.Pressed) && (LASTPAD.Buttons.A == ButtonState.Released))
                    {

                        // Quitting a level that is not endurance swaps the level tracks for the
                        // menu track.
                        if (!CURRENT_LEVEL.isEndurance())
                        {
                            if (soundOn)
                            {
                                trolls.Stop();
                                god.Stop();
                                blackwings.Play();
                            }
                        }
                        pauseState = 0;

                        // holdgamestate decides where cleanupLevel(false) lands in campaign: main
                        // menu 1, or exit screen 5 in trial. Outside campaign, cleanupLevel sends
                        // the player to level select 9, or to 5 in trial, and endurance levels go
                        // to 7 whatever is set here.
                        if (campaign)
                        {
                            if (Guide.IsTrialMode)
                            {
                                holdgamestate = 5;
                            }
                            else
                            {
                                holdgamestate = 1;
                            }       
                        }
                        else
                        {
                            if (Guide.IsTrialMode)
                            {
                                gamestate = 5;
                                holdgamestate = 5;
                            }
                            else
                            {
                                holdgamestate = 9;
                            }
                        }
                        
                        paused = !paused;
                        cleanupLevel(false);
                        pauseState = 0;

                        // The level is reset after cleanup, so the next fetch of this level starts
                        // again.
                        CURRENT_LEVEL.resetScript();
                    }
                    // B on the quit panel goes back to the main pause panel without leaving.
                    if ((PAD.Buttons.B == ButtonState.Pressed) && (LASTPAD.Buttons.B == ButtonState.Released))
                    {
                        pauseState = 0;
                    }
                }
                #endregion

                #region menu2 nav

                else if (pauseState == 2)
                {

                    if ((PAD.Buttons.A == ButtonState.Pressed) && (LASTPAD.Buttons.A == ButtonState.Released))
                    {
                        // Retry. In campaign, cleanupLevel(true) sets gamestate to holdgamestate -
                        // 1, which equals this gamestate, so 12 + 1 - 1 = 12 restarts the level
                        // without its intro. From level select, selectedstate + 10 is used
                        // instead.
                        holdgamestate = gamestate + 1;
                        pauseState = 0;
                        paused = !paused;
                        cleanupLevel(true);
                    }
                    if (PAD.Buttons.B == ButtonState.Pressed && LASTPAD.Buttons.B == ButtonState.Released)
                    {
                        pauseState = 0;
                    }

                }
                #endregion
            }
            //just like controller
            else
            {
                #region pausestate 0 keyboard nav

                // Space or Enter resumes play, Escape opens the quit panel and X the retry panel.
                // Escape on either confirmation returns to the main panel.
                if (pauseState == 0)
                {
                    if ((KEYS.IsKeyDown(Keys.Space)) && (LASTKEYS.IsKeyUp(Keys.Space))) paused = !paused;
                    if ((KEYS.IsKeyDown(Keys.Enter)) && (LASTKEYS.IsKeyUp(Keys.Enter))) paused = !paused;

                    //sets state info for pause
                    if ((KEYS.IsKeyDown(Keys.Escape)) && (LASTKEYS.IsKeyUp(Keys.Escape))) pauseState = 1;
                    if ((KEYS.IsKeyDown(Keys.X)) && (LASTKEYS.IsKeyUp(Keys.X))) pauseState = 2;
                }

                #endregion

                #region pausestate 1 keyboard nav

                else if (pauseState == 1)
                {
                    if ((KEYS.IsKeyDown(Keys.Escape)) && (LASTKEYS.IsKeyUp(Keys.Escape))) pauseState = 0;
                    if ((KEYS.IsKeyDown(Keys.Enter)) && (LASTKEYS.IsKeyUp(Keys.Enter)))
                    {
                        if (soundOn)
                        {
                            trolls.Stop();
                            god.Stop();
                            blackwings.Play();
                        }
                        pauseState = 0;
                        // Keyboard quit always sets holdgamestate to 1. cleanupLevel reads it only
                        // in campaign, so other runs go to level select, the trial exit screen or
                        // the endurance menu.
                        holdgamestate = 1;
                        paused = !paused;
                        CURRENT_LEVEL.resetScript();
                        cleanupLevel(false);
                    }
                }
                #endregion

                #region pausestate 2 keyboard nav

                else if (pauseState == 2)
                {
                    if ((KEYS.IsKeyDown(Keys.Escape)) && (LASTKEYS.IsKeyUp(Keys.Escape))) pauseState = 0;
                    if ((KEYS.IsKeyDown(Keys.Enter)) && (LASTKEYS.IsKeyUp(Keys.Enter)))
                    {
                        holdgamestate = gamestate + 1;
                        pauseState = 0;
                        paused = !paused;
                        cleanupLevel(true);
                    }
                }
                #endregion
            }
        }

        protected void AcceptInput()
        {
            // Stick deflection becomes paddle speed. Left stick X drives LEFT and right stick X
            // drives RIGHT, and each direction receives a positive amount, so -0.5 calls
            // moveLeft(0.5).
            if (Xbox == true)
            {
                if (PAD.ThumbSticks.Left.X < 0.0f)
                {
                    LEFT.moveLeft(-PAD.ThumbSticks.Left.X);
                }
                if (PAD.ThumbSticks.Left.X > 0.0f)
                {
                    LEFT.moveRight(PAD.ThumbSticks.Left.X);
                }

                if (PAD.ThumbSticks.Right.X < 0.0f)
                {
                    RIGHT.moveLeft(-PAD.ThumbSticks.Right.X);
                }

                if (PAD.ThumbSticks.Right.X > 0.0f)
                {
                    RIGHT.moveRight(PAD.ThumbSticks.Right.X);
                }

                // Start toggles pause and always opens the main pause panel.
                if ((PAD.Buttons.Start == ButtonState.Pressed) && (LASTPAD.Buttons.Start == ButtonState.Released))
                {
                    paused = !paused;
                    pauseState = 0;
                }   
            }
            else
            {
                // Keyboard movement always uses full speed 1: A and D move the left paddle, the
                // arrow keys the right.
                if (KEYS.IsKeyDown(Keys.A))
                {
                    LEFT.moveLeft(1);
                }
                if (KEYS.IsKeyDown(Keys.D))
                {
                    LEFT.moveRight(1);
                }
                if (KEYS.IsKeyDown(Keys.Left))
                {
                    RIGHT.moveLeft(1);
                }
                if (KEYS.IsKeyDown(Keys.Right))
                {
                    RIGHT.moveRight(1);
                }
                // Space pauses ordinary levels. During endurance it only plays a sound, so the
                // keyboard has no pause key in endurance runs.
                if ((KEYS.IsKeyDown(Keys.Space)) && (LASTKEYS.IsKeyUp(Keys.Space)))
                {
                    if (!CURRENT_LEVEL.isEndurance())
                    {
                        paused = !paused;
                    }
                    else
                    {
                        if (soundOn)
                        {
                            blow.Play();
                        }
                    }
                }
            }
        }

        protected void AcceptTransitionInput()
        {
            // Intro, fail, results and endurance-intro screens accept only back and select: Back,
            // B or Escape calls Back, and Start, A or Enter calls Select.
            if (Xbox == true)
            {
                if ((PAD.Buttons.Back == ButtonState.Pressed) && (LASTPAD.Buttons.Back == ButtonState.Released)) Back();
                if ((PAD.Buttons.B == ButtonState.Pressed) && (LASTPAD.Buttons.B == ButtonState.Released)) Back();

                if ((PAD.Buttons.Start == ButtonState.Pressed) && (LASTPAD.Buttons.Start == ButtonState.Released)) Select();
                if ((PAD.Buttons.A == ButtonState.Pressed) && (LASTPAD.Buttons.A == ButtonState.Released)) Select();
            }
            else
            {
                if ((KEYS.IsKeyDown(Keys.Escape)) && (LASTKEYS.IsKeyUp(Keys.Escape))) Back();

                if ((KEYS.IsKeyDown(Keys.Enter)) && (LASTKEYS.IsKeyUp(Keys.Enter))) Select();
            }
        }

        protected void AcceptMenuInput()
        {
            // Title screen. The pads are polled here before any input source is chosen.
            if (gamestate == 0)
            {
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    GamePadState gamePad = GamePad.GetState(i);
                    // Start counts while held, not only on a fresh press, and the first pad in the
                    // order One to Four wins. PAD is refreshed from that pad before Select, so the
                    // next menu's edge tests start from its current state.
                    if (gamePad.Buttons.Start == ButtonState.Pressed)
                    {
                        controllingPlayer = i;

                        SignedInGamer gamer = Gamer.SignedInGamers[controllingPlayer];

                        // A sign-in prompt opens when the pad has no signed-in gamer. Select still
                        // moves on, and then skips the storage prompt for lack of a gamer.
                        if (gamer == null && !Guide.IsVisible)
                        {
                            Guide.ShowSignIn(1, false);
                        }

                        LASTPAD = PAD;
                        PAD = GamePad.GetState(controllingPlayer);
                        Select();
                        Xbox = true;
                        break;
                    }
                }

                //for keyboard, like usual
                if (KEYS.IsKeyDown(Keys.Escape))
                {
                    // The keyboard also uses held keys here. Escape reaches Back, where no state
                    // matches, so it only resets menuselection; Enter selects and switches input
                    // to the keyboard.
                    Back();
                }
                else if (KEYS.IsKeyDown(Keys.Enter))
                {
                    Select();
                    Xbox = false;
                }

            }

            else if ((gamestate < 9 && gamestate > 0) || gamestate < 0)

            {
                // Menus -1 to 8. Back or B goes back, and Start or A selects.
                if (Xbox == true)
                {                                                               //options that are always present on menu
                    if ((PAD.Buttons.Back == ButtonState.Pressed) && (LASTPAD.Buttons.Back == ButtonState.Released)) Back();
                    if ((PAD.Buttons.B == ButtonState.Pressed) && (LASTPAD.Buttons.B == ButtonState.Released)) Back();

                    if ((PAD.Buttons.Start == ButtonState.Pressed) && (LASTPAD.Buttons.Start == ButtonState.Released)) Select();
                    if ((PAD.Buttons.A == ButtonState.Pressed) && (LASTPAD.Buttons.A == ButtonState.Released)) Select();
                    // Y reopens the storage selector when saves are disabled outside trial, or
                    // asks for sign-in when the controlling pad has no gamer.
                    if ((PAD.Buttons.Y == ButtonState.Pressed) && (LASTPAD.Buttons.Y == ButtonState.Released) && savesDisabled && !Guide.IsTrialMode)
                    {
                        if (Gamer.SignedInGamers[controllingPlayer] != null)
                        {
                            result = Guide.BeginShowStorageDeviceSelector(controllingPlayer, null, null);
                            waitingOnDevice = true;
                        }
                        else
                        {
                            Guide.ShowSignIn(1, false);
                        }
                    }
                    // In trial, X opens the marketplace when the gamer may buy content and sets
                    // the main menu. Without a gamer or without that permission it goes to screen
                    // -1, where Back asks for sign-in and Select returns to the main menu.
                    if (Guide.IsTrialMode)
                    {
                        if ((PAD.Buttons.X == ButtonState.Pressed) && (LASTPAD.Buttons.X == ButtonState.Released))
                        {
                            if (!Guide.IsVisible)
                            {
                                if (Gamer.SignedInGamers[controllingPlayer] != null)
                                {
                                    if (Gamer.SignedInGamers[controllingPlayer].Privileges.AllowPurchaseContent)
                                    {
                                        Guide.ShowMarketplace(controllingPlayer);
                                        gamestate = 1;
                                    }
                                    else
                                    {
                                        gamestate = -1;
                                    }
                                }
                                else
                                {
                                    gamestate = -1;
                                }
                            }
                        }
                    }
                    //dpad allows for menu navigation
                    if ((PAD.ThumbSticks.Left.Y < 0.0f) && (LASTPAD.ThumbSticks.Left.Y == 0.0f) && gamestate >= 0 && menuselection < selectionsOnMenu[gamestate]) menuselection++;
                    // A stick step counts only when the previous reading was exactly 0, so the
                    // stick must return to centre between steps. Moving down is capped by
                    // selectionsOnMenu[gamestate], and moving up is floored at 1 by the clamp at
                    // the end of this branch.
                    if ((PAD.ThumbSticks.Left.Y > 0.0f) && (LASTPAD.ThumbSticks.Left.Y == 0.0f)) menuselection--;
                    if ((PAD.DPad.Down == ButtonState.Pressed) && (LASTPAD.DPad.Down == ButtonState.Released) && gamestate >= 0 && menuselection < selectionsOnMenu[gamestate]) menuselection++;
                    if ((PAD.DPad.Up == ButtonState.Pressed) && (LASTPAD.DPad.Up == ButtonState.Released)) menuselection--;

                }
                else if ((gamestate < 9 && gamestate > 0) || gamestate < 0)
                {
                    if ((KEYS.IsKeyDown(Keys.Escape)) && (LASTKEYS.IsKeyUp(Keys.Escape))) Back();
                    if ((KEYS.IsKeyDown(Keys.Enter)) && (LASTKEYS.IsKeyUp(Keys.Enter))) Select();

                    if ((KEYS.IsKeyDown(Keys.Up)) && (LASTKEYS.IsKeyUp(Keys.Up))) menuselection--;
                    // Down is capped by the item count for this screen, and Up relies on the same
                    // floor of 1.
                    if ((KEYS.IsKeyDown(Keys.Down)) && (LASTKEYS.IsKeyUp(Keys.Down)) && menuselection < selectionsOnMenu[gamestate]) menuselection++;
                }

                if (menuselection < 1) menuselection = 1;
            }

            else if (gamestate == 9)
            {
                // Grid navigation keeps menuN in 0 to 3 and menuM in 0 to 5. Each step resets
                // iconTheta, so a running zoom starts over from the new cell.
                if (Xbox == true)
                {                                                               
                    if ((PAD.Buttons.Back == ButtonState.Pressed) && (LASTPAD.Buttons.Back == ButtonState.Released)) Back();
                    if ((PAD.Buttons.B == ButtonState.Pressed) && (LASTPAD.Buttons.B == ButtonState.Released)) Back();

                    if ((PAD.Buttons.Start == ButtonState.Pressed) && (LASTPAD.Buttons.Start == ButtonState.Released)) Select();
                    if ((PAD.Buttons.A == ButtonState.Pressed) && (LASTPAD.Buttons.A == ButtonState.Released)) Select();

                    //navigation ingrid stuff

                    if ((PAD.ThumbSticks.Left.Y < 0.0f) && (LASTPAD.ThumbSticks.Left.Y == 0.0f) && menuN < 3)
                    {
                        menuN++;
                        iconTheta = 0f;
                    }
                    if ((PAD.ThumbSticks.Left.Y > 0.0f) && (LASTPAD.ThumbSticks.Left.Y == 0.0f) && menuN > 0)
                    {
                        menuN--;
                        iconTheta = 0f;
                    }
                    if ((PAD.ThumbSticks.Left.X < 0.0f) && (LASTPAD.ThumbSticks.Left.X == 0.0f) && menuM > 0)
                    {
                        menuM--;
                        iconTheta = 0f;
                    }
                    if ((PAD.ThumbSticks.Left.X > 0.0f) && (LASTPAD.ThumbSticks.Left.X == 0.0f) && menuM < 5)
                    {
                        menuM++;
                        iconTheta = 0f;
                    }

                    if ((PAD.DPad.Down == ButtonState.Pressed) && (LASTPAD.DPad.Down == ButtonState.Released) && menuN < 3)
                    {
                        menuN++;
                        iconTheta = 0f;
                    }
                    if ((PAD.DPad.Up == ButtonState.Pressed) && (LASTPAD.DPad.Up == ButtonState.Released) && menuN > 0)
                    {
                        menuN--;
                        iconTheta = 0f;
                    }
                    if ((PAD.DPad.Left == ButtonState.Pressed) && (LASTPAD.DPad.Left == ButtonState.Released) && menuM > 0)
                    {
                        menuM--;
                        iconTheta = 0f;
                    }
                    if ((PAD.DPad.Right == ButtonState.Pressed) && (LASTPAD.DPad.Right == ButtonState.Released) && menuM < 5)
                    {
                        menuM++;
                        iconTheta = 0f;
                    }
                }
                else
                {

                    if ((KEYS.IsKeyDown(Keys.Escape)) && (LASTKEYS.IsKeyUp(Keys.Escape))) Back();
                    if ((KEYS.IsKeyDown(Keys.Enter)) && (LASTKEYS.IsKeyUp(Keys.Enter))) Select();
                    if ((KEYS.IsKeyDown(Keys.Up)) && (LASTKEYS.IsKeyUp(Keys.Up)) && menuN > 0)
                    {
                        menuN--;
                        iconTheta = 0f;
                    }
                    if ((KEYS.IsKeyDown(Keys.Down)) && (LASTKEYS.IsKeyUp(Keys.Down)) && menuN < 3)
                    {
                        menuN++;
                        iconTheta = 0f;
                    }
                    if ((KEYS.IsKeyDown(Keys.Left)) && (LASTKEYS.IsKeyUp(Keys.Left)) && menuM > 0)
                    {
                        menuM--;
                        iconTheta = 0f;
                    }
                    if ((KEYS.IsKeyDown(Keys.Right)) && (LASTKEYS.IsKeyUp(Keys.Right)) && menuM < 5)
                    {
                        menuM++;
                        iconTheta = 0f;
                    }
                }
            }
        }

        //all non-option toggles should be done under here, as well
        //any code that updates data or passes info into new game state is run here

        //Back sends the game from whatever usually goes to pause (gamestate > 99) or any non menu option feature
        //to the last gamestate. Credits and controls menu included.
        //it is a state of requests for the guide.

        protected void Back()
        {
            //sign-in prompt
            if (gamestate == -1)
            {
                // Back moves one screen up. The ifs are ordered so that a state written by one
                // block is tested only by blocks above it, so one press moves one step: 7 becomes
                // 8 after the test for 8 has passed. At -1 it only asks for sign-in.
                Guide.ShowSignIn(1, false);
            }

            //most menus return to main menu
            if (gamestate == 2)
            {
                gamestate = 1;
            }
            if (gamestate == 3)
            {
                gamestate = 1;
            }
            
            //controls menu back to options menu
            if (gamestate == 4)
            {
                // The screen from the third options item returns to options. The else-ifs below
                // cover the two exit screens.
                gamestate = 3;
            }

                //exit screens back to main menu
            else if (gamestate == 5)
            {
                gamestate = 1;
            }
            else if (gamestate == 6)
            {
                gamestate = 1;
            }
            
            //play type menu back to main
            if (gamestate == 8)
            {
                gamestate = 1;
            }

            //endurance menu back to play type menu
            if (gamestate == 7)
            {
                // Leaving the endurance menu stops the level tracks and brings back the menu
                // track.
                gamestate = 8;
                if (soundOn)
                {
                    trolls.Stop();
                    god.Stop();
                    blackwings.Play();
                }

            }

            //to play type from level selecter
            if (gamestate == 9)
            {
                // On level select, Back first cancels a zoom in progress. Only a second Back
                // leaves for the play-type menu.
                if (levelChoosing)
                {
                    levelChoosing = false;
                    iconTheta = 0;
                }
                else
                {
                    gamestate = 8;
                }

            }

            //result screens or failscreens
            if (gamestate == 99)
            {
                // From the fail screen, cleanupLevel(false) runs first and its gamestate is then
                // replaced here: 7 for endurance, the main menu for campaign, level select
                // otherwise. The script is reset in both non-endurance cases.
                cleanupLevel(false);

                if (CURRENT_LEVEL.isEndurance())
                {
                    gamestate = 7;
                }
                else
                {
                    //for campaign and level select
                    if (campaign)
                    {
                        gamestate = 1;
                        if (soundOn)
                        {
                            trolls.Stop();
                            god.Stop();
                            blackwings.Play();
                        }
                        CURRENT_LEVEL.resetScript();
                    }
                    else
                    {
                        //if you arent in campaign, back goes to level select
                        gamestate = 9;
                        // Returning to level select stops trolls and resumes the menu track.
                        if (soundOn)
                        {
                            trolls.Stop();
                            blackwings.Play();
                        }
                        CURRENT_LEVEL.resetScript();
                    }
                }


            }
            if (gamestate == 100)
            {
                // On the results screen Back retries. cleanupLevel(true) sends campaign to
                // holdgamestate - 1, which showResults made the intro of the same level (state 12
                // gives hold 53 and retry 52), and sends level-select runs to selectedstate + 10.
                // Endurance returns to 7 with the menu track.
                cleanupLevel(true);
                if (CURRENT_LEVEL.isEndurance())
                {
                    gamestate = 7;
                    if (soundOn)
                    {
                        trolls.Stop();
                        blackwings.Play();
                    }
                }

            }


            //always resets menu field
            menuselection = 1;

        }

        //Select sends the game from whatever it was doing to the next intended step.
        //it is state of sending requests to the guide as well
        protected void Select()
        {

            // Select advances the current screen. The states form one else-if chain, so exactly
            // one branch runs per call.
            if (gamestate == -1)
            {
                gamestate = 1;
            }
            
            //sets the state up for main menu selection from intro
            else if (gamestate == 0)
            {
                // Outside trial with a signed-in gamer, a storage selector opens and a load is
                // requested. Update loads once the selector completes and the device is usable.
                if(!Guide.IsTrialMode)
                {
                    SignedInGamer gamer = Gamer.SignedInGamers[controllingPlayer];

                    if (gamer != null)
                    {
                        result = Guide.BeginShowStorageDeviceSelector(controllingPlayer, null, null);
                        waitingOnDevice = true;
                        GameLoadRequested = true;
                    }
                }
                gamestate = 1;
                menuselection = 1;
                // The menu track starts here without checking soundOn, which defaults to true.
                blackwings.Play();
            }

                //main menu
            else if (gamestate == 1)
            {
                // Main menu items: 1 play-type menu, 2 controls, 3 options, 4 exit screen (5 in
                // trial, 6 otherwise).
                if (menuselection == 1)
                {
                    gamestate = 8;
                    menuselection = 1;
                }
                if (menuselection == 2)
                {
                    gamestate = 2;
                    menuselection = 1;
                }
                if (menuselection == 3)
                {
                    gamestate = 3;
                    menuselection = 1;
                }
                if (menuselection == 4)
                {
                    if (Guide.IsTrialMode)
                    {
                        gamestate = 5;
                    }
                    else
                    {
                        gamestate = 6;
                    }
                }
            }

                //controls menu
            else if (gamestate == 2)
            {
                gamestate = 1;
                menuselection = 1;
            }

                //options menu, with access to creds and controls
            else if (gamestate == 3)
            {
                if (menuselection == 1)
                {
                    // Item 1 toggles sound and starts or stops the menu track at once. Item 2
                    // toggles rumble, which only decides whether paddle hits set vibration.
                    soundOn = !soundOn;
                    if (soundOn)
                    {
                        blackwings.Play();
                    }
                    else
                    {
                        blackwings.Stop();
                    }
                }
                if (menuselection == 2)
                {
                    rumbleOn = !rumbleOn;
                }
                if (menuselection == 3)
                {
                    gamestate = 4;
                    menuselection = 1;
                }
                if (menuselection == 4)
                {
                    gamestate = 1;
                    menuselection = 1;
                }
            }
            else if (gamestate == 4)
            {
                gamestate = 3;
                menuselection = 1;
            }

                //first menu that can lead to an Exit, critical for WP7 AND Xbox
            else if (gamestate == 5)
            {
                // Both exit screens close the game on Select.
                this.Exit();
            }
            else if (gamestate == 6)
            {
                this.Exit();
            }

                //icons for gameplay in each mode
            else if (gamestate == 7)
            {
                if (menuselection == 1)
                {
                    //set up endurance mode 1
                    eLevel = 1;
                    // Both endurance items first show the endurance intro, 101. Select there turns
                    // eLevel into the gameplay state.
                    gamestate = 101;
                }
                if (menuselection == 2)
                {
                    //same, but eLevel = 2
                    eLevel = 2;
                    gamestate = 101;
                }
            }

                //play type menu, any selection from 1 - 3 triggers a play type change
            else if (gamestate == 8)
            {
                if (menuselection == 1)
                {
                    // Campaign begins at the campaign intro, 90, then level 0's intro, 50, then
                    // gameplay state 10.
                    campaign = true;
                    gamestate = 90;
                    menuselection = 1;

                    if (soundOn)
                    {
                        blackwings.Stop();
                        trolls.Play();
                    }

                }
                if (menuselection == 2)
                {
                    // Level select starts at the grid with no zoom running until the first Select.
                    campaign = false;
                    gamestate = 9;
                    menuselection = 1;
                }
                // In trial, endurance only plays a sound and the screen stays the same.
                if (menuselection == 3)
                {
                    //how a level starts
                    if (Guide.IsTrialMode)
                    {
                        if (soundOn)
                        {
                            blow.Play();
                        }
                    }
                    else
                    {
                        gamestate = 7;
                        menuselection = 1;
                        if (soundOn)
                        {
                            blackwings.Stop();
                            god.Play();
                        }
                    }
                }
            }

                //level select menu with invisible icons
            else if (gamestate == 9)
            {
                // This local selectedstate hides the field of the same name. Here it is the
                // gameplay state 10 + 6 * menuN + menuM. The first Select starts the zoom, and the
                // second jumps to selectedstate + 40, the intro 50 + index: row 1, column 2 gives
                // 18 and intro 58. iconTheta is reset but not tested.
                int selectedstate = (10 + 6 * menuN + menuM);

                if (!levelChoosing)
                {
                    levelChoosing = true;
                }
                else
                {
                    if (Guide.IsTrialMode)
                    {
                        // In trial, levels above index 5 only play a sound, matching the
                        // unavailable icons on the grid.
                        if (selectedstate - 10 > 5)
                        {
                            if (soundOn)
                            {
                                blow.Play();
                            }
                        }
                        else
                        {
                            //goes to the proper level intro afer gathering momentum
                            //tiggers when momentum is higher than 6.28
                            gamestate = selectedstate + 40;
                            menuselection = 1;
                            iconTheta = 0;
                            if (soundOn)
                            {
                                blackwings.Stop();
                                trolls.Play();
                            }
                        }
                    }
                    else
                    {
                        //goes to the proper level intro afer gathering momentum
                        //tiggers when momentum is higher than 6.28
                        gamestate = selectedstate + 40;
                        menuselection = 1;
                        iconTheta = 0;
                        if (soundOn)
                        {
                            blackwings.Stop();
                            trolls.Play();
                        }
                    }
                }
            }

                //from any level intro
                //gamestates < 90 are always level intros, and get reset to proper intro time
            else if (gamestate > 49 && gamestate < 90)
            {
                // Intro 50 + i becomes gameplay 10 + i. In trial, a gameplay state above 15,
                // meaning level index above 5, is sent to exit screen 5 instead.
                gamestate = gamestate - 40;

                if (Guide.IsTrialMode)
                {
                    if (gamestate > 15)
                    {
                        gamestate = 5;
                    }
                }
                menuselection = 1;
            }

                //from campaign intro
            else if (gamestate > 89 && gamestate < 99)
            {
                if (gamestate == 90)
                {
                    // The campaign intro leads to the intro of level 0.
                    gamestate = 50;
                    menuselection = 1;
                }
            }

                //when you need to change levels, exit to a menu, or retry, use this
            else if (gamestate == 99)
            {
                // cleanupLevel(true) writes its own target, and holdgamestate then replaces it.
                // After a failure holdgamestate is the failed gameplay state, so the same level
                // restarts. If the target is a menu (8 or 9), the level tracks stop and the menu
                // track resumes.
                cleanupLevel(true);
                CURRENT_LEVEL.resetScript();
                gamestate = holdgamestate;

                if (gamestate == 9 || gamestate == 8)
                {
                    if (soundOn)
                    {
                        trolls.Stop();
                        god.Stop();
                        blackwings.Play();
                    }
                }
            }

                //accomplished, dude!
            else if (gamestate == 100)
            {
                // A save is requested only outside trial, with the Guide hidden, no save already
                // pending and saves enabled. updateGameData may have requested one already.
                if (!Guide.IsTrialMode && !Guide.IsVisible && !GameSaveRequested && !savesDisabled)
                {
                    GameSaveRequested = true;
                }
                
                cleanupLevel(false);
                CURRENT_LEVEL.resetScript();
                menuselection = 1;
                // holdgamestate was set by showResults: the next intro in campaign or 9 for level
                // select.
                gamestate = holdgamestate;
                // A value above 73 ends the campaign. Finishing level 23 (state 33) gives
                // holdgamestate 33 + 41 = 74, so Select returns to the main menu instead of an
                // intro for level 24.
                if (gamestate > 73)
                {
                    gamestate = 1;
                }
                // Endurance results always return to the endurance menu, whatever holdgamestate
                // holds.
                if (CURRENT_LEVEL.isEndurance())
                {
                    gamestate = 7;
                }
                if (gamestate == 9)
                {
                    if (soundOn)
                    {
                        trolls.Stop();
                        blackwings.Play();
                    }
                }
            }

            //endurance needs a start button
            else if (gamestate == 101)
            {
                // The save request comes before the run starts, under the same conditions as on
                // the results screen.
                if (!Guide.IsTrialMode && !Guide.IsVisible && !GameSaveRequested && !savesDisabled)
                {
                    GameSaveRequested = true;
                }
                
                // Endurance runs use gameplay states 34 and 35, which are level indices 24 and 25;
                // updateGameData stores those in E1 and E2.
                if (eLevel == 1)
                {
                    gamestate = 34;
                }
                else
                {
                    gamestate = 35;
                }
                
            }
        }

        /// <summary>
        /// Ends a completed level: stops every ball, then sets where results lead. In campaign that
        /// is the next level's intro, gamestate + 41, so state 12 (level 2) gives 53, the intro of
        /// level 3. Otherwise it is level select, 9.
        /// </summary>
        protected void showResults()
        {
            for (int k = 0; k < 30; k++)
            {
                BALL[k].remove();
                BALL[k].stop();
            }

            if (campaign)
            {
                holdgamestate = gamestate + 1 + 40;
            }
            else
            {
                holdgamestate = 9;
            }
            gamestate = 100;
        }


        //always called to restore data to level select screen state
        protected void cleanupLevel(bool retry)
        {
            // Stops every ball and resets the script, then picks the next gamestate. A retry
            // restarts the level, from holdgamestate - 1 in campaign or selectedstate + 10 from
            // level select. Otherwise it goes to holdgamestate in campaign, or to level select
            // (exit screen 5 in trial). Endurance levels always go to 7. Callers set holdgamestate
            // first, and some replace gamestate afterwards.
            for (int k = 0; k < 30; k++)
            {
                BALL[k].remove();
                BALL[k].stop();
            }
            CURRENT_LEVEL.resetScript();
            
            if (!CURRENT_LEVEL.isEndurance())
            {
                if (retry)
                {
                    if (campaign)
                    {
                        gamestate = holdgamestate - 1;
                    }
                    else
                    {
                        gamestate = selectedstate + 10;
                    }
                }
                else
                {
                    if (campaign)
                    {
                        gamestate = holdgamestate;
                    }
                    else
                    {
                        if (Guide.IsTrialMode)
                        {
                            gamestate = 5;
                        }
                        else
                        {
                            gamestate = 9;
                        }
                    }
                }
            }
            //endurance mode if statements
            else
            {
                gamestate = 7;
            }

        }

        //recyling a ball, need a method when there's only one ball

        protected void dropBall()
        {
            // Puts the ball in slot dropper at (200, 100) and resets it. dropper then advances
            // through slots 0 to 9 only, wrapping from 9 to 0.
            BALL[dropper].setPOS(new Vector2(200f, 100f));
            BALL[dropper].reset();
            dropper++;
            if (dropper > 9) dropper = 0;
        }

        //paddle logic!
        protected void PaddleCatch()
        {

            Vector2 LOCALBALLPOS = new Vector2(0f, 0f);
            double dist = 0;

            double theta = 0;

            for (int i = 0; i < 30; i++)
            {
                // Positions are taken relative to (400, 50), the point the paddle arc is measured
                // from. A local X beyond ±340 counts as hitting a side wall.
                LOCALBALLPOS.X = BALL[i].POS().X - 400;
                LOCALBALLPOS.Y = BALL[i].POS().Y - 50;
                if (LOCALBALLPOS.X > 340f) BALL[i].hitWall();
                if (LOCALBALLPOS.X < -340f) BALL[i].hitWall();
                // A ball is on the arc when its distance from that point is between 470 and 530
                // and it is below the point (local Y > 0). Local (300, 400) has distance 500, so
                // it is in the band.
                dist = Math.Pow(Math.Pow(LOCALBALLPOS.X, 2) + Math.Pow(LOCALBALLPOS.Y, 2), 0.5);
                if (dist > 470 && dist < 530 && LOCALBALLPOS.Y > 0)
                {
                    //balls made contact, hoorah!
                    theta = -Math.Atan(LOCALBALLPOS.Y / LOCALBALLPOS.X);
                    // The arc angle is -atan(Y / X). On the left, local (-300, 400) gives theta =
                    // 0.927 rad, and the ball is caught only when that is within 0.15 rad of
                    // LEFT.getTheta() and the paddle is not holding.
                    if (LOCALBALLPOS.X < 0)
                    {
                        //left paddle
                        if (Math.Abs(theta - LEFT.getTheta()) < .15 && !LEFT.holding())
                        {
                            // Catch is followed at once by Release along the paddle's angle, so
                            // the ball leaves in the same frame. The last argument is 0 for the
                            // left paddle and 1 for the right.
                            BALL[i].Catch();
                            BALL[i].Release(LEFT.getTheta(), 1, 0);
                            if (soundOn)
                            {
                                bounce.Play();
                            }
                            if (rumbleOn)
                            {
                                Lrumble = 1.0f;
                            }
                        }
                    }
                    else
                    {
                        //right paddle
                        theta = Math.PI + theta;
                        // On the right, local (300, 400) gives -0.927, and adding π makes 2.214,
                        // the value compared with RIGHT.getTheta().
                        if (Math.Abs(theta - RIGHT.getTheta()) < .15 && !RIGHT.holding())
                        {
                            BALL[i].Catch();
                            BALL[i].Release(RIGHT.getTheta(), 1, 1);
                            if (soundOn)
                            {
                                bounce.Play();
                            }
                            if (rumbleOn)
                            {
                                RRumble = 1.0f;
                            }
                        }
                    }
                }
            }
        }

        //when balls hit each other, entirely simulated with edge prediction
        protected void BallsBounce() 
        {
            // Tests every ordered pair of the 30 balls, so each touching pair is seen twice, once
            // from each side. isReadyToBounce on the first ball gates each bounce, and the sound
            // plays for each bounce made.
            for (int i = 0; i < 30; i++)
            {
                for (int j = 0; j < 30; j++)
                {
                    if ((i != j) && BALL[i].collidesWith(BALL[j]) && BALL[i].isReadyToBounce())
                    {
                        BALL[i].bounce(BALL[j]);
                        if (soundOn)
                        {
                            bounce.Play();
                        }
                    }
                }
            }
        }

        //when balls hit each other, anihilate them and begin capturing sets
        protected void BallsAnnhiliate()
        {
            // Touching pairs of the same theme both leave play, each with an explosion at its own
            // position. The level receives one blow per ball, two per pair.
            for (int i = 0; i < 30; i++)
            {
                for (int j = 0; j < 30; j++)
                {
                    if ((i != j) && BALL[i].getTheme() == BALL[j].getTheme() && BALL[i].collidesWith(BALL[j]))
                    {
                        if (soundOn)
                        {
                            blow.Play();
                        }
                        explosionT[i] = 0;
                        explosionX[i] = BALL[i].POS().X;
                        explosionY[i] = BALL[i].POS().Y;
                        explosionT[j] = 0;
                        explosionX[j] = BALL[j].POS().X;
                        explosionY[j] = BALL[j].POS().Y;
                        BALL[i].leavePlay();
                        BALL[j].leavePlay();
                        CURRENT_LEVEL.addBlow();
                        CURRENT_LEVEL.addBlow();
                    }
                }
            }
        }

        //when balls hit a paddle, burst them and count the blow
        protected void BallsBurst()
        {

            // Uses the same arc band and angle test as PaddleCatch, but a hit removes the ball
            // with an explosion and one blow instead of sending it back, and plays no bounce
            // sound.
            Vector2 LOCALBALLPOS = new Vector2(0f, 0f);
            double dist = 0;

            double theta = 0;

            for (int i = 0; i < 30; i++)
            {
                LOCALBALLPOS.X = BALL[i].POS().X - 400;
                LOCALBALLPOS.Y = BALL[i].POS().Y - 50;
                if (LOCALBALLPOS.X > 340f) BALL[i].hitWall();
                if (LOCALBALLPOS.X < -340f) BALL[i].hitWall();
                dist = Math.Pow(Math.Pow(LOCALBALLPOS.X, 2) + Math.Pow(LOCALBALLPOS.Y, 2), 0.5);
                if (dist > 470 && dist < 530 && LOCALBALLPOS.Y > 0)
                {
                    //balls made contact, hoorah!
                    theta = -Math.Atan(LOCALBALLPOS.Y / LOCALBALLPOS.X);
                    if (LOCALBALLPOS.X < 0)
                    {
                        //left paddle
                        if (Math.Abs(theta - LEFT.getTheta()) < .15 && !LEFT.holding())
                        {
                            if (rumbleOn)
                            {
                                Lrumble = 1.0f;
                            }                            
                            // Resetting the time to 0 starts this slot's star at the ball's
                            // position; Draw then grows it and, in this mode, lets it fall.
                            explosionT[i] = 0;
                            explosionX[i] = BALL[i].POS().X;
                            explosionY[i] = BALL[i].POS().Y;
                            BALL[i].leavePlay();
                            CURRENT_LEVEL.addBlow();
                        }
                    }
                    else
                    {
                        //right paddle
                        theta = Math.PI + theta;
                        if (Math.Abs(theta - RIGHT.getTheta()) < .15 && !RIGHT.holding())
                        {
                            if (rumbleOn)
                            {
                                RRumble = 1.0f;
                            }
                            explosionT[i] = 0;
                            explosionX[i] = BALL[i].POS().X;
                            explosionY[i] = BALL[i].POS().Y;
                            BALL[i].leavePlay();
                            CURRENT_LEVEL.addBlow();
                        }
                    }
                }
            }
        }

        //bumping the bumper, harmless fun to be had
        protected void bumperBounce()
        {
            for (int i = 0; i < 30; i++)
            {
                // The bumper zone is the 100 x 100 square from (350, 450) to (450, 550), and only
                // balls in play bounce off it.
                if (BALL[i].isInPlay() && BALL[i].POS().X > 350 && BALL[i].POS().X < 450 && BALL[i].POS().Y > 450 && BALL[i].POS().Y < 550)
                {
                    BALL[i].bounce();
                    if (soundOn)
                    {
                        bounce.Play();
                    }
                }
            }
        }

        //lets you know you've lost a ball, and subtracts it for balls left count
        protected void checkForLosses()
        {
            // A ball in play more than 530 from (400, 50) and below it has passed the paddle arc.
            // It leaves play, and the level's two loss methods are both called. Local (0, 540) is
            // lost, while (0, 500) is still in the catch band.
            Vector2 LOCALBALLPOS = new Vector2(0f, 0f);
            double dist = 0;

            for (int i = 0; i < 30; i++)
            {
                if (BALL[i].isInPlay())
                {
                    LOCALBALLPOS.X = BALL[i].POS().X - 400;
                    LOCALBALLPOS.Y = BALL[i].POS().Y - 50;
                    dist = Math.Pow(Math.Pow(LOCALBALLPOS.X, 2) + Math.Pow(LOCALBALLPOS.Y, 2), 0.5);
                    if (dist > 530 && LOCALBALLPOS.Y > 0)
                    {
                        BALL[i].leavePlay();
                        CURRENT_LEVEL.loseBall();
                        CURRENT_LEVEL.loseABall();
                    }
                }
            }
        }

        /// <summary>
        /// Save-file record that XmlSerializer writes field by field. L0 to L23 hold each level's
        /// best result: 0 not finished, 1 finished, 2 mastered. E1 and E2 hold the most seconds
        /// left in the two endurance runs. Because it is a struct, a load replaces gameData as a
        /// whole.
        /// </summary>
        [Serializable]
        public struct GameData 
        {
            public int L0;
            public int L1;
            public int L2;
            public int L3;
            public int L4;
            public int L5;
            public int L6;
            public int L7;
            public int L8;
            public int L9;
            public int L10;
            public int L11;
            public int L12;
            public int L13;
            public int L14;
            public int L15;
            public int L16;
            public int L17;
            public int L18;
            public int L19;
            public int L20;
            public int L21;
            public int L22;
            public int L23;
            public int E1;
            public int E2;
        }
    }
}
