/*
 * Saves and loads six high-score values through the XNA storage API, and also sets the back-buffer
 * size and loads every texture, sound effect and the theme song through the content manager.
 * Saving and loading each start with an asynchronous device selector. Its callback, SaveToDevice
 * or LoadFromDevice, opens the container named by containerName and blocks on the open. It then
 * writes or reads a SaveGameData object as XML in the file named by filename. The outcome is
 * reported only by setting showScreen: 25 after a save, 26 after a load, 35 when an exception
 * occurs and 36 when the load file is missing. The device field is shared by both paths, and only
 * InitiateSave clears it before showing the selector.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace LCDdungeon2
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Starts a save by showing the storage-device selector for the player index held in aktiv,
        /// with SaveToDevice as the completion callback. The request is skipped while the Guide is
        /// open. Any exception from starting the selector is swallowed, so a failed start leaves
        /// showScreen unchanged and no callback runs.
        /// </summary>
        private void InitiateSave()
        {
            try
            {
                if (!Guide.IsVisible)
                {
                    // Clears any earlier device choice, so device only ever holds what this
                    // selector returns or stays null if it fails.
                    device = null;
                    StorageDevice.BeginShowSelector(aktiv,
                                                    new AsyncCallback(
                                                        this.SaveToDevice),
                                                    null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Completion callback for the save selector. It keeps local references to the container
        /// and stream so the catch block can release whichever ones were created before a failure.
        /// </summary>
        private void SaveToDevice(IAsyncResult result)
        {
            StorageContainer container = null;
            Stream stream = null;
            try
            {
                // EndShowSelector returns null when the player cancels the selector. In that case,
                // or when the device is disconnected, nothing is written and showScreen keeps its
                // current value.
                device = StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected)
                {
                    // Copies the six high-score fields into a serializable object, so the file
                    // holds their values as they are at this moment.
                    SaveGameData saveData = new SaveGameData
                    {
                        savedHighScoreA1 = highScoreA1,
                        savedHighScoreA2 = highScoreA2,
                        savedHighScoreA3 = highScoreA3,
                        savedHighScoreB1 = highScoreB1,
                        savedHighScoreB2 = highScoreB2,
                        savedHighScoreB3 = highScoreB3
                    };

                    // BeginOpenContainer is followed at once by a wait on its handle, which turns
                    // the open into a blocking call, so the container is ready before any file
                    // call is made on it.
                    IAsyncResult openResult = device.BeginOpenContainer(containerName, null, null);
                    openResult.AsyncWaitHandle.WaitOne();
                    container = device.EndOpenContainer(
                        openResult);

                    // Removes an earlier save first, so the newly created file holds only this
                    // serialization.
                    if (container.FileExists(filename))
                        container.DeleteFile(filename);
                    // The stream is closed before the container is disposed, so the XML is
                    // complete by the time the container is released and its contents are
                    // committed.
                    stream = container.CreateFile(filename);
                    var serializer = new System.Xml.Serialization.XmlSerializer(typeof(SaveGameData));
                    serializer.Serialize(stream, saveData);
                    stream.Close();
                    container.Dispose();
                    openResult.AsyncWaitHandle.Close(); // close open wait-handle
                    // Success is signalled only by switching the displayed screen, and the rest of
                    // the game is told nothing else.
                    showScreen = 25; // showing: // THANK YOU FOR SAVING
                }
            }
            catch
            {
                // Any exception from the selector result, the open, the delete or the
                // serialization ends up here. Whichever stream or container exists at that point
                // is released, device is cleared, and screen 35 is shown.
                showScreen = 35; // showing: SAVE FAIL.
                device = null;
                result = null;
                if (stream != null) stream.Close();
                if (container != null) container.Dispose();
            }

        }

        // *****************************************************************************************************
        // **********************************  L O A D     G A M E  ********************************************

        private void InitiateLoad()
        {
            try
            {
                if (!Guide.IsVisible)
                {
                    // Starts a load the same way InitiateSave starts a save: only while the Guide
                    // is closed, with exceptions swallowed, and with LoadFromDevice as the
                    // callback. Unlike InitiateSave, it leaves the device field as it is before
                    // the selector runs.
                    StorageDevice.BeginShowSelector(
                        aktiv,
                        new AsyncCallback(
                            this.LoadFromDevice),
                        null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Completion callback for the load selector. It opens the same container and file that
        /// SaveToDevice writes, and copies the six saved scores back into the high-score fields.
        /// </summary>
        private void LoadFromDevice(IAsyncResult result)
        {
            StorageContainer container = null;
            Stream stream = null;
            try
            {
                device = StorageDevice.EndShowSelector(result);
                // A cancelled selector returns null. The method then exits without touching
                // showScreen or the scores, and unlike SaveToDevice it does not check IsConnected.
                if (device == null)
                    return;
                // A blocking open, the same as in SaveToDevice. Here the wait handle is closed
                // straight after the container is obtained.
                IAsyncResult openResult = device.BeginOpenContainer(containerName, null, null);
                openResult.AsyncWaitHandle.WaitOne();
                container = device.EndOpenContainer(
                    openResult);
                openResult.AsyncWaitHandle.Close(); // close open wait-handle

                // When no save file exists, screen 36 is selected and the container is released at
                // once.
                if (!container.FileExists(filename))
                {
                    showScreen = 36; // showing LOAD FAIL
                    container.Dispose();
                }
                // The showScreen test keeps the read from running on a container that the branch
                // above has just disposed. For example, with the file absent showScreen becomes 36
                // and this block is skipped. With the file present, showScreen is not set to 36 on
                // this path, so the block runs.
                if (showScreen != 36 && container.FileExists(filename))
                {
                    stream = container.OpenFile(filename,
                                                       FileMode.Open);
                    // The serializer type must match what SaveToDevice wrote. Any change to the
                    // SaveGameData fields alters the XML, and files saved earlier may then fail to
                    // deserialize and end in the catch block.
                    var serializer =
                        new
                        System.Xml.Serialization.
                            XmlSerializer(typeof (SaveGameData));
                    // Deserialization comes before any score is assigned. A malformed file
                    // therefore throws before a single high-score field changes, and the old
                    // scores stay in place with screen 35 shown.
                    var loadData =
                        (SaveGameData)
                        serializer.Deserialize(stream);
                    // The stream and the container are released before the values are copied,
                    // because the data already sits in loadData in memory.
                    stream.Close();
                    container.Dispose();
                    highScoreA1 = loadData.savedHighScoreA1;
                    highScoreA2 = loadData.savedHighScoreA2;
                    highScoreA3 = loadData.savedHighScoreA3;
                    highScoreB1 = loadData.savedHighScoreB1;
                    highScoreB2 = loadData.savedHighScoreB2;
                    highScoreB3 = loadData.savedHighScoreB3;
                    // Screen 26 is set only after all six fields have been assigned.
                    showScreen = 26; // showing: LOAD DONE.
                }
            }
            catch
            {
                // Load failures select the same screen number as save failures, so screen 35 does
                // not tell a failed load apart from a failed save.
                showScreen = 35; // showing: SAVE FAIL.
                device = null;
                result = null;
                // Releases whatever stream or container the try block had opened before the
                // exception, as in SaveToDevice.
                if (stream != null) stream.Close();
                if (container != null) container.Dispose();
            }
        }


        /// <summary>
        /// Sets the preferred back buffer to 1280 by 720 and applies it before base.Initialize. In
        /// XNA, base.Initialize calls LoadContent, so the resolution is already in effect when the
        /// SpriteBatch and textures are created.
        /// </summary>
        protected override void Initialize()
        {
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.ApplyChanges();
            base.Initialize();

        }

        /// <summary>
        /// Loads each asset by its content name through the Content manager and stores it in a
        /// field for the rest of the run. Any asset name that does not match a built content item
        /// throws when loaded, which stops start-up at that line.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

         
            // Full-screen backgrounds for the game field, the pause, load/save and score-result
            // screens, the two storage-failure screens, the instructions, the demo end and the
            // purchase failure.
            mainBG = Content.Load<Texture2D>("Test Gamefield 02 E");
            pauseScreenBG = Content.Load<Texture2D>("Pause Screen A base");
            loadSaveScreenBG = Content.Load<Texture2D>("LoadSave Screen A");
            savedScoresBG = Content.Load<Texture2D>("Save Screen A");
            loadedScoresBG = Content.Load<Texture2D>("Load Screen A");
            memoryFail1BG = Content.Load<Texture2D>("Memory Fail Screen 1");
            memoryFail2BG = Content.Load<Texture2D>("Memory Fail Screen 2");
            instructionScreenBG = Content.Load<Texture2D>("Instruction Screen A");
            demoEndScreen = Content.Load<Texture2D>("DemoEnd Screen A");
            purchaseFailedScreen = Content.Load<Texture2D>("Purchase Fail Screen");

            // Two digit textures of different sizes, loaded as single images.
            gameDigits = Content.Load<Texture2D>("Digits");
            levelDigits = Content.Load<Texture2D>("DigitsSmall");
          
            // The numbered element textures are loaded one field at a time. Several asset names
            // carry a letter suffix that the field name lacks, so element005 loads "element 005b"
            // and element018 loads "element 018c". A renamed asset must be changed here by its
            // exact content name.
            element001 = Content.Load<Texture2D>("element 001");
            element002 = Content.Load<Texture2D>("element 002");
            element003 = Content.Load<Texture2D>("element 003");
            element004 = Content.Load<Texture2D>("element 004");
            element005 = Content.Load<Texture2D>("element 005b");
            element006 = Content.Load<Texture2D>("element 006b");
            element007 = Content.Load<Texture2D>("element 007b");
            element008 = Content.Load<Texture2D>("element 008b");
            element009 = Content.Load<Texture2D>("element 009");
            element010 = Content.Load<Texture2D>("element 010");
            element011 = Content.Load<Texture2D>("element 011");
            element012 = Content.Load<Texture2D>("element 012");
            element013 = Content.Load<Texture2D>("element 013");
            element014 = Content.Load<Texture2D>("element 014");
            element015 = Content.Load<Texture2D>("element 015");
            element016 = Content.Load<Texture2D>("element 016");
            element017 = Content.Load<Texture2D>("element 017b");
            element018 = Content.Load<Texture2D>("element 018c");
            element019 = Content.Load<Texture2D>("element 019b");
            element020 = Content.Load<Texture2D>("element 020b");
            element021 = Content.Load<Texture2D>("element 021");
            element022 = Content.Load<Texture2D>("element 022");
            element023 = Content.Load<Texture2D>("element 023");
            element024 = Content.Load<Texture2D>("element 024");
            element025 = Content.Load<Texture2D>("element 025b");
            element026 = Content.Load<Texture2D>("element 026b");
            element027 = Content.Load<Texture2D>("element 027b");
            element028 = Content.Load<Texture2D>("element 028b");
            element029 = Content.Load<Texture2D>("element 029");
            element030 = Content.Load<Texture2D>("element 030b");
            element031 = Content.Load<Texture2D>("element 031c");
            element032 = Content.Load<Texture2D>("element 032");
            element033 = Content.Load<Texture2D>("element 033");
            element034 = Content.Load<Texture2D>("element 034");
            element035 = Content.Load<Texture2D>("element 035");
            element036 = Content.Load<Texture2D>("element 036");
            element037 = Content.Load<Texture2D>("element 037");
            element038 = Content.Load<Texture2D>("element 038");
            element039 = Content.Load<Texture2D>("element 039");
            element040 = Content.Load<Texture2D>("element 040");
            element041 = Content.Load<Texture2D>("element 041");
            element042 = Content.Load<Texture2D>("element 042");
            element043 = Content.Load<Texture2D>("element 043");
            element044 = Content.Load<Texture2D>("element 044");
            element045 = Content.Load<Texture2D>("element 045");
            // Four compass textures, one per direction, each loaded as a separate image.
            compassN = Content.Load<Texture2D>("compass N");
            compassE = Content.Load<Texture2D>("compass E");
            compassS = Content.Load<Texture2D>("compass S");
            compassW = Content.Load<Texture2D>("compass W");
            // Five danger textures, numbered 1 to 5, each loaded as a separate image.
            danger1 = Content.Load<Texture2D>("danger 1");
            danger2 = Content.Load<Texture2D>("danger 2");
            danger3 = Content.Load<Texture2D>("danger 3");

            danger4 = Content.Load<Texture2D>("danger 4");
            danger5 = Content.Load<Texture2D>("danger 5");
            elementGate = Content.Load<Texture2D>("element Gate");

            elementGameA = Content.Load<Texture2D>("element gameA");
            elementGameB = Content.Load<Texture2D>("element gameB");
            // Four inventory textures: the fields run A to D, while the asset names run 0 to 3.
            inventoryA = Content.Load<Texture2D>("element Inventory0");
            inventoryB = Content.Load<Texture2D>("element Inventory1");
            inventoryC = Content.Load<Texture2D>("element Inventory2");
            inventoryD = Content.Load<Texture2D>("element Inventory3");
            elementAxe = Content.Load<Texture2D>("element Axe");
            elementMace = Content.Load<Texture2D>("element Mace");
            elementZwei = Content.Load<Texture2D>("element Zwei");
            elementGameWin01 = Content.Load<Texture2D>("element gameWin 01");
            elementGameWin02 = Content.Load<Texture2D>("element gameWin 02");
            elementScoreZeroBlink = Content.Load<Texture2D>("element ScoreZeroBlink");
            levelUpBlink = Content.Load<Texture2D>("levelUpIcon");
            
            // Nine monster textures, three combat multiplier overlays, a dead-monster image and
            // the game-over element.
            monster01 = Content.Load<Texture2D>("monster 01");
            monster02 = Content.Load<Texture2D>("monster 02");
            monster03 = Content.Load<Texture2D>("monster 03");
            monster04 = Content.Load<Texture2D>("monster 04");
            monster05 = Content.Load<Texture2D>("monster 05");
            monster06 = Content.Load<Texture2D>("monster 06");
            monster07 = Content.Load<Texture2D>("monster 07");
            monster08 = Content.Load<Texture2D>("monster 08");
            monster09 = Content.Load<Texture2D>("monster 09");
            monsterX2 = Content.Load<Texture2D>("element Combat x2");
            monsterX3 = Content.Load<Texture2D>("element Combat x3");
            monsterX4 = Content.Load<Texture2D>("element Combat x4");
            monsterDead = Content.Load<Texture2D>("monsterDead");
            elementGameOver = Content.Load<Texture2D>("element GameOver");

            // Four dice sets, A to D, each with faces 1 to 6, which gives 24 face textures, plus
            // one shared dice base.
            diceA1 = Content.Load<Texture2D>("element CombatDice A1");
            diceA2 = Content.Load<Texture2D>("element CombatDice A2");
            diceA3 = Content.Load<Texture2D>("element CombatDice A3");
            diceA4 = Content.Load<Texture2D>("element CombatDice A4");
            diceA5 = Content.Load<Texture2D>("element CombatDice A5");
            diceA6 = Content.Load<Texture2D>("element CombatDice A6");
            diceB1 = Content.Load<Texture2D>("element CombatDice B1");
            diceB2 = Content.Load<Texture2D>("element CombatDice B2");
            diceB3 = Content.Load<Texture2D>("element CombatDice B3");
            diceB4 = Content.Load<Texture2D>("element CombatDice B4");
            diceB5 = Content.Load<Texture2D>("element CombatDice B5");
            diceB6 = Content.Load<Texture2D>("element CombatDice B6");
            diceC1 = Content.Load<Texture2D>("element CombatDice C1");
            diceC2 = Content.Load<Texture2D>("element CombatDice C2");
            diceC3 = Content.Load<Texture2D>("element CombatDice C3");
            diceC4 = Content.Load<Texture2D>("element CombatDice C4");
            diceC5 = Content.Load<Texture2D>("element CombatDice C5");
            diceC6 = Content.Load<Texture2D>("element CombatDice C6");
            diceD1 = Content.Load<Texture2D>("element CombatDice D1");
            diceD2 = Content.Load<Texture2D>("element CombatDice D2");
            diceD3 = Content.Load<Texture2D>("element CombatDice D3");
            diceD4 = Content.Load<Texture2D>("element CombatDice D4");
            diceD5 = Content.Load<Texture2D>("element CombatDice D5");
            diceD6 = Content.Load<Texture2D>("element CombatDice D6");
            diceBase = Content.Load<Texture2D>("element CombatDice base");
            // The combat plate and three combat-choice textures, followed by three level-up
            // choices and their base.
            combatBase = Content.Load<Texture2D>("element CombatPlate");
            combatChoice1 = Content.Load<Texture2D>("element CombatChoice 1");
            combatChoice2 = Content.Load<Texture2D>("element CombatChoice 2");
            combatChoice3 = Content.Load<Texture2D>("element CombatChoice 3");
            levelUpChoice1 = Content.Load<Texture2D>("element LevelChoice 1");
            levelUpChoice2 = Content.Load<Texture2D>("element LevelChoice 2");
            levelUpChoice3 = Content.Load<Texture2D>("element LevelChoice 3");
            levelUpBase = Content.Load<Texture2D>("element LevelChoice base");

            // Each level pairs a Level texture with a MapIdentify texture. Some share or rename
            // assets: mapLevel6_1 loads an asset named for both 6-1 and 10-1, and mapLevel13_1
            // loads "Level 13-1v2".
            mapTile = Content.Load<Texture2D>("MapTile 03");
            mapLevel1_1 = Content.Load<Texture2D>("Level 1-1");
            mapID1_1 = Content.Load<Texture2D>("MapIdentify 1-1B");
            mapLevel2_1 = Content.Load<Texture2D>("Level 2-1");
            mapID2_1 = Content.Load<Texture2D>("MapIdentify 2-1B");
            mapTile2_1 = Content.Load<Texture2D>("MapTile 2-1");
            mapLevel2_2 = Content.Load<Texture2D>("Level 2-2");
            mapID2_2 = Content.Load<Texture2D>("MapIdentify 2-2B");
            mapLevel2_3 = Content.Load<Texture2D>("Level 2-3");
            mapID2_3 = Content.Load<Texture2D>("MapIdentify 2-3B");
            mapLevel3_1 = Content.Load<Texture2D>("Level 3-1");
            mapID3_1 = Content.Load<Texture2D>("MapIdentify 3-1B");
            mapLevel3_2 = Content.Load<Texture2D>("Level 3-2");
            mapID3_2 = Content.Load<Texture2D>("MapIdentify 3-2B");
            mapLevel3_3 = Content.Load<Texture2D>("Level 3-3");
            mapID3_3 = Content.Load<Texture2D>("MapIdentify 3-3B");
            mapLevel3_4 = Content.Load<Texture2D>("Level 3-4");
            mapID3_4 = Content.Load<Texture2D>("MapIdentify 3-4B");
            mapLevel4_1 = Content.Load<Texture2D>("Level 4-1");
            mapID4_1 = Content.Load<Texture2D>("MapIdentify 4-1B");
            mapLevel4_2 = Content.Load<Texture2D>("Level 4-2");
            mapID4_2 = Content.Load<Texture2D>("MapIdentify 4-2B");
            mapLevel4_3 = Content.Load<Texture2D>("Level 4-3");
            mapID4_3 = Content.Load<Texture2D>("MapIdentify 4-3B");
            mapLevel5_1 = Content.Load<Texture2D>("Level 5-1");
            mapID5_1 = Content.Load<Texture2D>("MapIdentify 5-1B");
            mapLevel6_1 = Content.Load<Texture2D>("Level 6-1_10-1");
            mapID6_1 = Content.Load<Texture2D>("MapIdentify 6-1B_10-1B");
            mapLevel11_1 = Content.Load<Texture2D>("Level 11-1");
            mapID11_1 = Content.Load<Texture2D>("MapIdentify 11-1B");
            mapLevel12_1 = Content.Load<Texture2D>("Level 12-1");
            mapID12_1 = Content.Load<Texture2D>("MapIdentify 12-1B");
            mapLevel12_2 = Content.Load<Texture2D>("Level 12-2");
            mapID12_2 = Content.Load<Texture2D>("MapIdentify 12-2B");
            mapLevel13_1 = Content.Load<Texture2D>("Level 13-1v2");
            mapID13_1 = Content.Load<Texture2D>("MapIdentify 13-1B");
            mapLevel14_1 = Content.Load<Texture2D>("Level 14-1");
            mapID14_1 = Content.Load<Texture2D>("MapIdentify 14-1B");
            // The player marker, followed by the logo, credits, title and score screens.
            playerMark = Content.Load<Texture2D>("player mark");
            logoScreen = Content.Load<Texture2D>("DorsaLiaLogo 2");
            creditsScreen = Content.Load<Texture2D>("Credits Screen A");
            firstScreen = Content.Load<Texture2D>("Title Screen B");
            scoresScreenBG = Content.Load<Texture2D>("Scores Screen A");
            titleMenuBase = Content.Load<Texture2D>("Title Screen A base");
            titleMenuDemo = Content.Load<Texture2D>("Title Screen A demo");
            titleAutoScroll = Content.Load<Texture2D>("Title Screen autoscroll");
            // Seven separate title-menu cursor textures, numbered 1 to 7 to match the asset names.
            titleMenuCursor1 = Content.Load<Texture2D>("Title Screen menu 1");
            titleMenuCursor2 = Content.Load<Texture2D>("Title Screen menu 2");
            titleMenuCursor3 = Content.Load<Texture2D>("Title Screen menu 3");
            titleMenuCursor4 = Content.Load<Texture2D>("Title Screen menu 4");
            titleMenuCursor5 = Content.Load<Texture2D>("Title Screen menu 5");
            titleMenuCursor6 = Content.Load<Texture2D>("Title Screen menu 6");
            titleMenuCursor7 = Content.Load<Texture2D>("Title Screen menu 7");
            pressStart = Content.Load<Texture2D>("pressSTARTicon");
          
            // Sound effects are loaded as SoundEffect instances through the same content manager.
            // The asset names do not always match the field names, so weaponGetSound loads "Chime
            // 2".
            confirmSound = Content.Load<SoundEffect>("Confirm Tone");
            errorSound = Content.Load<SoundEffect>("Error Tone LCD");
            teleportSound = Content.Load<SoundEffect>("Teleport Tone");
            oneItemGetSound = Content.Load<SoundEffect>("1item Pickup Sound");
            twoItemGetSound = Content.Load<SoundEffect>("2item Pickup Sound");
            threeItemGetSound = Content.Load<SoundEffect>("3item Pickup Sound");
            fourItemGetSound = Content.Load<SoundEffect>("4item Pickup Sound");
            moneyGetSound = Content.Load<SoundEffect>("Chime 1");
            weaponGetSound = Content.Load<SoundEffect>("Chime 2");
            conveyerSound = Content.Load<SoundEffect>("Conveyer Sound");
            wallMoveSound = Content.Load<SoundEffect>("Wall Move Sound");
            battleSound = Content.Load<SoundEffect>("Battle Start Sound");
            enemyIsHitSound = Content.Load<SoundEffect>("Enemy Hit Sound 02");
            playerIsHitSound = Content.Load<SoundEffect>("Player Hit Sound");
            combatTieSound = Content.Load<SoundEffect>("SwordClashSound02");
            winSound = Content.Load<SoundEffect>("EndChime B");
            // The theme is loaded as a Song, which is played through MediaPlayer rather than as a
            // SoundEffect.
            LCDmainTheme = Content.Load<Song>("LCD In The House");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }
    }
}
