/*
 * Runs one frame of the game. A pending new-game reset is applied first, then a screen state
 * machine keyed on showScreen runs: values below 10 are title cards, 10 to 89 are menus and
 * message screens, and 100 is play. Each button has a pressedX latch that is set when an action
 * fires and cleared only after release, so a held button acts once. During play the method builds
 * a stage's grids when bootLevel is set, reads exploration or combat input depending on
 * screenScroll, moves monsters after each player turn, and resolves traps, teleports and dice
 * combat. It then counts down event timers and fills elementsOnOff, the on/off flags for the
 * first-person view. Every grid is a 625-cell array forming a 25-wide map, in which north is −25,
 * east +1, south +25 and west −1.
 */
using System;
using System.Linq;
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
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// XNA calls this once per frame, and all game state lives in Game1 fields shared with the
        /// other partial files; gameTime is only passed on to base.Update. The regions run top to
        /// bottom on every call. A screen change made early in the method can therefore let a later
        /// region act in the same update, while the reset at the top only sees requests raised in
        /// earlier updates.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            #region Game New


            // A pending reset is applied before any screen logic runs. gameStart is raised by the
            // title cards, the B back button, Start Game A or B, and End Game. Clearing it first
            // keeps the reset to a single update.
            if (gameStart)
            {
                gameStart = false;
                combatState = false;
                weaponSelect = 0;
                switchWeapon = 0;
                controlLock = false;
                playerLevel = 1;
                playerEXP = 0;
                // Every event countdown is zeroed so that no pickup banner, conveyor carry,
                // teleport animation or win loop left over from an earlier game runs on in the new
                // one.
                keyEventTimer = 0;
                scrollEventTimer = 0;
                potionEventTimer = 0;
                scoreEventTimer = 0;
                maceEventTimer = 0;
                axeEventTimer = 0;
                zweiEventTimer = 0;
                gameWinEventTimer = 0;
                teleportTimer = 0;
                conveyerTimer = 0;
                switchWeapon = 0;
                combatState = false;
                // These blink flags belong to the pickup banners; each one is also cleared when
                // its own banner timer runs out.
                maceBlink = false;
                axeBlink = false;
                zweiBlink = false;
                potionBlink = false;
                scrollBlink = false;
                keyBlink = false;
                scoreBlink = false;
                movePause = 0;
                monsterMoveTimer = 0;
                monsterHP = 0;
                monsterType = 0;
                playerAttack = 0;
                monsterAttack = 0;
                // Dice and combat values are cleared so that no roll left from the last game
                // resolves against the new character.
                diceRollTimer = 0;
                monsterDefeated = false;
                playerDefeated = false;
                // levelUp and levelUpChoice are cleared so a stat choice left open in the last
                // game cannot carry over.
                levelUp = false;
                levelUpChoice = 0;
                scrollEventTimer = 0;
                screenScroll = 0;
                controlLock = false;
                // Facing 0 is north; the turn and move code treats 0 to 3 as north, east, south
                // and west.
                playerFacing = 0;
                dangerLevel = 0;
                // Start cell 561 is row 22, column 11 of the 25-wide grid (22 × 25 + 11). The
                // level 1 stage 1 boot sets no player position, so the first stage begins here.
                playerLocation = 561;
                // Level and stage are set again further down, after the stat roll; both
                // assignments give the same values.
                currentLevel = 1;
                currentStage = 1;
                playerKeys = 0;
                // Starting stock is three scrolls and one potion; Game B raises potions to three
                // just below. Pickups later cap each of these counts at 9.
                playerScrolls = 3;
                playerPotions = 1;
                playerScore = 0;
                // Weapon slots line up with weaponSelect values 0 to 3. Slot 0 is owned from the
                // start, so the weapon cycling in Switch Weapons always finds an owned slot and
                // releases its control lock.
                playerInventory[0] = 1;
                playerInventory[1] = 0;
                playerInventory[2] = 0;
                playerInventory[3] = 0;
                weaponSelect = 0;
                intendWeaponSelect = 0;
                combatChoice = 0;
                damageRating = 0;
                combatDiceRoll = false;
                dice1 = 0;
                dice2 = 0;
                dice3 = 0;
                dice4 = 0;
                // These HP values are placeholders; both are replaced from END once the random
                // points have been dealt below.
                playerHP = 9;
                playerMaxHP = 9;
                playerSTR = 10;
                playerINT = 10;
                playerEND = 10;
                playerLevel = 1;
                playerEXP = 0;

                // Game B starts every stat two lower (8 instead of 10) but with three potions
                // instead of one.
                if (!GameTypeA)
                {
                    playerSTR = 8;
                    playerINT = 8;
                    playerEND = 8;
                    playerPotions = 3;
                }
                // pressedBumper is released so the first bumper press in the new game is read.
                pressedBumper = false;
                checkpoint = false;                
                // Deals five random points, one per pass, to STR, INT or END, so the three stats
                // sum to 35 in Game A and 29 in Game B. For example, in Game A the rolls 0, 2, 2,
                // 1, 0 give STR 12, INT 11 and END 12. dice1 is only borrowed here and is zeroed
                // after each pass.
                for (int i = 0; i < 5; i++)
                {
                    dice1 = generator.Next(3);
                    if (dice1 == 0) playerSTR++;
                    if (dice1 == 1) playerINT++;
                    if (dice1 == 2) playerEND++;
                    dice1 = 0;
                }
                // Maximum HP is END itself, so END 12 starts the player on 12 HP. Potion healing
                // and its cap, and level-up healing, also work from END rather than from
                // playerMaxHP.
                playerMaxHP = playerEND;
                playerHP = playerMaxHP;

                // bootLevel defers building the level 1 stage 1 grids to the New Level Boot
                // region, which runs only while showScreen is 100.
                bootLevel = true;
                currentLevel = 1;
                currentStage = 1;

                //======  End New Game Initial Values  =============
            }
            #endregion Game New
            #region Menu Controls
            // Screens 10 to 89 are menus. Each latch below is cleared once its input is released,
            // so the next press acts once. The stick counts as released once it is back inside
            // ±0.5, the same threshold the menus use to read it as pressed.
            if ((showScreen > 9 && showScreen < 90) )
            {
                #region Disable other button presses
                if (GamePad.GetState(aktiv).DPad.Left == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.X >= -0.5)
                {
                    pressedLeft = false;
                }
                if (GamePad.GetState(aktiv).DPad.Right == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.X <= 0.5)
                {
                    pressedRight = false;
                }
                if (GamePad.GetState(aktiv).DPad.Up == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y <= 0.5)
                {
                    pressedUp = false;
                }
                if (GamePad.GetState(aktiv).DPad.Down == ButtonState.Released && GamePad.GetState(aktiv).ThumbSticks.Left.Y >= -0.5)
                {
                    pressedDown = false;
                }
                if (GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
                if (GamePad.GetState(aktiv).Buttons.B == ButtonState.Released)
                {
                    pressedB = false;
                }
                if (GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
                #endregion Disable other button presses
            }
            // Screen 0 is the first title card. titleTimer rises once per update; A or Start is
            // accepted only while it is 60 or less, and after 300 updates the card moves on to
            // screen 3 by itself.
            if (showScreen == 0)
            {
                titleTimer++;

                // The Start and A branches do the same thing: queue a new Game A, move to screen 3
                // and restart the timer.
                if (!pressedStart && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed && titleTimer <= 60)
                {
                    pressedA = true;
                    gameStart = true;
                    GameTypeA = true;
                    showScreen = 3;
                    titleTimer = 0;
                }
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed && titleTimer <= 60)
                {
                    pressedA = true;
                    gameStart = true;
                    GameTypeA = true;
                    showScreen = 3;
                    titleTimer = 0;
                }
                // On timeout the card only advances; no game is queued.
                if (titleTimer > 300)
                {
                    titleTimer = 0;
                    showScreen = 3;
                }
            }

          // Screen 3 is the second title card, with the same 60-update press window and 300-update
          // timeout. Each of its three exits goes to screen 1 and starts the main theme through
          // MediaPlayer.
          if (showScreen == 3)
            {
            titleTimer++;

            if (!pressedStart && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed && titleTimer <= 60)
            {
                pressedA = true;
                gameStart = true;
                GameTypeA = true;
                showScreen = 1;
                titleTimer = 0;
                // The theme started here keeps playing through the menus until the play region
                // stops it.
                MediaPlayer.Play(LCDmainTheme);
            }

            if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed && titleTimer <= 60)
            {
                pressedA = true;
                gameStart = true;
                GameTypeA = true;
                showScreen = 1;
                titleTimer = 0;
                MediaPlayer.Play(LCDmainTheme);
            }
            if (titleTimer > 300)
            {
                titleTimer = 0;
                showScreen = 1;
                MediaPlayer.Play(LCDmainTheme);
            }
            // Screen 3 lies outside the 10–89 range, so it releases its own Start and A latches
            // here.
            if (GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
            {
                pressedStart = false;
            }

            if (GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
            {
                pressedA = false;
            }
        }


            //This makes the Press Start flash to make people think that they can press start right now to play.
            if (showScreen < 10)
            {
                // Counts 0 to 120 and wraps, giving a 121-update cycle on every screen below 10.
                pressStartTimer++;
                if (pressStartTimer > 120) pressStartTimer = 0;
            }
            // Screen 1 waits for any of the four controllers. The pad that presses Start becomes
            // aktiv, the pad that every later GetState call in this method reads.
            if (showScreen == 1)
            {
                #region Player 4
                // Pads are checked from Four down to One. The first match sets pressedStart, which
                // blocks the remaining checks, so if several pads press Start in the same update
                // the highest-numbered one is chosen.
                if (!pressedStart && GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    aktiv = PlayerIndex.Four;
                    // Screen 10 is the first entry of the main menu.
                    showScreen = 10;
                }
                #endregion Player 4
                #region Player 3
                if (!pressedStart && GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    aktiv = PlayerIndex.Three;
                    showScreen = 10;
                }
                #endregion Player 3
                #region Player 2
                if (!pressedStart && GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;                    
                    aktiv = PlayerIndex.Two;
                    showScreen = 10;
                }
                #endregion Player 2
                #region Player 1
                if (!pressedStart && GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    aktiv = PlayerIndex.One;
                    showScreen = 10;
                }
                #endregion Player 1
                #region Disable Start button press
                // The Start latch is released only when all four pads have let go, since no single
                // pad is active yet on this screen.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Released &&
                    GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Released &&
                    GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Released &&
                    GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
                #endregion Disabole Start button press
            }
            #region Back B Button
            // B on any main-menu screen (10 to 19) returns to controller selection on screen 1 and
            // queues a reset, so a different pad can claim the game.
            if (showScreen > 9 && showScreen < 20)
            {
                if (!pressedB && GamePad.GetState(aktiv).Buttons.B == ButtonState.Pressed)
                {
                    pressedB = true;
                    gameStart = true;
                    GameTypeA = true;
                    showScreen = 1;
                    
                }
            }
            #endregion
            #region Menu 10, Start Game A
            if (showScreen == 10)
            {
                // Screens 10 to 16 form a vertical ring. Down steps 10→11→…→16→10 and up steps the
                // other way, so up from 10 wraps to 16.
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    //reverse direction
                    showScreen = 16;
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 11;
                }
                // A on this entry queues a fresh Game A and enters play directly. The queued reset
                // itself is applied at the top of the next Update.
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;
                    gameStart = true;
                    GameTypeA = true;
                    showScreen = 100;
                }
            }
            #endregion Menu 10, Start Game A
            #region Menu 11, Start Game B
            if (showScreen == 11)
            {
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    showScreen = 10;
                    
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 12;
                }
                // Same as Start Game A except that GameTypeA is false. That lowers the starting
                // stats at reset and selects the Game B monster and treasure values in each level
                // boot.
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;
                    gameStart = true;
                    GameTypeA = false;
                    showScreen = 100;
                }
            }
            #endregion
            #region Menu 12, Auto-Scroll Option
            // Entry 12 toggles auto-scroll, which decides whether pickups force the stat panel
            // into view.
            if (showScreen == 12)
            {
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    showScreen = 11;
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 13;
                }
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;

                    // dice1 is borrowed as a toggled-once mark. When auto-scroll was on, the first
                    // branch turns it off and sets dice1 to 1, so the second branch, which now
                    // sees it off, does not turn it straight back on. Starting from off, only the
                    // second branch runs.
                    dice1 = 0;

                    if (autoScrollOn)
                    {
                        dice1 = 1;
                        autoScrollOn = false;
                    }
                    if ((!autoScrollOn) && (dice1 == 0))
                    {
                        dice1 = 1;
                        autoScrollOn = true;
                    }
                }
            }
            #endregion Menu 12, Antio Scroll Option
            #region Menu 13 Option
            // Entry 13 leads to screen 40.
            if (showScreen == 13)
            {
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    showScreen = 12;
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 14;
                }
                // pressedStart is set so that the Start press which leaves screen 40 must be a new
                // one.
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;
                    
                    pressedStart = true;
                    showScreen = 40;
                }
            }
            #endregion Menu 13 Option
            #region Menu 14, Purchase Opton
            // Entry 14 behaves differently depending on Guide.IsTrialMode, as the two A branches
            // below show.
            if (showScreen == 14)
            {
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    showScreen = 13;
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 15;
                }
                // In trial mode, A opens the submenu at screen 21, or at screen 20 under the
                // condition below.
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed && Guide.IsTrialMode)
                {
                    pressedA = true;
                    pressedStart = true;
                    showScreen = 21;
                    // All six high-score values must hold exactly 3, 2, 1 in both tables for
                    // screen 20 to open instead of 21.
                    if (highScoreA1 == 3 && highScoreA2 == 2 && highScoreA3 == 1 && highScoreB1 == 3 && highScoreB2 == 2 && highScoreB3 == 1)
                    {
                        showScreen = 20;
                    }
                }
                // In the full game, A tries the marketplace. purchaseFail starts true and is
                // cleared only when a profile on aktiv exists, is signed in to Live and may buy
                // content; otherwise the menu moves to screen 30.
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed && !(Guide.IsTrialMode))
                {
                    pressedA = true;
                    pressedStart = true;

                    // SignedInGamers is indexed by the active pad; the null test covers a pad with
                    // no signed-in profile.
                    SignedInGamer Player = Gamer.SignedInGamers[aktiv];
                    purchaseFail = true;
                    if (Player != null && Player.IsSignedInToLive && Player.Privileges.AllowPurchaseContent)
                    {
                        try
                        {
                            // Guide.ShowMarketplace opens the system purchase screen for the
                            // active pad.
                            Guide.ShowMarketplace(aktiv);
                        }
                        catch
                        {
                            showScreen = 30;
                        }
                        purchaseFail = false;
                        showScreen = 10;
                    }

                    if (purchaseFail)
                    {
                        showScreen = 30;
                    }
                }
            }
            #endregion Menu 14, Purchase Opton
            #region Menu 15, Quitter Opton
            // Entry 15 leads to screen 50.
            if (showScreen == 15)
            {
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    showScreen = 14;
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 16;
                }
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;
                    pressedStart = true;
                    showScreen = 50;
                }
            }
            #endregion Menu 15, Quitter Opton
            #region Menu 16, Exit Option
            // Entry 16 is the exit entry; down from here wraps back to entry 10.
            if (showScreen == 16)
            {
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    showScreen = 15;
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 10;
                }
                // A on the exit entry ends the program through Game.Exit, with no confirmation
                // screen.
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    Exit();
                }
            }
            #endregion Menu 16, Exit Option
            #region Menu 20, Load Game
            // Screens 20 to 22 form their own ring: down steps 20→21→22→20.
            if (showScreen == 20)
            {
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    showScreen = 22;
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 21;
                }
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;
                    // device and result are cleared before each attempt, and any exception from
                    // InitiateLoad sends the menu to screen 35.
                    device = null;
                    result = null;
                    try
                    {
                        InitiateLoad();
                    }
                    catch
                    {
                        showScreen = 35;
                    }
                }
            }
            #endregion Menu 20, Load Game
            #region Menu 21, Save Game
            // Screen 21 is the save entry of the same ring.
            if (showScreen == 21)
            {
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    showScreen = 20;
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 22;
                }
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;

                    // As for loading, the two fields are cleared first, and an exception from
                    // InitiateSave leads to screen 35.
                    device = null;
                    result = null;
                    try
                    {
                        InitiateSave();
                    }
                    catch
                    {
                        showScreen = 35;
                    }
                }
            }
            #endregion Menu 21, Save Game
            #region Menu 22, Back
            if (showScreen == 22)
            {
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    showScreen = 21;
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 20;
                }
                // Back returns to the purchase entry, screen 14, from which this ring is opened.
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;
                    showScreen = 14;
                }
            }
            #endregion Menu 22, Back
            #region Start Button Return: Menu 25, 26, 30, 35, 36, 40, 50
            // These message screens are left only on a fresh Start press. pressedA is also set, so
            // an A still held cannot trigger the entry they return to.
            if (showScreen == 25 || showScreen == 26 || showScreen == 35 || showScreen == 36)
            {
                if (!pressedStart && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    pressedA = true;
                    pressedStart = true;
                    showScreen = 14;
                }
            }
            // Screen 30, shown when a purchase cannot start, returns to the purchase entry in the
            // same way.
            if (showScreen == 30)
            {
                if (!pressedStart && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    pressedA = true;
                    pressedStart = true;
                    showScreen = 14;
                }
            }
            // Screen 40 returns to menu entry 13. Defeat, a win and End Game also land on screen
            // 40, so after a game the player arrives in the main menu at entry 13.
            if (showScreen == 40)
            {
                if (!pressedStart && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    pressedA = true;
                    pressedStart = true;
                    showScreen = 13;
                }
            }
            // Screen 50 returns to entry 15, the entry that opened it.
            if (showScreen == 50)
            {
                if (!pressedStart && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    pressedA = true;
                    pressedStart = true;
                    showScreen = 15;
                }
            }
            #endregion Start Button Return
            #region Start Button Resume: Menu 6X
            // Any screen from 60 to 69 resumes play on a fresh Start press, whichever pause entry
            // is highlighted.
            if (showScreen > 59 && showScreen < 70)
            {
                if (!pressedStart && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    showScreen = 100;
                }
            }
            #endregion Start Button Resume: Menu 6X
            #region Menu 60, Resume Game
            // Screens 60 to 62 are the in-game pause ring; A on entry 60 resumes play just as
            // Start does.
            if (showScreen == 60)
            {
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    showScreen = 62;
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 61;
                }
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;
                    showScreen = 100;
                }
            }
            #endregion Menu 60, Resume Game
            #region Menu 61, Auto-Scroll Option
            if (showScreen == 61)
            {
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    showScreen = 60;
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 62;
                }
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;

                    // Same auto-scroll toggle as entry 12, again using dice1 as the toggled-once
                    // mark.
                    dice1 = 0;

                    if (autoScrollOn)
                    {
                        dice1 = 1;
                        autoScrollOn = false;
                    }
                    if ((!autoScrollOn) && (dice1 == 0))
                    {
                        dice1 = 1;
                        autoScrollOn = true;
                    }
                }
            }
            #endregion Menu 61, Auto-Scroll Option
            #region Menu 62, End Game
            if (showScreen == 62)
            {
                if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                {
                    pressedUp = true;
                    showScreen = 61;
                }
                if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                {
                    pressedDown = true;
                    showScreen = 60;
                }
                // A on End Game queues a reset, restarts the theme, shows screen 40 and files the
                // score.
                if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                {
                    pressedA = true;

                    // The reset that clears playerScore runs only at the top of the next update,
                    // so the score is filed below from its current value first.
                    gameStart = true;
                    MediaPlayer.Play(LCDmainTheme);
                    showScreen = 40;

                    if (GameTypeA)
                    {
                        // Inserts the score into a three-place table kept highest first. Zeroing
                        // playerScore after an insert stops the later tests from filing it again
                        // lower down. For example, with A1 500, A2 300, A3 100 and a score of 400:
                        // the first test fails, 300 moves down to A3, 400 goes into A2, and the
                        // last test then sees 0 and fails.
                        if (playerScore > highScoreA1)
                        {
                            highScoreA3 = highScoreA2;
                            highScoreA2 = highScoreA1;
                            highScoreA1 = playerScore;
                            playerScore = 0;
                        }
                        if (playerScore > highScoreA2)
                        {
                            highScoreA3 = highScoreA2;
                            highScoreA2 = playerScore;
                            playerScore = 0;
                        }
                        if (playerScore > highScoreA3)
                        {
                            highScoreA3 = playerScore;
                            playerScore = 0;
                        }

                    }
                    if (!GameTypeA)
                    {
                        // Game B keeps its own three-place table and files into it with the same
                        // steps.
                        if (playerScore > highScoreB1)
                        {
                            highScoreB3 = highScoreB2;
                            highScoreB2 = highScoreB1;
                            highScoreB1 = playerScore;
                            playerScore = 0;
                        }
                        if (playerScore > highScoreB2)
                        {
                            highScoreB3 = highScoreB2;
                            highScoreB2 = playerScore;
                            playerScore = 0;
                        }
                        if (playerScore > highScoreB3)
                        {
                            highScoreB3 = playerScore;
                            playerScore = 0;
                        }

                    }
                }
            }
            #endregion Menu 62, End Game
            #region Menu 75 Purchase end Button
            // Screen 75 is reached when a trial game passes level 3. Back quits the program
            // outright. Start tries the marketplace under the same sign-in and privilege test as
            // entry 14, returning to play on success and going to screen 76 otherwise.
            if (showScreen == 75)
            {
                if (GamePad.GetState(aktiv).Buttons.Back == ButtonState.Pressed) Exit();

                if (!pressedStart && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    pressedA = true;
                    pressedStart = true;

                    SignedInGamer Player = Gamer.SignedInGamers[aktiv];
                    purchaseFail = true;
                    if (Player != null && Player.IsSignedInToLive && Player.Privileges.AllowPurchaseContent)
                    {
                        try
                        {
                            Guide.ShowMarketplace(aktiv);
                        }
                        catch
                        {
                            showScreen = 76;
                        }
                        purchaseFail = false;
                        showScreen = 100;
                    }

                    if (purchaseFail)
                    {
                        showScreen = 76;
                    }
                }
            }
            #endregion
            #region Menu 76, Purchase Failed
            // Screen 76 reports a failed purchase and returns to screen 75 on a fresh Start.
            if (showScreen == 76)
            {
                if (!pressedStart && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    pressedA = true;
                    pressedStart = true;
                    showScreen = 75;
                }
            }
            #endregion Menu 76, Purchase Failed
            #region Full Game Leaves Purchase Menus
            // Once the game is no longer in trial mode, for example after a purchase completes,
            // either purchase screen drops straight back into play.
            if ((showScreen == 75 || showScreen == 76) && !Guide.IsTrialMode)
            {
                showScreen = 100;
            }
            #endregion Full Game Leaves Purchase Menus
            #region Menu 9X
            // Screen 90 is the hold-to-pause state, entered when the left trigger passes 0.5
            // during play. Play resumes as soon as the trigger falls below 0.5.
            if ((showScreen == 90) && (GamePad.GetState(aktiv).Triggers.Left < 0.5))
            {
                showScreen = 100;
            }
            #endregion Menu 9X
            #region If Trail then Menu hack
            //Disable Full Game from limited access time
            if ((showScreen == 100) && (currentLevel > 3) && (Guide.IsTrialMode))
            {
                // A trial game that reaches level 4 or beyond is sent to the purchase screen
                // before the play region runs in this update.
                showScreen = 75;
            }
            #endregion Menu hack
            #endregion
            #region Menu 100, Game Play
            // Screen 100 is play. The steps below run once per update in a fixed order: level
            // boot, scrolling, exploration or combat input, weapon cycling, turn resolution with
            // monster moves and traps, dice resolution, map reveal, event timers and finally the
            // view flags.
            if (showScreen == 100)
            {
                // Music is stopped on every play update; the menus start the main theme again when
                // play is left.
                MediaPlayer.Stop();
                int monsterMoveDirection;
                // monsterDiceRoll serves as general scratch space below. It holds a monster group
                // count, a danger-cell offset, a wall value during the rotating trap, and a
                // banner-timer quotient.
                int monsterDiceRoll, nearbyExtraMonsters, nearbyMonsterType, nearbyDanger;

                #region New Level Boot
                // Runs once per level change. Each branch matches one level and stage: it copies
                // that stage's 625-cell layout into currentMaze, empties the object, monster and
                // movement grids, resets the explored map from mapExploreBase, and then places the
                // player, objects and monsters. A level and stage pair with no branch leaves the
                // current grids as they are.
                if (bootLevel)
                {
                    bootLevel = false;
                    // checkpoint is raised on every boot; some branches below set it again.
                    checkpoint = true;
                    combatState = false;
                    monsterDefeated = false;
                    monsterMoveTimer = 0;


                    // Level 1 stage 1 sets no playerLocation or facing, so it uses the values from
                    // the new-game reset: cell 561, facing 0.
                    if (currentLevel == 1 && currentStage == 1)
                    {
                        // 625 cells is the whole 25 × 25 grid, so the loop replaces every cell of
                        // every grid left from the previous stage.
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze11[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }
                        checkpoint = false;
                        // Object codes used across the boots: 1 key, 2 to 4 that many scrolls, 5
                        // end of the game with a 1000-point bonus, 6 potion, 7 mace, 8 axe, 9
                        // two-handed weapon. 10 to 99 is an item hidden under a value 10 higher,
                        // 100 and up is treasure worth value/100 points, and −1 is an exit taken
                        // with A. Other negative codes are traps, conveyors or stage warps. Here
                        // 11 hides a key and 500 is worth 5 points.
                        mazeObjects[504] = 11;
                        mazeObjects[471] = 500;
                        mazeObjects[347] = 11;
                        mazeObjects[212] = 7;
                        mazeObjects[69] = -1; //next level
                        mazeObjects[183] = 11;
                        mazeObjects[353] = 11;
                        mazeObjects[113] = 16;
                        // A monster code holds a group count and a type. The ones digit is the
                        // type index into the monster stat tables, and the tens digit is how many
                        // extra monsters of that type wait on the cell. So 21 means three type-1
                        // monsters.
                        if (GameTypeA)
                        {
                            mazeMonsters[505] = 1;
                            mazeMonsters[464] = 2;
                            mazeMonsters[294] = 21;
                        }
                        // Game B swaps the single type-1 monster at 505 for 11 (two of them) and
                        // the 21 at 294 for 31 (four).
                        if (!GameTypeA)
                        {
                            mazeMonsters[505] = 11;
                            mazeMonsters[464] = 2;
                            mazeMonsters[294] = 31;
                        }

                        // mazeMonsterMove selects one of the twelve monsterMoveMatrix tables for
                        // the monster on that cell; cells left at 0 never move.
                        mazeMonsterMove[464] = 1;
                        mazeMonsterMove[294] = 2;
                        // These two are the same in both game types: 11 is two type-1 monsters, 3
                        // a single type-3.
                        mazeMonsters[108] = 11;
                        mazeMonsters[289] = 3;

                    }

                    // From here on every stage sets its own entry cell and facing; this one starts
                    // at 562 facing north.
                    if (currentLevel == 2 && currentStage == 1)
                    {
                        playerLocation = 562;
                        playerFacing = 0;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze21[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        // For example, 12 is two type-2 monsters and 34 is four type-4 monsters.
                        if (GameTypeA)
                        {
                            mazeMonsters[382] = 12;
                            mazeMonsters[405] = 4;
                            mazeMonsters[116] = 12;
                            mazeMonsters[287] = 3;
                            mazeMonsters[296] = 34;
                            mazeMonsters[368] = 4;
                            // 12 at cells 288 and 109 hides two scrolls each; Game B uses 13,
                            // which hides three scrolls each.
                            mazeObjects[288] = 12;
                            mazeObjects[109] = 12;
                            // Game B raises the treasure on the same cells, here from 500 to 700
                            // and 800, worth 7 and 8 points.
                            mazeObjects[91] = 500;
                            mazeObjects[472] = 500;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[382] = 22;
                            mazeMonsters[405] = 4;
                            mazeMonsters[116] = 5;
                            mazeMonsters[287] = 3;
                            mazeMonsters[296] = 34;
                            mazeMonsters[368] = 14;
                            mazeObjects[288] = 13;
                            mazeObjects[109] = 13;
                            mazeObjects[91] = 700;
                            mazeObjects[472] = 800;
                        }

                        // Three monsters patrol on patterns 3 and 4; the others stay where they
                        // are placed.
                        mazeMonsterMove[382] = 3;
                        mazeMonsterMove[405] = 4;
                        mazeMonsterMove[368] = 4;

                        // Cell 405 starts with both a patrolling monster and a hidden key, and
                        // cell 296 with a monster and a hidden potion.
                        mazeObjects[405] = 11;
                        mazeObjects[296] = 16;
                        // Codes below −9 are stage warps, taken just by stepping on the cell: −22
                        // loads level 2 stage 2 and −23 loads level 2 stage 3.
                        mazeObjects[152] = -22;
                        mazeObjects[71] = -23;
                    }
                    if (currentLevel == 2 && currentStage == 2)
                    {
                        // Stage 2 of level 2 starts at 172 facing west.
                        playerLocation = 172;
                        playerFacing = 3;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze22[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }
                        checkpoint = true;
                        if (GameTypeA)
                        {
                            mazeMonsters[370] = 5;
                            mazeMonsters[357] = 13;
                            mazeMonsters[216] = 3;
                            mazeMonsters[260] = 13;
                            mazeMonsters[441] = 3;
                            mazeMonsters[513] = 3;
                            mazeObjects[369] = 600;
                            mazeObjects[371] = 600;
                            mazeObjects[382] = 900;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[370] = 5;
                            mazeMonsters[357] = 13;
                            mazeMonsters[216] = 3;
                            mazeMonsters[260] = 13;
                            mazeMonsters[441] = 13;
                            mazeMonsters[513] = 13;
                            mazeObjects[369] = 800;
                            mazeObjects[371] = 800;
                            mazeObjects[382] = 1100;
                        }

                        mazeMonsterMove[382] = 5;
                        // Each −2 cell raises a wall on the cell north of it the first time the
                        // player stands there.
                        mazeObjects[154] = -2;
                        mazeObjects[457] = -2;
                        mazeObjects[337] = -2;
                        mazeObjects[341] = -2;
                        // 16 hides a potion and 11 a key; the −1 at 552 is the A-button exit to
                        // level 3.
                        mazeObjects[345] = 16;
                        mazeObjects[69] = 11;
                        mazeObjects[552] = -1;
                    }
                    if (currentLevel == 2 && currentStage == 3)
                    {
                        // Stage 3 of level 2 starts at 570 facing north.
                        playerLocation = 570;
                        playerFacing = 0;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze23[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        if (GameTypeA)
                        {
                            mazeMonsters[495] = 22;
                            mazeMonsters[257] = 4;
                            mazeMonsters[263] = 3;
                            mazeMonsters[485] = 14;
                            mazeMonsters[295] = 4;
                            mazeMonsters[455] = 22;
                            mazeObjects[147] = 16;
                            mazeObjects[245] = 200;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[495] = 32;
                            mazeMonsters[257] = 14;
                            mazeMonsters[263] = 3;
                            mazeMonsters[485] = 14;
                            mazeMonsters[295] = 14;
                            mazeMonsters[455] = 32;
                            mazeObjects[147] = 16;
                            mazeObjects[245] = 300;
                        }

                        // Only the monster at 485 patrols in this stage, on pattern 6.
                        mazeMonsterMove[485] = 6;
                        checkpoint = true;

                        // Six −2 cells, each raising the wall north of itself once, plus two
                        // hidden keys and the exit at 552.
                        mazeObjects[207] = -2;
                        mazeObjects[357] = -2;
                        mazeObjects[210] = -2;
                        mazeObjects[360] = -2;
                        mazeObjects[213] = -2;
                        mazeObjects[363] = -2;
                        mazeObjects[438] = 11;
                        mazeObjects[365] = 11;
                        mazeObjects[552] = -1;
                    }

                    // Level 3 stage 1 starts at 312 facing north.
                    if (currentLevel == 3 && currentStage == 1)
                    {
                        playerLocation = 312;
                        playerFacing = 0;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze31[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }
                        if (GameTypeA)
                        {
                            mazeMonsters[546] = 6;
                            mazeMonsters[407] = 14;
                            mazeMonsters[536] = 6;
                            mazeMonsters[256] = 6;
                            mazeMonsters[83] = 5;
                            mazeMonsters[228] = 15;
                            mazeObjects[84] = 500;
                            mazeObjects[513] = 800;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[546] = 6;
                            mazeMonsters[407] = 24;
                            mazeMonsters[536] = 6;
                            mazeMonsters[256] = 6;
                            mazeMonsters[83] = 15;
                            mazeMonsters[228] = 25;
                            mazeObjects[84] = 800;
                            mazeObjects[513] = 1000;
                        }

                        mazeMonsterMove[536] = 6;
                        mazeMonsterMove[256] = 6;

                        mazeObjects[257] = 11;
                        // The axe at 546 shares its cell with a stationary type-6 monster, so
                        // stepping there starts that fight before the axe can be picked up with A.
                        mazeObjects[546] = 8;
                        // −6 cells are rotating-wall traps; −32, −33 and −34 warp to stages 2, 3
                        // and 4 of level 3.
                        mazeObjects[480] = -6;
                        mazeObjects[317] = -6;
                        mazeObjects[477] = -32;
                        mazeObjects[55] = -33;
                        mazeObjects[222] = -34;
                    }
                    if (currentLevel == 3 && currentStage == 2)
                    {
                        // Stage 2 of level 3 starts at 497 facing west.
                        playerLocation = 497;
                        playerFacing = 3;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze32[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        if (GameTypeA)
                        {
                            mazeMonsters[86] = 5;
                            mazeMonsters[558] = 5;
                            mazeMonsters[393] = 14;
                            mazeMonsters[564] = 3;
                            mazeMonsters[185] = 24;
                            mazeObjects[395] = 600;
                            mazeObjects[564] = 600;
                            mazeObjects[406] = 400;
                            mazeObjects[408] = 400;
                            mazeObjects[555] = 400;
                            mazeObjects[385] = 16;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[86] = 15;
                            mazeMonsters[558] = 15;
                            mazeMonsters[393] = 24;
                            mazeMonsters[564] = 3;
                            mazeMonsters[185] = 24;
                            mazeObjects[395] = 900;
                            mazeObjects[564] = 900;
                            mazeObjects[406] = 600;
                            mazeObjects[408] = 600;
                            mazeObjects[555] = 600;
                            mazeObjects[385] = 16;
                        }

                        // The two roaming monsters at 86 and 558 use patterns 7 and 8.
                        mazeMonsterMove[86] = 7;
                        mazeMonsterMove[558] = 8;
                        mazeObjects[260] = -6;
                        mazeObjects[263] = -6;
                        mazeObjects[310] = -6;
                        mazeObjects[488] = -6;
                        mazeObjects[493] = -6;
                        // The A-button exit for this stage is at 80, after five rotating-wall
                        // traps.
                        mazeObjects[80] = -1;
                    }
                    if (currentLevel == 3 && currentStage == 3)
                    {
                        // Stage 3 of level 3 starts at 555 facing north; three of its monsters
                        // share pattern 9.
                        playerLocation = 555;
                        playerFacing = 0;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze33[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        if (GameTypeA)
                        {
                            mazeMonsters[233] = 24;
                            mazeMonsters[408] = 14;
                            mazeMonsters[133] = 5;
                            mazeMonsters[245] = 24;
                            mazeMonsters[81] = 32;
                            mazeMonsters[452] = 5;
                            mazeMonsters[191] = 14;
                            mazeMonsters[366] = 32;
                            mazeObjects[241] = 1100;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[233] = 24;
                            mazeMonsters[408] = 24;
                            mazeMonsters[133] = 5;
                            mazeMonsters[245] = 34;
                            mazeMonsters[81] = 32;
                            mazeMonsters[452] = 5;
                            mazeMonsters[191] = 14;
                            mazeMonsters[366] = 32;
                            mazeObjects[241] = 1600;
                        }

                        mazeMonsterMove[408] = 9;
                        mazeMonsterMove[133] = 9;
                        mazeMonsterMove[233] = 9;
                        mazeObjects[187] = 11;
                        mazeObjects[103] = -2;
                        // A negative value in the monster grid is a teleporter: stepping on 128
                        // moves the player to cell 402.
                        mazeMonsters[128] = -402;
                        mazeObjects[552] = -1;
                    }

                    // Stage 4 of level 3 starts at 202 facing east.
                    if (currentLevel == 3 && currentStage == 4)
                    {
                        playerLocation = 202;
                        playerFacing = 1;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze34[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        if (GameTypeA)
                        {
                            mazeMonsters[180] = 5;
                            mazeMonsters[331] = 5;
                            mazeMonsters[540] = 3;
                            mazeMonsters[542] = 14;
                            mazeMonsters[544] = 5;
                            mazeMonsters[364] = 22;
                            mazeMonsters[431] = 14;
                            mazeMonsters[283] = 14;
                            mazeMonsters[284] = 14;
                            mazeMonsters[237] = 32;
                            mazeMonsters[240] = 3;
                            mazeMonsters[464] = 5;
                            // 14 at 457 hides four scrolls, 16 at 188 a potion and 13 at 411 three
                            // scrolls.
                            mazeObjects[457] = 14;
                            mazeObjects[188] = 16;
                            mazeObjects[411] = 13;
                            mazeObjects[190] = 500;
                            mazeObjects[287] = 600;
                            mazeObjects[289] = 800;
                            mazeObjects[463] = 800;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[180] = 5;
                            mazeMonsters[331] = 5;
                            mazeMonsters[540] = 13;
                            mazeMonsters[542] = 34;
                            mazeMonsters[544] = 5;
                            mazeMonsters[364] = 32;
                            mazeMonsters[431] = 24;
                            mazeMonsters[283] = 14;
                            mazeMonsters[284] = 24;
                            mazeMonsters[237] = 32;
                            mazeMonsters[240] = 13;
                            mazeMonsters[464] = 15;
                            mazeObjects[457] = 14;
                            mazeObjects[188] = 16;
                            mazeObjects[411] = 13;
                            mazeObjects[190] = 800;
                            mazeObjects[287] = 1100;
                            mazeObjects[289] = 1300;
                            mazeObjects[463] = 1300;
                        }

                        mazeMonsterMove[180] = 3;
                        mazeMonsterMove[331] = 3;
                        // This stage ends at the A-button exit on 545.
                        mazeObjects[545] = -1;
                    }

                    if (currentLevel == 4 && currentStage == 1)
                    {
                        // Level 4 stage 1 starts at 567 facing north.
                        playerLocation = 567;
                        playerFacing = 0;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze41[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }
                        if (GameTypeA)
                        {
                            mazeMonsters[392] = 7;
                            mazeMonsters[545] = 15;
                            mazeMonsters[390] = 24;
                            mazeMonsters[408] = 5;
                            mazeMonsters[456] = 7;
                            mazeMonsters[453] = 5;
                            mazeMonsters[281] = 7;
                            mazeMonsters[309] = 15;
                            mazeMonsters[313] = 6;
                            mazeMonsters[244] = 7;
                            mazeObjects[469] = 400;
                            mazeObjects[308] = 600;
                            mazeObjects[306] = 14;
                            mazeObjects[458] = 16;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[392] = 7;
                            mazeMonsters[545] = 25;
                            mazeMonsters[390] = 34;
                            mazeMonsters[408] = 15;
                            mazeMonsters[456] = 7;
                            mazeMonsters[453] = 25;
                            mazeMonsters[281] = 17;
                            mazeMonsters[309] = 25;
                            mazeMonsters[313] = 16;
                            mazeMonsters[244] = 7;
                            mazeObjects[469] = 600;
                            mazeObjects[308] = 900;
                            mazeObjects[306] = 14;
                            mazeObjects[458] = 16;
                        }

                        mazeMonsterMove[408] = 4;
                        // Eight teleporters. Each negative value is the destination cell, so the
                        // one at 369 sends the player to 388.
                        mazeMonsters[369] = -388;
                        mazeMonsters[540] = -536;
                        mazeMonsters[386] = -381;
                        mazeMonsters[528] = -153;
                        mazeMonsters[156] = -234;
                        mazeMonsters[158] = -163;
                        mazeMonsters[316] = -319;
                        mazeMonsters[169] = -88;
                        // −42 and −43 warp to stages 2 and 3 of level 4.
                        mazeObjects[61] = -42;
                        mazeObjects[65] = -43;
                    }
                    if (currentLevel == 4 && currentStage == 2)
                    {
                        // Level 4 stage 2 starts at 572 facing north.
                        playerLocation = 572;
                        playerFacing = 0;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze42[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        if (GameTypeA)
                        {
                            mazeMonsters[391] = 15;
                            mazeMonsters[477] = 7;
                            mazeMonsters[107] = 7;
                            mazeObjects[468] = 700;
                            mazeObjects[443] = 16;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[391] = 35;
                            mazeMonsters[477] = 17;
                            mazeMonsters[107] = 7;
                            mazeObjects[468] = 1000;
                            mazeObjects[443] = 16;
                        }

                        mazeMonsterMove[391] = 4;
                        mazeObjects[427] = 11;
                        // −2 raises the wall north of 480, and −3 the wall east of 458.
                        mazeObjects[480] = -2;
                        mazeObjects[458] = -3;
                        // The teleporters at 444, 341, 388 and 513 send the player to 157, 555,
                        // 559 and 358.
                        mazeMonsters[444] = -157;
                        mazeMonsters[341] = -555;
                        mazeMonsters[388] = -559;
                        mazeMonsters[513] = -358;
                        mazeObjects[459] = -6;
                        mazeObjects[455] = -6;
                        // Five cells send the player to 572, the cell where this stage begins; 459
                        // and 455 also carry a rotating-wall trap in the object grid.
                        mazeMonsters[459] = -572;
                        mazeMonsters[455] = -572;
                        mazeMonsters[529] = -572;
                        mazeMonsters[508] = -572;
                        mazeMonsters[382] = -572;
                        mazeObjects[82] = -1;
                    }
                    if (currentLevel == 4 && currentStage == 3)
                    {
                        // Stage 3 of level 4 starts at 552 facing north.
                        playerLocation = 552;
                        playerFacing = 0;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze43[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        if (GameTypeA)
                        {
                            mazeMonsters[378] = 7;
                            mazeMonsters[311] = 15;
                            mazeMonsters[167] = 34;
                            mazeMonsters[538] = 13;
                            mazeMonsters[540] = 15;
                            mazeMonsters[544] = 7;
                            mazeMonsters[546] = 6;
                            mazeObjects[513] = 500;
                            mazeObjects[515] = 500;
                            mazeObjects[519] = 500;
                            mazeObjects[521] = 500;
                            mazeObjects[507] = 16;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[378] = 7;
                            mazeMonsters[311] = 25;
                            mazeMonsters[167] = 34;
                            mazeMonsters[538] = 33;
                            mazeMonsters[540] = 35;
                            mazeMonsters[544] = 17;
                            mazeMonsters[546] = 16;
                            mazeObjects[513] = 700;
                            mazeObjects[515] = 700;
                            mazeObjects[519] = 700;
                            mazeObjects[521] = 700;
                            mazeObjects[507] = 16;
                        }

                        mazeObjects[506] = 11;
                        mazeObjects[233] = 11;
                        // Conveyor cells: −7 carries the player north, −8 south and −9 west, one
                        // cell per 20-update countdown.
                        mazeObjects[505] = -7;
                        mazeObjects[480] = -7;
                        mazeObjects[455] = -7;
                        mazeObjects[430] = -7;
                        mazeObjects[341] = -7;
                        mazeObjects[316] = -7;
                        mazeObjects[291] = -7;
                        mazeObjects[266] = -7;
                        mazeObjects[240] = -8;
                        mazeObjects[265] = -8;
                        mazeObjects[290] = -8;
                        mazeObjects[315] = -8;
                        mazeObjects[340] = -8;
                        mazeObjects[332] = -9;
                        mazeObjects[333] = -9;
                        mazeObjects[334] = -9;
                        mazeObjects[335] = -9;
                        mazeObjects[336] = -9;
                        mazeObjects[337] = -9;
                        mazeObjects[338] = -9;
                        mazeObjects[186] = -8;
                        mazeObjects[211] = -8;
                        // The exit for this stage is at 111.
                        mazeObjects[111] = -1;
                    }

                    //W5
                    if (currentLevel == 5 && currentStage == 1)
                    {
                        // Level 5 holds only the monster at 257 on pattern 10, a −2 wall trigger
                        // at 335 and the exit at 164.
                        playerLocation = 510;
                        playerFacing = 0;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze51[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }


                        if (GameTypeA)
                        {
                            mazeMonsters[257] = (8);
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[257] = (8);
                        }
                        mazeMonsterMove[257] = 10;
                        mazeObjects[335] = -2;
                        mazeObjects[164] = -1;
                    }

                    // W6-10
                    if ((currentLevel == 6 || currentLevel == 7 || currentLevel == 8 || currentLevel == 9 || currentLevel == 10) && currentStage == 1)
                    {
                        // Levels 6 to 10 all reuse one layout with no monsters or items, only the
                        // exit at 235, so each of them is crossed the same way.
                        playerLocation = 232;
                        playerFacing = 1;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze61to101[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        mazeObjects[235] = -1;
                    }

                    // W11
                    if (currentLevel == 11 && currentStage == 1)
                    {
                        // Level 11 starts at 302 facing north; object 9 at 311 is the two-handed
                        // weapon and 243 is the exit.
                        playerLocation = 302;
                        playerFacing = 0;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze111[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        if (GameTypeA)
                        {
                            mazeMonsters[235] = 15;
                            mazeMonsters[389] = 6;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[235] = 25;
                            mazeMonsters[389] = 16;
                        }

                        mazeObjects[311] = 9;
                        mazeObjects[243] = -1;
                    }

                    // W12
                    if (currentLevel == 12 && currentStage == 1)
                    {
                        // Level 12 stage 1 starts at 530 facing north.
                        playerLocation = 530;
                        playerFacing = 0;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze121[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        if (GameTypeA)
                        {
                            mazeMonsters[78] = 7;
                            mazeMonsters[305] = 34;
                            mazeMonsters[404] = 5;
                            mazeMonsters[138] = 24;
                            mazeMonsters[314] = 25;
                            mazeMonsters[341] = 25;
                            mazeMonsters[336] = 7;
                            mazeMonsters[567] = 15;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[78] = 7;
                            mazeMonsters[305] = 34;
                            mazeMonsters[404] = 15;
                            mazeMonsters[138] = 34;
                            mazeMonsters[314] = 35;
                            mazeMonsters[341] = 35;
                            mazeMonsters[336] = 17;
                            mazeMonsters[567] = 25;
                        }

                        // 11 hides a key, −2 cells raise walls, −7 cells are northbound conveyors,
                        // −122 at 572 warps to level 12 stage 2, and 469 is the exit.
                        mazeObjects[410] = 11;
                        mazeObjects[486] = -2;
                        mazeObjects[490] = -2;
                        mazeObjects[102] = -7;
                        mazeObjects[127] = -7;
                        mazeObjects[152] = -7;
                        mazeObjects[105] = -7;
                        mazeObjects[130] = -7;
                        mazeObjects[572] = -122;
                        mazeObjects[469] = -1;
                    }
                    if (currentLevel == 12 && currentStage == 2)
                    {
                        // Stage 2 of level 12 starts at 552 facing east; the type-8 monster at 287
                        // patrols on pattern 11.
                        playerLocation = 552;
                        playerFacing = 1;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze122[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        if (GameTypeA)
                        {
                            mazeMonsters[477] = 16;
                            mazeMonsters[430] = 33;
                            mazeMonsters[458] = 34;
                            mazeMonsters[287] = 8;
                            mazeMonsters[374] = 15;
                            mazeMonsters[516] = 6;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[477] = 26;
                            mazeMonsters[430] = 33;
                            mazeMonsters[458] = 34;
                            mazeMonsters[287] = 8;
                            mazeMonsters[374] = 25;
                            mazeMonsters[516] = 6;
                        }

                        mazeMonsterMove[287] = 11;

                        mazeObjects[391] = -2;
                        mazeObjects[269] = -1;
                    }

                    // W13
                    if (currentLevel == 13 && currentStage == 1)
                    {
                        // Level 13 starts at 540 facing north.
                        playerLocation = 540;
                        playerFacing = 0;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze131[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        if (GameTypeA)
                        {
                            mazeMonsters[510] = 6;
                            mazeMonsters[347] = 17;
                            mazeMonsters[284] = 6;
                            mazeMonsters[336] = 6;
                            mazeMonsters[288] = 6;
                            mazeMonsters[340] = 6;
                            mazeObjects[296] = 500;
                            mazeObjects[321] = 600;
                            mazeObjects[346] = 500;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[510] = 6;
                            mazeMonsters[347] = 27;
                            mazeMonsters[284] = 16;
                            mazeMonsters[336] = 16;
                            mazeMonsters[288] = 16;
                            mazeMonsters[340] = 16;
                            mazeObjects[296] = 700;
                            mazeObjects[321] = 800;
                            mazeObjects[346] = 700;
                        }

                        // All five patrolling monsters here share pattern 12 and the same shared
                        // step index, so they move in lockstep.
                        mazeMonsterMove[510] = 12;
                        mazeMonsterMove[284] = 12;
                        mazeMonsterMove[336] = 12;
                        mazeMonsterMove[288] = 12;
                        mazeMonsterMove[340] = 12;

                        // 11 hides a key, 16 a potion and 13 three scrolls; 331 is the exit.
                        mazeObjects[532] = 11;
                        mazeObjects[454] = 16;
                        mazeObjects[297] = 13;
                        mazeObjects[322] = 13;
                        mazeObjects[331] = -1;
                    }

                    // W14
                    if (currentLevel == 14 && currentStage == 1)
                    {
                        // Level 14 starts at 505 facing north.
                        playerLocation = 505;
                        playerFacing = 0;
                        for (int i = 0; i < 625; i++)
                        {
                            currentMaze[i] = Maze141[i];
                            mazeObjects[i] = 0;
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                            mazeExits[i] = 0;
                            mapExplored[i] = mapExploreBase[i];
                        }

                        if (GameTypeA)
                        {
                            mazeMonsters[481] = 27;
                            mazeMonsters[432] = 16;
                            mazeMonsters[382] = 8;
                            mazeMonsters[339] = 8;
                            mazeMonsters[114] = 9;
                            // 800 at 290 is worth 8 points, and 1100 in Game B is worth 11.
                            mazeObjects[290] = 800;
                        }
                        if (!GameTypeA)
                        {
                            mazeMonsters[481] = 37;
                            mazeMonsters[432] = 26;
                            mazeMonsters[382] = 8;
                            mazeMonsters[339] = 18;
                            mazeMonsters[114] = 9;
                            mazeObjects[290] = 1100;
                        }

                        mazeObjects[190] = 16;
                        mazeObjects[238] = 13;
                        // Level 14 places no −1 exit. Its 15 at 89 is an end object hidden under
                        // code 5: the first A reveals it, and a second A ends the game with the
                        // 1000-point bonus.
                        mazeObjects[89] = 15;
                    }
                }
                #endregion New Level Boot
                // playerMoved marks a completed turn in this update. A step, a pass with B, or the
                // end of a move pause sets it, and it drives the monster moves and trap checks
                // below.
                playerMoved = false;
                #region Screen Scrolling
                // The bumpers scroll the screen between the maze view at 0 and the panel at
                // maxScreenScroll. While forcedScroll is set (combat, level-up, pickup banners)
                // the presses are latched but do not scroll.
                if (!pressedBumper &&
                    (GamePad.GetState(aktiv).Buttons.RightShoulder == ButtonState.Pressed))
                {
                    // pressedBumper is shared by both bumpers, so holding one makes the other do
                    // nothing until both are released.
                    pressedBumper = true;
                    if (!forcedScroll)
                    {
                        scrollDown = true;
                        scrollUp = false;
                    }
                }
                if (!pressedBumper &&
                    (GamePad.GetState(aktiv).Buttons.LeftShoulder == ButtonState.Pressed))
                {
                    pressedBumper = true;
                    if (!forcedScroll)
                    {
                        scrollUp = true;
                        scrollDown = false;
                    }
                }
                if ((GamePad.GetState(aktiv).Buttons.RightShoulder == ButtonState.Released) &&
                    (GamePad.GetState(aktiv).Buttons.LeftShoulder == ButtonState.Released))
                {
                    pressedBumper = false;
                }

                // Scrolling moves 20 per update and locks controls until it lands, so a full sweep
                // takes maxScreenScroll/20 updates, rounded up. The final step clamps to the exact
                // end value that the control sections test for.
                if (scrollDown)
                {
                    screenScroll += 20;
                    controlLock = true;
                    if (screenScroll > maxScreenScroll - 1)
                    {
                        screenScroll = maxScreenScroll;
                        scrollDown = false;
                        controlLock = false;
                    }
                }
                // Scrolling up mirrors scrolling down and clamps to 0, the position the
                // exploration controls require.
                if (scrollUp)
                {
                    screenScroll -= 20;
                    controlLock = true;
                    if (screenScroll < 1)
                    {
                        screenScroll = 0;
                        scrollUp = false;
                        controlLock = false;
                    }
                }
                #endregion Screen Scrolling
                #region Game Controls
                pressedControls = false;
                // Play releases its latches here in the same way the menus do.
                if ((GamePad.GetState(aktiv).DPad.Left == ButtonState.Released) && (GamePad.GetState(aktiv).ThumbSticks.Left.X >= -0.5))
                {
                    pressedLeft = false;
                }
                if ((GamePad.GetState(aktiv).DPad.Right == ButtonState.Released) && (GamePad.GetState(aktiv).ThumbSticks.Left.X <= 0.5))
                {
                    pressedRight = false;
                }
                if ((GamePad.GetState(aktiv).DPad.Up == ButtonState.Released) && (GamePad.GetState(aktiv).ThumbSticks.Left.Y <= 0.5))
                {
                    pressedUp = false;
                }
                if ((GamePad.GetState(aktiv).DPad.Down == ButtonState.Released) && (GamePad.GetState(aktiv).ThumbSticks.Left.Y >= -0.5))
                {
                    pressedDown = false;
                }
                if (GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
                {
                    pressedA = false;
                }
                if (GamePad.GetState(aktiv).Buttons.B == ButtonState.Released)
                {
                    pressedB = false;
                }
                if (GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
                // Movement, pickups and lock opening work only with the screen fully at the top
                // and controls unlocked.
                if (!controlLock && screenScroll == 0)
                {
                    //=====  Pass Turn  =====
                    if (!pressedB && (GamePad.GetState(aktiv).Buttons.B == ButtonState.Pressed))
                    {
                        // B passes the turn: playerMoved lets the monsters move while the player
                        // stays put. The left, right and up latches are also set, so the same
                        // press cannot turn or step as well.
                        playerMoved = true;
                        pressedB = true;
                        pressedA = true;
                        pressedLeft = true;
                        pressedRight = true;
                        pressedUp = true;
                    }
                    //=====  Action / Get Stuff  =====
                    if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                    {
                        // −1 is an exit. A raises bootLevel and moves to stage 1 of the next
                        // level, which is built at the start of the next update. The rest of the A
                        // handling below still runs in this update against the old grids.
                        if (mazeObjects[playerLocation] == -1)
                        {
                            bootLevel = true;
                            currentLevel++;
                            currentStage = 1;
                            checkpoint = true;
                            confirmSound.Play(soundVolume, pitch, pan);
                        }

                        #region Getting Keys
                        // A key is taken only while fewer than 9 are held; at 9 it stays on the
                        // floor.
                        if (mazeObjects[playerLocation] == 1 && playerKeys < 9) //key
                        {
                            pressedA = true;
                            playerKeys++;
                            oneItemGetSound.Play(soundVolume, pitch, pan);
                            mazeObjects[playerLocation] = 0;
                            // With auto-scroll on, a pickup forces the screen down to the panel,
                            // locks controls and starts a 200-update banner handled in Event
                            // Timers. The scrolling itself starts on the next update, because the
                            // scrolling region has already run.
                            if (autoScrollOn)
                            {
                                forcedScroll = true;
                                controlLock = true;
                                scrollDown = true;
                                keyEventTimer = 200;
                            }
                        }


                        // Objects 2 to 4 add that many scrolls, capped at 9; holding 8 and picking
                        // up 3 leaves 9.
                        if (mazeObjects[playerLocation] > 1 && mazeObjects[playerLocation] < 5) //scroll
                        {
                            pressedA = true;
                            playerScrolls = playerScrolls + mazeObjects[playerLocation];
                            if (mazeObjects[playerLocation] == 2)
                            {
                                twoItemGetSound.Play(soundVolume, pitch, pan);
                            }
                            if (mazeObjects[playerLocation] == 3)
                            {
                                threeItemGetSound.Play(soundVolume, pitch, pan);
                            }
                            if (mazeObjects[playerLocation] == 4)
                            {
                                fourItemGetSound.Play(soundVolume, pitch, pan);
                            }
                            if (playerScrolls > 9) playerScrolls = 9;
                            mazeObjects[playerLocation] = 0;
                            if (autoScrollOn)
                            {
                                forcedScroll = true;
                                controlLock = true;
                                scrollDown = true;
                                scrollEventTimer = 200;
                            }
                        }

                        // A potion, like a key, is left on the floor when 9 are already held.
                        if (mazeObjects[playerLocation] == 6 && playerPotions < 9) //potion
                        {
                            pressedA = true;
                            playerPotions++;
                            oneItemGetSound.Play(soundVolume, pitch, pan);
                            mazeObjects[playerLocation] = 0;
                            if (autoScrollOn)
                            {
                                forcedScroll = true;
                                controlLock = true;
                                scrollDown = true;
                                potionEventTimer = 200;
                            }
                        }

                        // Object 5 ends the game: 1000 points, the win loop on gameWinEventTimer,
                        // and playerDeadTimer 400. When that timer expires, Event Timers leaves
                        // play for screen 40 and files the score.
                        if (!pressedA && mazeObjects[playerLocation] == 5) //end
                        {
                            pressedA = true;
                            playerScore += 1000;
                            mazeObjects[playerLocation] = 0;
                            forcedScroll = true;
                            controlLock = true;
                            scrollDown = true;
                            gameWinEventTimer = 60;
                            playerDeadTimer = 400;
                            winSound.Play(soundVolume, pitch, pan);
                        }

                        // Weapons only set their inventory slot; they are chosen for combat
                        // through Switch Weapons.
                        if (!pressedA && mazeObjects[playerLocation] == 7) //mace
                        {
                            playerInventory[1] = 1;
                            pressedA = true;
                            mazeObjects[playerLocation] = 0;
                            weaponGetSound.Play(soundVolume, pitch, pan);
                            if (autoScrollOn)
                            {
                                forcedScroll = true;
                                controlLock = true;
                                scrollDown = true;
                                maceEventTimer = 200;
                            }
                        }
                        if (!pressedA && mazeObjects[playerLocation] == 8) // axe
                        {
                            playerInventory[2] = 1;
                            pressedA = true;
                            mazeObjects[playerLocation] = 0;
                            weaponGetSound.Play(soundVolume, pitch, pan);
                            if (autoScrollOn)
                            {
                                forcedScroll = true;
                                controlLock = true;
                                scrollDown = true;
                                axeEventTimer = 200;
                            }
                        }
                        if (!pressedA && mazeObjects[playerLocation] == 9) //2handed
                        {
                            playerInventory[3] = 1;
                            pressedA = true;
                            mazeObjects[playerLocation] = 0;
                            weaponGetSound.Play(soundVolume, pitch, pan);
                            if (autoScrollOn)
                            {
                                forcedScroll = true;
                                controlLock = true;
                                scrollDown = true;
                                zweiEventTimer = 200;
                            }
                        }

                        // Values from 10 up: below 100 the cell holds an item hidden under a value
                        // 10 higher, and A reveals it by subtracting 10, so 11 becomes a key and
                        // 16 a potion. From 100 up the value is treasure worth value/100 points,
                        // so 1100 gives 11.
                        if (!pressedA && (mazeObjects[playerLocation]) > 9) //money
                        {
                            pressedA = true;
                            // pressedA is already set, and the item tests above have already run
                            // for this update, so a revealed item is left for the next press.
                            if (mazeObjects[playerLocation] < 100)
                            {
                                mazeObjects[playerLocation] = mazeObjects[playerLocation] - 10;
                                confirmSound.Play(soundVolume, pitch, pan);
                            }
                            if (mazeObjects[playerLocation] > 99)
                            {
                                playerScore += mazeObjects[playerLocation] / 100;
                                mazeObjects[playerLocation] = 0;
                                moneyGetSound.Play(soundVolume, pitch, pan);
                                if (autoScrollOn)
                                {
                                    forcedScroll = true;
                                    controlLock = true;
                                    scrollDown = true;
                                    scoreEventTimer = 200;
                                }
                            }
                        }
                        #endregion Getting Stuffs

                        #region Use Lock
                        // With a key in hand, A on a locked door (maze value 2) in the facing cell
                        // turns it into floor and spends one key. Facing 0 looks at −25, 1 at +1,
                        // 2 at +25 and 3 at −1. Each branch sets pressedA, so one press opens at
                        // most one door.
                        if (!pressedA && playerFacing == 0 && playerKeys > 0)
                        {
                            if (currentMaze[playerLocation - 25] == 2)
                            {
                                currentMaze[playerLocation - 25] = 0;
                                playerKeys--;
                                pressedA = true;
                                confirmSound.Play(soundVolume, pitch, pan);
                            }
                        }

                        if (!pressedA && playerFacing == 1 && playerKeys > 0)
                        {
                            if (currentMaze[playerLocation + 1] == 2)
                            {
                                currentMaze[playerLocation + 1] = 0;
                                playerKeys--;
                                pressedA = true;
                                confirmSound.Play(soundVolume, pitch, pan);
                            }
                        }

                        if (!pressedA && playerFacing == 2 && playerKeys > 0)
                        {
                            if (currentMaze[playerLocation + 25] == 2)
                            {
                                currentMaze[playerLocation + 25] = 0;
                                playerKeys--;
                                pressedA = true;
                                confirmSound.Play(soundVolume, pitch, pan);
                            }
                        }

                        if (!pressedA && playerFacing == 3 && playerKeys > 0)
                        {
                            if (currentMaze[playerLocation - 1] == 2)
                            {
                                currentMaze[playerLocation - 1] = 0;
                                playerKeys--;
                                pressedA = true;
                                confirmSound.Play(soundVolume, pitch, pan);
                            }
                        }
                        #endregion Use Lock
                        // The press is consumed whatever happened, and the turn and step latches
                        // are set, so A can never also turn or move the player in the same press.
                        pressedA = true;
                        pressedLeft = true;
                        pressedRight = true;
                        pressedUp = true;
                    }

                    //=====  Turn  =====
                    if (!pressedLeft && (GamePad.GetState(aktiv).DPad.Left == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.X < -0.5))
                    {
                        // A turn sets every other latch, so one press only turns and never also
                        // steps.
                        pressedLeft = true;
                        pressedRight = true;
                        pressedUp = true;
                        pressedA = true;
                        // Turning left steps counter-clockwise, 0 north → 3 west → 2 south → 1
                        // east; from 0 it wraps to 3.
                        playerFacing--;
                        if (playerFacing < 0) playerFacing = 3;
                    }
                    if (!pressedRight && (GamePad.GetState(aktiv).DPad.Right == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.X > 0.5))
                    {
                        pressedLeft = true;
                        pressedRight = true;
                        pressedUp = true;
                        pressedA = true;
                        // Turning right steps 0 → 1 → 2 → 3 and wraps from 3 back to 0.
                        playerFacing++;
                        if (playerFacing > 3) playerFacing = 0;
                    }
                    //=====  Slow Down So Player Can't Go To Fast  =====
                    if (pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                    {
                        // While up stays held after a step, this repeats the step. The step sets
                        // holdUpTimer to 1, and the timer passes 45 on the 45th update after,
                        // freeing the latch so the move block just below walks again in that same
                        // update. Holding up therefore walks one cell every 45 updates.
                        holdUpTimer++;
                        if (holdUpTimer > 45)
                        {
                            holdUpTimer = 0;
                            pressedUp = false;
                        }
                    }
                    //=====  Move Forward  =====
                    if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                    {
                        pressedLeft = true;
                        pressedRight = true;
                        pressedUp = true;
                        pressedA = true;
                        holdUpTimer = 1;
                        // Only maze value 0 can be walked on. A wall (1), a locked door (2) or any
                        // other value blocks the step, and the press is then spent without a turn.
                        if (playerFacing == 0)
                        {
                            if (currentMaze[playerLocation - 25] == 0)
                            {
                                playerLocation = playerLocation - 25;
                                playerMoved = true;
                                // Clearing trapFlag on a real step lets a rotating-wall trap fire
                                // again on the next arrival; a pass with B does not clear it.
                                trapFlag = false;
                            }
                        }
                        if (playerFacing == 1)
                        {
                            if (currentMaze[playerLocation + 1] == 0)
                            {
                                playerLocation++;
                                playerMoved = true;
                                trapFlag = false;
                            }
                        }
                        if (playerFacing == 2)
                        {
                            if (currentMaze[playerLocation + 25] == 0)
                            {
                                playerLocation = playerLocation + 25;
                                playerMoved = true;
                                trapFlag = false;
                            }
                        }
                        if (playerFacing == 3)
                        {
                            if (currentMaze[playerLocation - 1] == 0)
                            {
                                playerLocation--;
                                playerMoved = true;
                                trapFlag = false;
                            }
                        }
                    }                    
                }

                #region Combat Control Commands
                // Combat and level-up input is read only with the panel fully scrolled down and
                // controls unlocked. Left and right pick a weapon here even outside combat.
                if (!controlLock && screenScroll == maxScreenScroll)
                {
                    #region Selecting current weapon while in combat
                    // Left or right only records the direction in switchWeapon and locks controls;
                    // Switch Weapons does the cycling.
                    if (!pressedLeft && (GamePad.GetState(aktiv).DPad.Left == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.X < -0.5))
                    {
                        pressedLeft = true;
                        pressedRight = true;
                        pressedUp = true;
                        pressedDown = true;
                        pressedA = true;
                        // controlLock stays on until Switch Weapons reaches an owned slot, and it
                        // blocks further input meanwhile.
                        controlLock = true;
                        switchWeapon = -1;
                    }
                    if (!pressedRight && (GamePad.GetState(aktiv).DPad.Right == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.X > 0.5))
                    {
                        pressedLeft = true;
                        pressedRight = true;
                        pressedUp = true;
                        pressedDown = true;
                        pressedA = true;
                        controlLock = true;
                        switchWeapon = 1;
                    }
                    #endregion Selecting current weapon while in combat
                    #region Combat
                    if (combatState)
                    {
                        #region Selecting combat option
                        // combatChoice cycles 1 Attack, 2 Scroll, 3 Potion, wrapping at both ends.
                        if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                        {
                            pressedLeft = true;
                            pressedRight = true;
                            pressedUp = true;
                            pressedDown = true;
                            pressedA = true;
                            combatChoice++;
                            if (combatChoice > 3) combatChoice = 1;
                        }
                        if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                        {
                            pressedLeft = true;
                            pressedRight = true;
                            pressedUp = true;
                            pressedDown = true;
                            pressedA = true;
                            combatChoice--;
                            if (combatChoice < 1) combatChoice = 3;
                        }
                        #endregion Selecting combat option
                        #region Enter selection
                        // Confirming sets every latch, so the chosen action cannot repeat until A
                        // is released.
                        if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                        {
                            pressedLeft = true;
                            pressedRight = true;
                            pressedUp = true;
                            pressedDown = true;
                            pressedA = true;


                            //Attack
                            if (combatChoice == 1 && intendWeaponSelect == 0)
                            {
                                // When intendWeaponSelect is 0, Attack starts a 61-update dice
                                // roll with controls locked. The outcome is applied in Game Play
                                // when diceRollTimer runs out.
                                controlLock = true;
                                diceRollTimer = 61;
                                combatDiceRoll = true;
                            }
                            //Scroll
                            if (combatChoice == 2)
                            {
                                // The error sound is limited through soundTimer to once per 60
                                // updates.
                                if (playerScrolls < 1 && soundTimer < 1)
                                {
                                    errorSound.Play(soundVolume, pitch, pan);
                                    soundTimer = 60;
                                }
                                if (playerScrolls > 0)
                                {
                                    controlLock = true;
                                    diceRollTimer = 61;
                                    combatDiceRoll = true;
                                    // The scroll is spent when the roll starts, before its outcome
                                    // is known.
                                    playerScrolls--;
                                }
                            }
                            //Potion
                            if (combatChoice == 3)
                            {
                                // A potion heals half of END, rounded down, with no dice roll,
                                // capped at END; with END 13 and HP 4 it gives 4 + 6 = 10. At full
                                // HP the error sound plays and the potion is kept.
                                if ((playerPotions < 1 || playerHP == playerEND) && soundTimer < 1)
                                {
                                    errorSound.Play(soundVolume, pitch, pan);
                                    soundTimer = 60;
                                }
                                if (playerPotions > 0 && playerHP < playerEND)
                                {
                                    playerPotions--;
                                    confirmSound.Play(soundVolume, pitch, pan);
                                    playerHP += playerEND / 2;
                                    if (playerHP > playerEND) playerHP = playerEND;
                                }
                            }
                        }
                        #endregion Enter selection
                    }
                    #endregion Combat
                    #region Level Up
                    // While the level-up menu is open, levelUpTimer loops 0 to 60, and up and down
                    // cycle levelUpChoice through 1 to 3.
                    if (levelUp)
                    {
                        levelUpTimer++;
                        if (levelUpTimer > 60) levelUpTimer = 0;
                        if (!pressedDown && (GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5))
                        {
                            pressedLeft = true;
                            pressedRight = true;
                            pressedUp = true;
                            pressedDown = true;
                            pressedA = true;
                            levelUpChoice++;
                            if (levelUpChoice > 3) levelUpChoice = 1;
                        }
                        if (!pressedUp && (GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed || GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5))
                        {
                            pressedLeft = true;
                            pressedRight = true;
                            pressedUp = true;
                            pressedDown = true;
                            pressedA = true;
                            levelUpChoice--;
                            if (levelUpChoice < 1) levelUpChoice = 3;
                        }
                        if (!pressedA && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
                        {
                            // Each choice closes the menu and releases forcedScroll. Choice 1 adds
                            // one STR, 2 adds one INT, and 3 adds two END together with two HP, so
                            // current HP rises with the new cap.
                            if (levelUpChoice == 1)
                            {
                                levelUpChoice = 0;
                                levelUp = false;
                                forcedScroll = false;
                                playerSTR++;
                                confirmSound.Play(soundVolume, pitch, pan);
                            }
                            if (levelUpChoice == 2)
                            {
                                levelUpChoice = 0;
                                levelUp = false;
                                forcedScroll = false;
                                playerINT++;
                                confirmSound.Play(soundVolume, pitch, pan);
                            }
                            if (levelUpChoice == 3)
                            {
                                levelUpChoice = 0;
                                levelUp = false;
                                forcedScroll = false;
                                playerEND += 2;
                                playerHP += 2;
                                confirmSound.Play(soundVolume, pitch, pan);
                            }
                        }
                    }
                    #endregion Level Up                    
                }
                #endregion Combat Controls Set
                #endregion Game Controls
                #region Switch Weapons
                // Steps weaponSelect by switchWeapon once per update, wrapping through 0 to 3, and
                // keeps the control lock until it lands on an owned slot. For example, with sword
                // (0) and axe (2) owned, left from 0 gives 3, which is not owned, and on the next
                // update 2, where it stops.
                if (switchWeapon != 0)
                {
                    weaponSelect = weaponSelect + switchWeapon;
                    if (weaponSelect > 3)
                    {
                        weaponSelect = 0;
                    }
                    if (weaponSelect < 0)
                    {
                        weaponSelect = 3;
                    }

                    if (playerInventory[weaponSelect] == 1)
                    {
                        switchWeapon = 0;
                        controlLock = false;
                    }
                }
                #endregion Switch Weapons
                #region Game Play
                // A completed turn ends the previous fight state and clears checkpoint; dice4 is
                // zeroed as well.
                if (playerMoved)
                {
                    checkpoint = false;
                    monsterDefeated = false;
                    dice4 = 0;
                    combatState = false;
                }
                // After a turn on an empty cell, a monster in the facing neighbour freezes the
                // turn. movePause 31 locks controls and, because movePause is no longer 0, holds
                // off monster movement.
                if (playerMoved && mazeMonsters[playerLocation] == 0 && movePause == 0)
                {
                    // The facing offsets are the same as for moving: 0 is −25, 1 is +1, 2 is +25
                    // and 3 is −1.
                    if (playerFacing == 0 && mazeMonsters[playerLocation - 25] > 0)
                    {
                        movePause = 31;
                        controlLock = true;
                    }
                    if (playerFacing == 1 && mazeMonsters[playerLocation + 1] > 0)
                    {
                        movePause = 31;
                        controlLock = true;
                    }
                    if (playerFacing == 2 && mazeMonsters[playerLocation + 25] > 0)
                    {
                        movePause = 31;
                        controlLock = true;
                    }
                    if (playerFacing == 3 && mazeMonsters[playerLocation - 1] > 0)
                    {
                        movePause = 31;
                        controlLock = true;
                    }
                }

                // The pause counts down from the update in which it is set. When it reaches 0, 30
                // updates after the step, controls unlock and playerMoved is raised again, so the
                // monster moves below run in that update.
                if (movePause > 0)
                {
                    movePause--;
                    if (movePause < 1)
                    {
                        controlLock = false;
                        playerMoved = true;
                    }
                }

                // Monsters move only after a turn in which the player is not standing on a monster
                // and no pause is pending.
                if (playerMoved && mazeMonsters[playerLocation] == 0 && movePause == 0)
                {
                    #region Monster Movements
                    // Move flags are cleared for each turn; they mark only the cells that receive
                    // a monster during this pass.
                    for (int i = 0; i < 625; i++)
                    {
                        mazeMonsterMoveFlag[i] = 0;
                    }
                    for (int i = 0; i < 625; i++)
                    {
                        monsterMoveDirection = 0;
                        // The scan runs upward through the cells, so a monster moved to a higher
                        // index would be met again later in the same pass. The flag on its new
                        // cell makes the scan skip it, giving each monster at most one move per
                        // turn.
                        if ((mazeMonsterMove[i] > 0) && (mazeMonsterMoveFlag[i] == 0))
                        {
                            if (mazeMonsterMove[i] == 1)
                            {
                                // All monsters read their pattern table at the same shared step,
                                // monsterMoveTimer, so every table needs at least 20 entries. Each
                                // entry is an offset added to the cell index.
                                monsterMoveDirection = monsterMoveMatrix1[monsterMoveTimer];
                            }
                            if (mazeMonsterMove[i] == 2)
                            {
                                monsterMoveDirection = monsterMoveMatrix2[monsterMoveTimer];
                            }
                            if (mazeMonsterMove[i] == 3)
                            {
                                monsterMoveDirection = monsterMoveMatrix3[monsterMoveTimer];
                            }
                            if (mazeMonsterMove[i] == 4)
                            {
                                monsterMoveDirection = monsterMoveMatrix4[monsterMoveTimer];
                            }
                            if (mazeMonsterMove[i] == 5)
                            {
                                monsterMoveDirection = monsterMoveMatrix5[monsterMoveTimer];
                            }
                            if (mazeMonsterMove[i] == 6)
                            {
                                monsterMoveDirection = monsterMoveMatrix6[monsterMoveTimer];
                            }
                            if (mazeMonsterMove[i] == 7)
                            {
                                monsterMoveDirection = monsterMoveMatrix7[monsterMoveTimer];
                            }
                            if (mazeMonsterMove[i] == 8)
                            {
                                monsterMoveDirection = monsterMoveMatrix8[monsterMoveTimer];
                            }
                            if (mazeMonsterMove[i] == 9)
                            {
                                monsterMoveDirection = monsterMoveMatrix9[monsterMoveTimer];
                            }
                            if (mazeMonsterMove[i] == 10)
                            {
                                monsterMoveDirection = monsterMoveMatrix10[monsterMoveTimer];
                            }
                            if (mazeMonsterMove[i] == 11)
                            {
                                monsterMoveDirection = monsterMoveMatrix11[monsterMoveTimer];
                            }
                            if (mazeMonsterMove[i] == 12)
                            {
                                monsterMoveDirection = monsterMoveMatrix12[monsterMoveTimer];
                            }

                            // The monster code and its pattern are copied to the target cell,
                            // which is flagged, and then the source cell is emptied.
                            mazeMonsters[i + monsterMoveDirection] = mazeMonsters[i];
                            mazeMonsterMove[i + monsterMoveDirection] = mazeMonsterMove[i];
                            mazeMonsterMoveFlag[i + monsterMoveDirection] = 1;
                            
                            mazeMonsters[i] = 0;
                            mazeMonsterMove[i] = 0;
                            mazeMonsterMoveFlag[i] = 0;
                         }
                    }
                    // The shared step advances once per monster turn and wraps after 20, so every
                    // pattern repeats every 20 turns.
                    monsterMoveTimer++;
                    if (monsterMoveTimer > 19) monsterMoveTimer = 0;
                    #endregion Monster Movements                   
                }                
                // Combat starts when the player's cell holds a monster, whether the player walked
                // in or a monster moved onto the player earlier in this update. The code is split
                // into group count and type: 34 gives monsterDiceRoll 3 and type 4, that is four
                // type-4 monsters, and monsterHP is read from monsterHPStat for type 4.
                if (!combatState && mazeMonsters[playerLocation] > 0)   //Player walks right into monsters
                {
                    combatState = true;
                    controlLock = true;
                    forcedScroll = true;
                    scrollDown = true;
                    battleSound.Play(soundVolume, pitch, pan);                    
                    monsterDiceRoll = mazeMonsters[playerLocation] / 10;
                    monsterType = mazeMonsters[playerLocation] - (monsterDiceRoll * 10);
                    combatChoice = 1;
                    monsterHP = monsterHPStat[monsterType];
                }
                // The danger gauge takes the highest threat among the 21 cells reached by the
                // dangerMatrix offsets from the player. Each monster's monsterDanger value is
                // divided, as an integer, by that cell's dangerDistanceMod, so a value of 9 on a
                // cell whose modifier is 2 gives 4. Teleporters, which are negative, are skipped.
                dangerLevel = 0;
                for (int i = 0; i < 21; i++)
                {
                    monsterDiceRoll = dangerMatrix[i];
                    if (mazeMonsters[playerLocation + monsterDiceRoll] > 0)  //To get the gauge in screen
                    {
                        nearbyExtraMonsters = mazeMonsters[playerLocation + monsterDiceRoll] / 10;
                        nearbyMonsterType = mazeMonsters[playerLocation + monsterDiceRoll] - (nearbyExtraMonsters * 10);
                        nearbyDanger = monsterDanger[nearbyMonsterType] / dangerDistanceMod[i];                        
                        if (dangerLevel < nearbyDanger) dangerLevel = nearbyDanger;
                    }
                }

                // −2 and −3 raise a wall (1) north or east of the trigger cell and then clear the
                // trigger, so each fires once. The wall sound shares the 60-update soundTimer
                // limit.
                if (mazeObjects[playerLocation] == -2)
                {
                    currentMaze[playerLocation - 25] = 1;
                    mazeObjects[playerLocation] = 0;
                    if (soundTimer < 1)
                    {
                        wallMoveSound.Play(soundVolume, pitch, pan);
                        soundTimer = 60;
                    }
                }

                if (mazeObjects[playerLocation] == -3)
                {
                    currentMaze[playerLocation + 1] = 1;
                    mazeObjects[playerLocation] = 0;
                    if (soundTimer < 1)
                    {
                        wallMoveSound.Play(soundVolume, pitch, pan);
                        soundTimer = 60;
                    }
                }
                // A rotating-wall trap turns the four walls around the player a quarter turn
                // clockwise. North takes the west value, west the south, south the east, and east
                // the old north, held meanwhile in monsterDiceRoll. trapFlag stops it from turning
                // again until the player steps onto a cell.
                if (mazeObjects[playerLocation] == -6 && playerMoved == true && trapFlag == false)
                {
                    monsterDiceRoll = currentMaze[playerLocation - 25];
                    currentMaze[playerLocation - 25] = currentMaze[playerLocation - 1];
                    currentMaze[playerLocation - 1] = currentMaze[playerLocation + 25];
                    currentMaze[playerLocation + 25] = currentMaze[playerLocation + 1];
                    currentMaze[playerLocation + 1] = monsterDiceRoll;
                    if (soundTimer < 1)
                    {
                        wallMoveSound.Play(soundVolume, pitch, pan);
                        soundTimer = 60;
                    }
                    trapFlag = true;
                }

                // Standing on a conveyor starts a 20-update countdown with controls locked; the
                // carry itself happens in Graphics Switches when conveyerTimer reaches 0.
                if ((mazeObjects[playerLocation] == -7 ||
                        mazeObjects[playerLocation] == -8 ||
                        mazeObjects[playerLocation] == -9)
                        && conveyerTimer < 1)
                {
                    conveyerTimer = 20;
                    controlLock = true;
                    if (soundTimer < 1)
                    {
                        conveyerSound.Play(soundVolume, pitch, pan);
                        soundTimer = 60;
                    }

                }

                // A negative monster value is a teleporter whose destination is the value negated:
                // −388 moves the player to cell 388 and starts a 30-update animation with controls
                // locked.
                if (mazeMonsters[playerLocation] < 0)
                {
                    playerLocation = mazeMonsters[playerLocation] * -1;
                    teleportTimer = 30;
                    controlLock = true;
                    teleportSound.Play(soundVolume, pitch, pan);
                }

                #region Next Level
                // Codes below −9 encode a warp as −(level × 10 + stage). −23 gives level 23 / 10 =
                // 2 and stage 23 − 20 = 3; −122 gives level 12, stage 2. The stage is built on the
                // next update.
                if (mazeObjects[playerLocation] < -9) //Next Level
                {
                    bootLevel = true;

                    wallMoveSound.Play(soundVolume, pitch, pan);
                    currentLevel = (mazeObjects[playerLocation] * -1 /10);
                    currentStage = mazeObjects[playerLocation] * -1 - (currentLevel * 10);
                    checkpoint = true;
                }
                #endregion Next Level
                // The roll lasts 61 updates. At 60, 50, 40, 30, 20 and 10 all four dice are
                // rerolled to values from 1 to 6, so the dice rolled at 10 are the ones that
                // count.
                if (combatDiceRoll)
                {
                    diceRollTimer--;
                    if (diceRollTimer == 60 || diceRollTimer == 50 || diceRollTimer == 40 || diceRollTimer == 30 || diceRollTimer == 20 || diceRollTimer == 10)
                    {
                        dice1 = generator.Next(6);
                        dice1++;
                        dice2 = generator.Next(6);
                        dice2++;
                        dice3 = generator.Next(6);
                        dice3++;
                        dice4 = generator.Next(6);
                        dice4++;
                    }
                    // When the timer runs out the roll resolves: dice1 + dice2 for the player
                    // against dice3 + dice4 for the monster, plus the stats for the chosen action.
                    if (diceRollTimer < 1)
                    {
                        combatDiceRoll = false;
                        diceRollTimer = 0;
                        damageRating = 0;
                        controlLock = false;
                        playerAttack = dice1 + dice2;
                        monsterAttack = dice3 + dice4;
                        // Attack adds STR and a weapon modifier, looked up by monster type,
                        // against the monster's skill. For example, dice 4 + 3 with STR 12 and a
                        // modifier of 1 give 20, while dice 2 + 3 with a skill of 4 give 9.
                        if (combatChoice == 1) //Attack
                        {
                            playerAttack += playerSTR;
                            monsterAttack += monsterSkillStat[monsterType];
                            if (weaponSelect == 0)
                            {
                                playerAttack += monsterSwordMod[monsterType];
                            }
                            if (weaponSelect == 1)
                            {
                                playerAttack += monsterMaceMod[monsterType];
                            }
                            if (weaponSelect == 2)
                            {
                                playerAttack += monsterAxeMod[monsterType];
                            }
                            if (weaponSelect == 3)
                            {
                                playerAttack += monsterZweiMod[monsterType];
                            }
                        }
                        // A scroll pits INT against the monster's INT stat, with no weapon
                        // modifier.
                        if (combatChoice == 2) //Scroll
                        {
                            playerAttack += playerINT;
                            monsterAttack += monsterIntStat[monsterType];
                        }

                        // In an attack the player loses 1 HP on a lower total, and 1 more when the
                        // monster's total is at least double; ties go to the player. In the
                        // example above 20 ≥ 18, so the monster loses 2 HP.
                        if (playerAttack < monsterAttack && combatChoice == 1)
                        {
                            playerHP--;
                            playerIsHitSound.Play(hitSoundVolume, pitch, pan);
                            if (monsterAttack >= (playerAttack * 2))
                            {
                                playerHP--;
                            }
                        }
                        if (playerAttack >= monsterAttack && combatChoice == 1)
                        {
                            monsterHP--;
                            enemyIsHitSound.Play(hitSoundVolume, pitch, pan);
                            if (playerAttack >= (monsterAttack * 2))
                            {
                                monsterHP--;
                            }
                        }
                        // A failed scroll costs only 1 HP with no double penalty, while a
                        // successful one deals 2 damage, or 4 on a doubled total.
                        if (playerAttack < monsterAttack && combatChoice == 2)
                        {
                            playerHP--;
                            playerIsHitSound.Play(hitSoundVolume, pitch, pan);
                        }
                        if (playerAttack >= monsterAttack && combatChoice == 2)
                        {
                            monsterHP -=2;
                            enemyIsHitSound.Play(hitSoundVolume, pitch, pan);
                            if (playerAttack >= (monsterAttack * 2))
                            {
                                monsterHP-=2;
                            }
                        }
                        // At 0 HP the player is down. Controls lock, and when playerDeadTimer 600
                        // runs out in Event Timers, play is left for screen 40 and the score is
                        // filed.
                        if (playerHP < 1)
                        {
                            playerDefeated = true;
                            playerDeadTimer = 600;
                            controlLock = true;
                        }
                        // Beating one monster takes 10 off the cell's code and grants its XP.
                        // While the code stays positive, the next monster of the group steps in at
                        // full HP. 21 becomes 11, then 1, then −9, which ends the group, clears
                        // the cell and ends combat.
                        if (monsterHP < 1)
                        {
                            mazeMonsters[playerLocation] = mazeMonsters[playerLocation] - 10;
                            playerEXP += monsterXP[monsterType];
                            if (mazeMonsters[playerLocation] > 0)
                            {
                                // The next monster uses the same type, since only the ones digit
                                // of the code names it.
                                monsterHP = monsterHPStat[monsterType];
                            }
                            if (mazeMonsters[playerLocation] < 1)
                            {
                                mazeMonsters[playerLocation] = 0;
                                monsterDefeated = true;
                                combatState = false;
                                forcedScroll = false;
                                // Level-up is checked only after a whole group is cleared, and
                                // each check grants at most one level; surplus EXP carries over.
                                // If levelUpMatrix[playerLevel] were 10, 14 EXP would leave 4 and
                                // open the level-up menu.
                                if (playerEXP >= levelUpMatrix[playerLevel])
                                {
                                    playerEXP -= levelUpMatrix[playerLevel];
                                    playerLevel++;
                                    forcedScroll = true;
                                    levelUp = true;
                                    // forcedScroll keeps the panel down until a stat is chosen,
                                    // and levelUpChoice starts on STR.
                                    levelUpChoice = 1;
                                }
                            }
                        }
                    }
                }
                #endregion Game Play
                #region Map Exploration State
                // The player's cell and its eight neighbours are marked explored on every update.
                mapExplored[playerLocation] = 1;
                mapExplored[playerLocation + 1] = 1;
                mapExplored[playerLocation - 1] = 1;
                mapExplored[playerLocation + 25] = 1;
                mapExplored[playerLocation - 25] = 1;
                mapExplored[playerLocation + 26] = 1;
                mapExplored[playerLocation - 26] = 1;
                mapExplored[playerLocation + 24] = 1;
                mapExplored[playerLocation - 24] = 1;
                #endregion Map Exploration State
                #region Event Timers With Auto-Scroll
                // Each pickup banner counts down 200 updates with the screen held down. The blink
                // flag follows timer / 50: 199–150 give 3 (off), 149–100 give 2 (on), 99–50 give 1
                // (off) and 49–0 give 0 (on).
                if (keyEventTimer > 0)
                {
                    keyEventTimer--;
                    forcedScroll = true;
                    monsterDiceRoll = keyEventTimer / 50;
                    keyBlink = false;
                    switch (monsterDiceRoll)
                    {
                        case 6:
                        case 4:
                        case 2:
                        case 0:
                            keyBlink = true;
                            break;
                    }
                    // The lock is released here, but the scroll back up locks controls again on
                    // the following updates until the screen reaches the top.
                    if (keyEventTimer < 1)
                    {
                        forcedScroll = false;
                        controlLock = false;
                        keyBlink = false;
                        scrollUp = true;
                    }
                }
                // The scroll, potion, score and three weapon banners below use the same timing as
                // the key banner.
                if (scrollEventTimer > 0)
                {
                    scrollEventTimer--;
                    forcedScroll = true;
                    monsterDiceRoll = scrollEventTimer / 50;
                    scrollBlink = false;
                    switch (monsterDiceRoll)
                    {
                        case 6:
                        case 4:
                        case 2:
                        case 0:
                            scrollBlink = true;
                            break;
                    }
                    if (scrollEventTimer < 1)
                    {
                        forcedScroll = false;
                        controlLock = false;
                        scrollBlink = false;
                        scrollUp = true;
                    }
                }
                if (potionEventTimer > 0)
                {
                    potionEventTimer--;
                    forcedScroll = true;
                    monsterDiceRoll = potionEventTimer / 50;
                    potionBlink = false;
                    switch (monsterDiceRoll)
                    {
                        case 6:
                        case 4:
                        case 2:
                        case 0:
                            potionBlink = true;
                            break;
                    }
                    if (potionEventTimer < 1)
                    {
                        forcedScroll = false;
                        controlLock = false;
                        potionBlink = false;
                        scrollUp = true;
                    }
                }
                if (scoreEventTimer > 0)
                {
                    scoreEventTimer--;
                    forcedScroll = true;
                    monsterDiceRoll = scoreEventTimer / 50;
                    scoreBlink = false;
                    switch (monsterDiceRoll)
                    {
                        case 6:
                        case 4:
                        case 2:
                        case 0:
                            scoreBlink = true;
                            break;
                    }
                    if (scoreEventTimer < 1)
                    {
                        forcedScroll = false;
                        controlLock = false;
                        scoreBlink = false;
                        scrollUp = true;
                    }
                }
                if (maceEventTimer > 0)
                {
                    maceEventTimer--;
                    forcedScroll = true;
                    monsterDiceRoll = maceEventTimer / 50;
                    maceBlink = false;
                    switch (monsterDiceRoll)
                    {
                        case 6:
                        case 4:
                        case 2:
                        case 0:
                            maceBlink = true;
                            break;
                    }
                    if (maceEventTimer < 1)
                    {
                        forcedScroll = false;
                        controlLock = false;
                        maceBlink = false;
                        scrollUp = true;
                    }
                }
                if (axeEventTimer > 0)
                {
                    axeEventTimer--;
                    forcedScroll = true;
                    monsterDiceRoll = axeEventTimer / 50;
                    axeBlink = false;
                    switch (monsterDiceRoll)
                    {
                        case 6:
                        case 4:
                        case 2:
                        case 0:
                            axeBlink = true;
                            break;
                    }
                    if (axeEventTimer < 1)
                    {
                        forcedScroll = false;
                        controlLock = false;
                        axeBlink = false;
                        scrollUp = true;
                    }
                }
                if (zweiEventTimer > 0)
                {
                    zweiEventTimer--;
                    forcedScroll = true;
                    monsterDiceRoll = zweiEventTimer / 50;
                    zweiBlink = false;
                    switch (monsterDiceRoll)
                    {
                        case 6:
                        case 4:
                        case 2:
                        case 0:
                            zweiBlink = true;
                            break;
                    }
                    if (zweiEventTimer < 1)
                    {
                        forcedScroll = false;
                        controlLock = false;
                        zweiBlink = false;
                        scrollUp = true;
                    }
                }
                // Once started, the win timer counts down and jumps back to 61 each time it falls
                // below 2, so it loops until the playerDeadTimer expiry below clears it.
                if (gameWinEventTimer > 0)
                {
                    gameWinEventTimer--;
                    if (gameWinEventTimer < 2) gameWinEventTimer = 61;
                }
                // soundTimer limits the error, wall and conveyor sounds to one per 60 updates.
                if (soundTimer > 0) soundTimer--;
                // playerDeadTimer serves both defeat (600) and a win (400). On expiry the game
                // leaves play for screen 40, restarts the theme and files the score into the same
                // three-place tables as End Game.
                if (playerDeadTimer > 0)
                {
                    playerDeadTimer--;
                    if (playerDeadTimer < 1)
                    {
                        playerDeadTimer = 0;
                        gameWinEventTimer = 0;
                        playerDefeated = false;
                        showScreen = 40;
                        MediaPlayer.Play(LCDmainTheme);

                        
                        if (GameTypeA)
                        {
                            if (playerScore > highScoreA1)
                            {
                                highScoreA3 = highScoreA2;
                                highScoreA2 = highScoreA1;
                                highScoreA1 = playerScore;
                                playerScore = 0;
                            }
                            if (playerScore > highScoreA2)
                            {
                                highScoreA3 = highScoreA2;
                                highScoreA2 = playerScore;
                                playerScore = 0;
                            }
                            if (playerScore > highScoreA3)
                            {
                                highScoreA3 = playerScore;
                                playerScore = 0;
                            }

                        }
                        if (!GameTypeA)
                        {
                            if (playerScore > highScoreB1)
                            {
                                highScoreB3 = highScoreB2;
                                highScoreB2 = highScoreB1;
                                highScoreB1 = playerScore;
                                playerScore = 0;
                            }
                            if (playerScore > highScoreB2)
                            {
                                highScoreB3 = highScoreB2;
                                highScoreB2 = playerScore;
                                playerScore = 0;
                            }
                            if (playerScore > highScoreB3)
                            {
                                highScoreB3 = playerScore;
                                playerScore = 0;
                            }

                        }
                    }
                }
                #endregion Event Timers With Auto-Scroll
                #region Graphics Switches
                // The view flags are rebuilt from scratch on every update. Flags 39 and 41 to 45
                // describe the player's own cell: an object above 6, an exit, a key, scrolls, the
                // end object, and a potion.
                for (int i = 0; i < 46; i++)
                {
                    elementsOnOff[i] = 0;
                }
                if (mazeObjects[playerLocation] > 6)
                {
                    elementsOnOff[39] = 1;
                }
                if (mazeObjects[playerLocation] == -1)
                {
                    elementsOnOff[41] = 1;
                }
                if (mazeObjects[playerLocation] == 1)
                {
                    elementsOnOff[42] = 1;
                }
                if (mazeObjects[playerLocation] > 1 && mazeObjects[playerLocation] < 5)
                {
                    elementsOnOff[43] = 1;
                }
                if (mazeObjects[playerLocation] == 5)
                {
                    elementsOnOff[44] = 1;
                }
                if (mazeObjects[playerLocation] == 6)
                {
                    elementsOnOff[45] = 1;
                }
                // Each facing reads the same relative cells, rotated. Facing north: ahead −25, two
                // ahead −50, left −1, right +1, ahead-left −26, ahead-right −24, two-ahead-left
                // −51, two-ahead-right −49. Flag 38 marks an object above 5 ahead and flag 40 an
                // exit ahead.
                if (playerFacing == 0)
                {
                    if (mazeObjects[playerLocation - 25] > 5)
                    {
                        elementsOnOff[38] = 1;
                    }
                    if (mazeObjects[playerLocation - 25] == -1)
                    {
                        elementsOnOff[40] = 1;
                    }
                    // Flags 32 to 34 are the monsters in the row ahead (left, centre, right);
                    // flags 35 to 37 are those in the player's own row.
                    if (mazeMonsters[playerLocation - 26] > 0)
                    {
                        elementsOnOff[32] = 1;
                    }
                    if (mazeMonsters[playerLocation - 25] > 0)
                    {
                        elementsOnOff[33] = 1;
                    }
                    if (mazeMonsters[playerLocation - 24] > 0)
                    {
                        elementsOnOff[34] = 1;
                    }
                    if (mazeMonsters[playerLocation - 1] > 0)
                    {
                        elementsOnOff[35] = 1;
                    }
                    if (mazeMonsters[playerLocation] > 0)
                    {
                        elementsOnOff[36] = 1;
                    }
                    if (mazeMonsters[playerLocation + 1] > 0)
                    {
                        elementsOnOff[37] = 1;
                    }



                    // Walls are checked from far to near, and nearer walls switch off flags set
                    // for farther ones, so the order of these blocks matters.
                    if (currentMaze[playerLocation - 51] > 0)       //Wall 1
                    {
                        elementsOnOff[25] = 1;                      //wide
                        elementsOnOff[26] = 1;                      //wide
                        elementsOnOff[15] = 1;                      //narrow
                        elementsOnOff[21] = 1;                      //narrow tile
                        elementsOnOff[22] = 1;                      //narrow tile
                    }
                    if (currentMaze[playerLocation - 49] > 0)       //Wall 1+2+3
                    {
                        elementsOnOff[27] = 1;                      //wide
                        elementsOnOff[28] = 1;                      //wide
                        elementsOnOff[16] = 1;                      //narrow
                        elementsOnOff[23] = 1;                      //narrow tile
                        elementsOnOff[24] = 1;                      //narrow tile
                    }
                    // A wall two cells straight ahead hides the wide far-side pieces set just
                    // above.
                    if (currentMaze[playerLocation - 50] > 0)       //Wall 2
                    {
                        elementsOnOff[13] = 1;                      //far end
                        elementsOnOff[14] = 1;                      //far end
                        elementsOnOff[15] = 1;                      //narrow
                        elementsOnOff[16] = 1;                      //narrow

                        elementsOnOff[25] = 0;                      //turn wides off
                        elementsOnOff[26] = 0;
                        elementsOnOff[27] = 0;
                        elementsOnOff[28] = 0;
                    }

                    // Diagonal walls just ahead-left or ahead-right replace the far narrow tiles
                    // with near pieces and light the door-on-middle pieces.
                    if (currentMaze[playerLocation - 26] > 0)       //wide 1
                    {
                        elementsOnOff[17] = 1;                      //wide
                        elementsOnOff[18] = 1;                      //wide
                        elementsOnOff[15] = 1;                      //narrow
                        elementsOnOff[3] = 1;                       //middle
                        elementsOnOff[9] = 1;                       //door on middle
                        elementsOnOff[10] = 1;                      //door on middle                        
                        elementsOnOff[21] = 0;                      //turn off wide narrows
                        elementsOnOff[22] = 0;                      //turn off wide narrows
                    }
                    if (currentMaze[playerLocation - 24] > 0)       //wide 2
                    {
                        elementsOnOff[16] = 1;                      //narrow
                        elementsOnOff[19] = 1;                      //wide
                        elementsOnOff[20] = 1;                      //wide
                        elementsOnOff[4] = 1;                       //middle
                        elementsOnOff[11] = 1;                      //door on middle
                        elementsOnOff[12] = 1;                      //door on middle                        
                        elementsOnOff[23] = 0;                      //turn off wide narrows
                        elementsOnOff[24] = 0;                      //turn off wide narrows
                    }

                    // A wall directly ahead hides everything beyond it: far and diagonal walls,
                    // the three forward monster flags, and the object and exit ahead. When that
                    // wall is a locked door (2), the far-end door pieces are lit instead.
                    if (currentMaze[playerLocation - 25] > 0)       //Middle
                    {
                        elementsOnOff[1] = 1;                       //far end
                        elementsOnOff[2] = 1;                       //far end
                        elementsOnOff[3] = 1;
                        elementsOnOff[4] = 1;

                        elementsOnOff[25] = 0;                      //wall 1 wides off
                        elementsOnOff[26] = 0;
                        elementsOnOff[27] = 0;
                        elementsOnOff[28] = 0;
                        elementsOnOff[13] = 0;                      //wall 2 narrows off
                        elementsOnOff[14] = 0;
                        elementsOnOff[15] = 0;
                        elementsOnOff[16] = 0;
                        elementsOnOff[17] = 0;                      //wide1 off
                        elementsOnOff[18] = 0;
                        elementsOnOff[19] = 0;                      //wide2 off
                        elementsOnOff[20] = 0;
                        elementsOnOff[21] = 0;
                        elementsOnOff[22] = 0;
                        elementsOnOff[23] = 0;
                        elementsOnOff[24] = 0;
                        elementsOnOff[32] = 0;                      //monsters
                        elementsOnOff[33] = 0;
                        elementsOnOff[34] = 0;
                        elementsOnOff[38] = 0;                      //obect off
                        elementsOnOff[40] = 0;
                        if (currentMaze[playerLocation - 25] == 2)
                        {
                            elementsOnOff[13] = 1;                  //far end
                            elementsOnOff[29] = 1;                  //door on far end
                            elementsOnOff[15] = 1;
                            elementsOnOff[16] = 1;
                        }
                    }

                    // A wall right beside the player replaces the door-on-middle pieces from the
                    // diagonal checks; a value of 2 there adds the side-door flag, 30 on the left
                    // and 31 on the right.
                    if (currentMaze[playerLocation - 1] > 0)
                    {
                        elementsOnOff[3] = 1;
                        elementsOnOff[5] = 1;
                        elementsOnOff[6] = 1;
                        elementsOnOff[9] = 0;
                        elementsOnOff[10] = 0;
                        if (currentMaze[playerLocation - 1] == 2)
                        {
                            elementsOnOff[30] = 1;
                        }
                    }
                    if (currentMaze[playerLocation + 1] > 0)
                    {
                        elementsOnOff[4] = 1;
                        elementsOnOff[7] = 1;
                        elementsOnOff[8] = 1;
                        elementsOnOff[11] = 0;
                        elementsOnOff[12] = 0;
                        if (currentMaze[playerLocation + 1] == 2)
                        {
                            elementsOnOff[31] = 1;
                        }
                    }
                }

                // Facing east: ahead +1, two ahead +2, left −25, right +25, ahead-left −24,
                // ahead-right +26, two-ahead-left −23, two-ahead-right +27. The flag logic is the
                // same as for facing north.
                if (playerFacing == 1)
                {
                    if (mazeObjects[playerLocation + 1] > 5)
                    {
                        elementsOnOff[38] = 1;
                    }
                    if (mazeObjects[playerLocation + 1] == -1)
                    {
                        elementsOnOff[40] = 1;
                    }
                    if (mazeMonsters[playerLocation - 24] > 0)
                    {
                        elementsOnOff[32] = 1;
                    }
                    if (mazeMonsters[playerLocation + 1] > 0)
                    {
                        elementsOnOff[33] = 1;
                    }
                    if (mazeMonsters[playerLocation + 26] > 0)
                    {
                        elementsOnOff[34] = 1;
                    }
                    if (mazeMonsters[playerLocation - 25] > 0)
                    {
                        elementsOnOff[35] = 1;
                    }
                    if (mazeMonsters[playerLocation] > 0)
                    {
                        elementsOnOff[36] = 1;
                    }
                    if (mazeMonsters[playerLocation + 25] > 0)
                    {
                        elementsOnOff[37] = 1;
                    }


                    if (currentMaze[playerLocation - 23] > 0)       //Wall 1
                    {
                        elementsOnOff[25] = 1;                      //wide
                        elementsOnOff[26] = 1;                      //wide
                        elementsOnOff[15] = 1;                      //narrow
                        elementsOnOff[21] = 1;                      //narrow tile
                        elementsOnOff[22] = 1;                      //narrow tile
                    }
                    if (currentMaze[playerLocation + 27] > 0)       //Wall 1+2+3
                    {
                        elementsOnOff[27] = 1;                      //wide
                        elementsOnOff[28] = 1;                      //wide
                        elementsOnOff[16] = 1;                      //narrow
                        elementsOnOff[23] = 1;                      //narrow tile
                        elementsOnOff[24] = 1;                      //narrow tile
                    }
                    if (currentMaze[playerLocation + 2] > 0)       //Wall 2
                    {
                        elementsOnOff[13] = 1;                      //far end
                        elementsOnOff[14] = 1;                      //far end
                        elementsOnOff[15] = 1;                      //narrow
                        elementsOnOff[16] = 1;                      //narrow

                        elementsOnOff[25] = 0;                      //turn wides off
                        elementsOnOff[26] = 0;
                        elementsOnOff[27] = 0;
                        elementsOnOff[28] = 0;
                    }

                    if (currentMaze[playerLocation - 24] > 0)       //wide 1
                    {
                        elementsOnOff[17] = 1;                      //wide
                        elementsOnOff[18] = 1;                      //wide
                        elementsOnOff[15] = 1;                      //narrow
                        elementsOnOff[3] = 1;                       //middle
                        elementsOnOff[9] = 1;                       //door on middle
                        elementsOnOff[10] = 1;                      //door on middle                        
                        elementsOnOff[21] = 0;                      //turn off wide narrows
                        elementsOnOff[22] = 0;                      //turn off wide narrows
                    }
                    if (currentMaze[playerLocation + 26] > 0)       //wide 2
                    {
                        elementsOnOff[16] = 1;                      //narrow
                        elementsOnOff[19] = 1;                      //wide
                        elementsOnOff[20] = 1;                      //wide
                        elementsOnOff[4] = 1;                       //middle
                        elementsOnOff[11] = 1;                      //door on middle
                        elementsOnOff[12] = 1;                      //door on middle                        
                        elementsOnOff[23] = 0;                      //turn off wide narrows
                        elementsOnOff[24] = 0;                      //turn off wide narrows
                    }

                    if (currentMaze[playerLocation + 1] > 0)       //Middle
                    {
                        elementsOnOff[1] = 1;                       //far end
                        elementsOnOff[2] = 1;                       //far end
                        elementsOnOff[3] = 1;
                        elementsOnOff[4] = 1;

                        elementsOnOff[25] = 0;                      //wall 1 wides off
                        elementsOnOff[26] = 0;
                        elementsOnOff[27] = 0;
                        elementsOnOff[28] = 0;
                        elementsOnOff[13] = 0;                      //wall 2 narrows off
                        elementsOnOff[14] = 0;
                        elementsOnOff[15] = 0;
                        elementsOnOff[16] = 0;
                        elementsOnOff[17] = 0;                      //wide1 off
                        elementsOnOff[18] = 0;
                        elementsOnOff[19] = 0;                      //wide2 off
                        elementsOnOff[20] = 0;
                        elementsOnOff[21] = 0;
                        elementsOnOff[22] = 0;
                        elementsOnOff[23] = 0;
                        elementsOnOff[24] = 0;
                        elementsOnOff[32] = 0;                      //monsters
                        elementsOnOff[33] = 0;
                        elementsOnOff[34] = 0;
                        elementsOnOff[38] = 0;                      //obect off
                        elementsOnOff[40] = 0;
                        if (currentMaze[playerLocation + 1] == 2)
                        {
                            elementsOnOff[13] = 1;                  //far end
                            elementsOnOff[29] = 1;                  //door on far end
                            elementsOnOff[15] = 1;
                            elementsOnOff[16] = 1;
                        }
                    }

                    if (currentMaze[playerLocation - 25] > 0)
                    {
                        elementsOnOff[3] = 1;
                        elementsOnOff[5] = 1;
                        elementsOnOff[6] = 1;
                        elementsOnOff[9] = 0;
                        elementsOnOff[10] = 0;
                        if (currentMaze[playerLocation - 25] == 2)
                        {
                            elementsOnOff[30] = 1;
                        }
                    }
                    if (currentMaze[playerLocation + 25] > 0)
                    {
                        elementsOnOff[4] = 1;
                        elementsOnOff[7] = 1;
                        elementsOnOff[8] = 1;
                        elementsOnOff[11] = 0;
                        elementsOnOff[12] = 0;
                        if (currentMaze[playerLocation + 25] == 2)
                        {
                            elementsOnOff[31] = 1;
                        }
                    }
                }
                // Facing south negates the north offsets: ahead +25, two ahead +50, left +1, right
                // −1, ahead-left +26, ahead-right +24, two-ahead-left +51, two-ahead-right +49.
                if (playerFacing == 2)
                {
                    if (mazeObjects[playerLocation + 25] > 5)
                    {
                        elementsOnOff[38] = 1;
                    }
                    if (mazeObjects[playerLocation + 25] == -1)
                    {
                        elementsOnOff[40] = 1;
                    }
                    if (mazeMonsters[playerLocation + 26] > 0)
                    {
                        elementsOnOff[32] = 1;
                    }
                    if (mazeMonsters[playerLocation + 25] > 0)
                    {
                        elementsOnOff[33] = 1;
                    }
                    if (mazeMonsters[playerLocation + 24] > 0)
                    {
                        elementsOnOff[34] = 1;
                    }
                    if (mazeMonsters[playerLocation + 1] > 0)
                    {
                        elementsOnOff[35] = 1;
                    }
                    if (mazeMonsters[playerLocation] > 0)
                    {
                        elementsOnOff[36] = 1;
                    }
                    if (mazeMonsters[playerLocation - 1] > 0)
                    {
                        elementsOnOff[37] = 1;
                    }


                    if (currentMaze[playerLocation + 51] > 0)       //Wall 1
                    {
                        elementsOnOff[25] = 1;                      //wide
                        elementsOnOff[26] = 1;                      //wide
                        elementsOnOff[15] = 1;                      //narrow
                        elementsOnOff[21] = 1;                      //narrow tile
                        elementsOnOff[22] = 1;                      //narrow tile
                    }
                    if (currentMaze[playerLocation + 49] > 0)       //Wall 1+2+3
                    {
                        elementsOnOff[27] = 1;                      //wide
                        elementsOnOff[28] = 1;                      //wide
                        elementsOnOff[16] = 1;                      //narrow
                        elementsOnOff[23] = 1;                      //narrow tile
                        elementsOnOff[24] = 1;                      //narrow tile
                    }
                    if (currentMaze[playerLocation + 50] > 0)       //Wall 2
                    {
                        elementsOnOff[13] = 1;                      //far end
                        elementsOnOff[14] = 1;                      //far end
                        elementsOnOff[15] = 1;                      //narrow
                        elementsOnOff[16] = 1;                      //narrow

                        elementsOnOff[25] = 0;                      //turn wides off
                        elementsOnOff[26] = 0;
                        elementsOnOff[27] = 0;
                        elementsOnOff[28] = 0;
                    }

                    if (currentMaze[playerLocation + 26] > 0)       //wide 1
                    {
                        elementsOnOff[17] = 1;                      //wide
                        elementsOnOff[18] = 1;                      //wide
                        elementsOnOff[15] = 1;                      //narrow
                        elementsOnOff[3] = 1;                       //middle
                        elementsOnOff[9] = 1;                       //door on middle
                        elementsOnOff[10] = 1;                      //door on middle                        
                        elementsOnOff[21] = 0;                      //turn off wide narrows
                        elementsOnOff[22] = 0;                      //turn off wide narrows
                    }
                    if (currentMaze[playerLocation + 24] > 0)       //wide 2
                    {
                        elementsOnOff[16] = 1;                      //narrow
                        elementsOnOff[19] = 1;                      //wide
                        elementsOnOff[20] = 1;                      //wide
                        elementsOnOff[4] = 1;                       //middle
                        elementsOnOff[11] = 1;                      //door on middle
                        elementsOnOff[12] = 1;                      //door on middle                        
                        elementsOnOff[23] = 0;                      //turn off wide narrows
                        elementsOnOff[24] = 0;                      //turn off wide narrows
                    }

                    if (currentMaze[playerLocation + 25] > 0)       //Middle
                    {
                        elementsOnOff[1] = 1;                       //far end
                        elementsOnOff[2] = 1;                       //far end
                        elementsOnOff[3] = 1;
                        elementsOnOff[4] = 1;

                        elementsOnOff[25] = 0;                      //wall 1 wides off
                        elementsOnOff[26] = 0;
                        elementsOnOff[27] = 0;
                        elementsOnOff[28] = 0;
                        elementsOnOff[13] = 0;                      //wall 2 narrows off
                        elementsOnOff[14] = 0;
                        elementsOnOff[15] = 0;
                        elementsOnOff[16] = 0;
                        elementsOnOff[17] = 0;                      //wide1 off
                        elementsOnOff[18] = 0;
                        elementsOnOff[19] = 0;                      //wide2 off
                        elementsOnOff[20] = 0;
                        elementsOnOff[21] = 0;
                        elementsOnOff[22] = 0;
                        elementsOnOff[23] = 0;
                        elementsOnOff[24] = 0;
                        elementsOnOff[32] = 0;                      //monsters
                        elementsOnOff[33] = 0;
                        elementsOnOff[34] = 0;
                        elementsOnOff[38] = 0;                      //object off
                        elementsOnOff[40] = 0;
                        if (currentMaze[playerLocation + 25] == 2)
                        {
                            elementsOnOff[13] = 1;                  //far end
                            elementsOnOff[29] = 1;                  //door on far end
                            elementsOnOff[15] = 1;
                            elementsOnOff[16] = 1;
                        }
                    }

                    if (currentMaze[playerLocation + 1] > 0)
                    {
                        elementsOnOff[3] = 1;
                        elementsOnOff[5] = 1;
                        elementsOnOff[6] = 1;
                        elementsOnOff[9] = 0;
                        elementsOnOff[10] = 0;
                        if (currentMaze[playerLocation + 1] == 2)
                        {
                            elementsOnOff[30] = 1;
                        }
                    }
                    if (currentMaze[playerLocation - 1] > 0)
                    {
                        elementsOnOff[4] = 1;
                        elementsOnOff[7] = 1;
                        elementsOnOff[8] = 1;
                        elementsOnOff[11] = 0;
                        elementsOnOff[12] = 0;
                        if (currentMaze[playerLocation - 1] == 2)
                        {
                            elementsOnOff[31] = 1;
                        }
                    }
                }
                // Facing west negates the east offsets: ahead −1, two ahead −2, left +25, right
                // −25, ahead-left +24, ahead-right −26, two-ahead-left +23, two-ahead-right −27.
                if (playerFacing == 3)
                {
                    if (mazeObjects[playerLocation - 1] > 5)
                    {
                        elementsOnOff[38] = 1;
                    }
                    if (mazeObjects[playerLocation - 1] == -1)
                    {
                        elementsOnOff[40] = 1;
                    }
                    if (mazeMonsters[playerLocation + 24] > 0)
                    {
                        elementsOnOff[32] = 1;
                    }
                    if (mazeMonsters[playerLocation - 1] > 0)
                    {
                        elementsOnOff[33] = 1;
                    }
                    if (mazeMonsters[playerLocation - 26] > 0)
                    {
                        elementsOnOff[34] = 1;
                    }
                    if (mazeMonsters[playerLocation + 25] > 0)
                    {
                        elementsOnOff[35] = 1;
                    }
                    if (mazeMonsters[playerLocation] > 0)
                    {
                        elementsOnOff[36] = 1;
                    }
                    if (mazeMonsters[playerLocation - 25] > 0)
                    {
                        elementsOnOff[37] = 1;
                    }

                    if (currentMaze[playerLocation + 23] > 0)       //Wall 1
                    {
                        elementsOnOff[25] = 1;                      //wide
                        elementsOnOff[26] = 1;                      //wide
                        elementsOnOff[15] = 1;                      //narrow
                        elementsOnOff[21] = 1;                      //narrow tile
                        elementsOnOff[22] = 1;                      //narrow tile
                    }
                    if (currentMaze[playerLocation - 27] > 0)       //Wall 1+2+3
                    {
                        elementsOnOff[27] = 1;                      //wide
                        elementsOnOff[28] = 1;                      //wide
                        elementsOnOff[16] = 1;                      //narrow
                        elementsOnOff[23] = 1;                      //narrow tile
                        elementsOnOff[24] = 1;                      //narrow tile
                    }
                    if (currentMaze[playerLocation - 2] > 0)       //Wall 2
                    {
                        elementsOnOff[13] = 1;                      //far end
                        elementsOnOff[14] = 1;                      //far end
                        elementsOnOff[15] = 1;                      //narrow
                        elementsOnOff[16] = 1;                      //narrow

                        elementsOnOff[25] = 0;                      //turn wides off
                        elementsOnOff[26] = 0;
                        elementsOnOff[27] = 0;
                        elementsOnOff[28] = 0;
                    }

                    if (currentMaze[playerLocation + 24] > 0)       //wide 1
                    {
                        elementsOnOff[17] = 1;                      //wide
                        elementsOnOff[18] = 1;                      //wide
                        elementsOnOff[15] = 1;                      //narrow
                        elementsOnOff[3] = 1;                       //middle
                        elementsOnOff[9] = 1;                       //door on middle
                        elementsOnOff[10] = 1;                      //door on middle                        
                        elementsOnOff[21] = 0;                      //turn off wide narrows
                        elementsOnOff[22] = 0;                      //turn off wide narrows
                    }
                    if (currentMaze[playerLocation - 26] > 0)       //wide 2
                    {
                        elementsOnOff[16] = 1;                      //narrow
                        elementsOnOff[19] = 1;                      //wide
                        elementsOnOff[20] = 1;                      //wide
                        elementsOnOff[4] = 1;                       //middle
                        elementsOnOff[11] = 1;                      //door on middle
                        elementsOnOff[12] = 1;                      //door on middle                        
                        elementsOnOff[23] = 0;                      //turn off wide narrows
                        elementsOnOff[24] = 0;                      //turn off wide narrows
                    }

                    if (currentMaze[playerLocation - 1] > 0)       //Middle
                    {
                        elementsOnOff[1] = 1;                       //far end
                        elementsOnOff[2] = 1;                       //far end
                        elementsOnOff[3] = 1;
                        elementsOnOff[4] = 1;

                        elementsOnOff[25] = 0;                      //wall 1 wides off
                        elementsOnOff[26] = 0;
                        elementsOnOff[27] = 0;
                        elementsOnOff[28] = 0;
                        elementsOnOff[13] = 0;                      //wall 2 narrows off
                        elementsOnOff[14] = 0;
                        elementsOnOff[15] = 0;
                        elementsOnOff[16] = 0;
                        elementsOnOff[17] = 0;                      //wide1 off
                        elementsOnOff[18] = 0;
                        elementsOnOff[19] = 0;                      //wide2 off
                        elementsOnOff[20] = 0;
                        elementsOnOff[21] = 0;
                        elementsOnOff[22] = 0;
                        elementsOnOff[23] = 0;
                        elementsOnOff[24] = 0;
                        elementsOnOff[32] = 0;                      //monsters
                        elementsOnOff[33] = 0;
                        elementsOnOff[34] = 0;
                        elementsOnOff[38] = 0;                      //obect off
                        elementsOnOff[40] = 0;
                        if (currentMaze[playerLocation - 1] == 2)
                        {
                            elementsOnOff[13] = 1;                  //far end
                            elementsOnOff[29] = 1;                  //door on far end
                            elementsOnOff[15] = 1;
                            elementsOnOff[16] = 1;
                        }
                    }

                    if (currentMaze[playerLocation + 25] > 0)
                    {
                        elementsOnOff[3] = 1;
                        elementsOnOff[5] = 1;
                        elementsOnOff[6] = 1;
                        elementsOnOff[9] = 0;
                        elementsOnOff[10] = 0;
                        if (currentMaze[playerLocation + 25] == 2)
                        {
                            elementsOnOff[30] = 1;
                        }
                    }
                    if (currentMaze[playerLocation - 25] > 0)
                    {
                        elementsOnOff[4] = 1;
                        elementsOnOff[7] = 1;
                        elementsOnOff[8] = 1;
                        elementsOnOff[11] = 0;
                        elementsOnOff[12] = 0;
                        if (currentMaze[playerLocation - 25] == 2)
                        {
                            elementsOnOff[31] = 1;
                        }
                    }
                }
                // When the conveyor countdown ends, the player is carried one cell. On another
                // conveyor the lock stays on, and the next 20-update carry starts on the following
                // update; control comes back here once the landing cell holds no object.
                if (conveyerTimer > 0)
                {
                    conveyerTimer--;
                    if (conveyerTimer < 1)
                    {
                        if (mazeObjects[playerLocation] == -7) playerLocation -= 25;
                        if (mazeObjects[playerLocation] == -8) playerLocation += 25;
                        if (mazeObjects[playerLocation] == -9) playerLocation--;
                        if (mazeObjects[playerLocation] == 0) controlLock = false;
                    }
                }
                // The teleport animation replaces the whole view. All flags are cleared, then one
                // piece is lit for each pair of updates (25, 27, 28, 26, then 17, 19, 20, 18, then
                // 5, 7, 8, 6), followed by three groups of four.
                if (teleportTimer > 0)
                {
                    for (int i = 0; i < 46; i++)
                    {
                        elementsOnOff[i] = 0;
                    }

                    if (teleportTimer == 30 || teleportTimer == 29)
                        elementsOnOff[25] = 1;
                    if (teleportTimer == 28 || teleportTimer == 27)
                        elementsOnOff[27] = 1;
                    if (teleportTimer == 26 || teleportTimer == 25)
                        elementsOnOff[28] = 1;
                    if (teleportTimer == 24 || teleportTimer == 23)
                        elementsOnOff[26] = 1;
                    if (teleportTimer == 22 || teleportTimer == 21)
                        elementsOnOff[17] = 1;
                    if (teleportTimer == 20 || teleportTimer == 19)
                        elementsOnOff[19] = 1;
                    if (teleportTimer == 18 || teleportTimer == 17)
                        elementsOnOff[20] = 1;
                    if (teleportTimer == 16 || teleportTimer == 15)
                        elementsOnOff[18] = 1;
                    if (teleportTimer == 14 || teleportTimer == 13)
                        elementsOnOff[5] = 1;
                    if (teleportTimer == 12 || teleportTimer == 11)
                        elementsOnOff[7] = 1;
                    if (teleportTimer == 10 || teleportTimer == 9)
                        elementsOnOff[8] = 1;
                    if (teleportTimer == 8 || teleportTimer == 7)
                        elementsOnOff[6] = 1;
                    if (teleportTimer == 6 || teleportTimer == 5)
                    {
                        elementsOnOff[25] = 1;
                        elementsOnOff[27] = 1;
                        elementsOnOff[26] = 1;
                        elementsOnOff[28] = 1;
                    }
                    if (teleportTimer == 4 || teleportTimer == 3)
                    {
                        elementsOnOff[17] = 1;
                        elementsOnOff[18] = 1;
                        elementsOnOff[19] = 1;
                        elementsOnOff[20] = 1;
                    }
                    if (teleportTimer == 2 || teleportTimer == 1)
                    {
                        elementsOnOff[7] = 1;
                        elementsOnOff[8] = 1;
                        elementsOnOff[5] = 1;
                        elementsOnOff[6] = 1;
                    }

                    teleportTimer--;
                    if (teleportTimer < 1)
                    {
                        // The lock is released after the last animation frame; the player has been
                        // on the destination cell since the teleport step.
                        controlLock = false;
                    }
                }
                #endregion Graphics Switches
                #region Pause Game Control
                // Holding the left trigger past 0.5 switches to screen 90, which returns to play
                // once the trigger is let go.
                if (GamePad.GetState(aktiv).Triggers.Left > 0.5)
                {
                    showScreen = 90;
                }
                #endregion Pause Game Control
                #region Game End
                // Start opens the pause menu at 60 only while controls are unlocked, so it cannot
                // interrupt scrolling, dice rolls, teleports, conveyors or weapon cycling.
                if ((GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed) && (!pressedStart) && (controlLock == false))
                {
                    // pressedA is set so that confirming a pause entry needs a new A press.
                    showScreen = 60;
                    pressedStart = true;
                    pressedA = true;
                }

                // If the system Guide overlay is open during play, the game drops into the pause
                // menu as well.
                if (Guide.IsVisible && showScreen == 100)
                {
                    showScreen = 60;
                    pressedStart = true;
                    pressedA = true;
                }

                #endregion Game End
            }
            #endregion Menu 100 

            // base.Update runs at the end of every call, whatever screen is active.
            base.Update(gameTime);
        }

    }
}
