/*
 * Renders one frame by turning the integer screen state showScreen into stacks of full-screen
 * texture layers and digit glyphs. The screen tests are independent if blocks, not an else chain.
 * Each block opens and closes its own SpriteBatch, so a later block always paints over whatever an
 * earlier block drew in the same frame. Menu, message and score screens are mostly single images
 * at the origin. Screen 90 lays a 25 by 25 cover grid over a per-level map, and screen 100 builds
 * a two-panel play display shifted vertically by screenScroll. Draw only reads the game's fields
 * and never assigns any of them, so every screen change, timer and blink flag must already be set
 * when it runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

using System.Xml.Serialization;

namespace LCDdungeon2
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Everything drawn here comes from the current field values, so two calls with the same
        /// state paint the same frame. The blocks run from top to bottom. Because each block ends
        /// its batch before the next one begins, source order is also paint order between blocks:
        /// moving a block up or down changes what covers what. Blocks whose conditions overlap,
        /// such as the scores background and the score digits for showScreen 40, rely on that
        /// order.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // The clear colour shows only where no later layer covers it. A showScreen value that
            // no block below tests, such as 2, leaves the whole frame this plain blue.
            GraphicsDevice.Clear(Color.CornflowerBlue);

// LOGO SCREEN
            if (showScreen == 0)
            {
                // Every full-screen layer in this method is drawn with its top-left corner at the
                // origin and a white tint, which leaves the texture's own colours unchanged.
                // Nothing here scales the images, so each is drawn at its own pixel size.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);
                // All sprites in this method use the default layer depth, so back-to-front sorting
                // has no depths to separate. Alpha blending lets transparent pixels in an upper
                // layer show the layers beneath it.
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(logoScreen, screenLoc, Color.White);
                spriteBatch.End();
            }

// CREDITS SCREEN
            if (showScreen == 3)
            {
                // The credits screen, showScreen 3, follows the same single-image pattern as the
                // logo screen.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(creditsScreen, screenLoc, Color.White);
                spriteBatch.End();
            }

// INTRO SCREEN 1 -- BLANK
            if (showScreen == 1)
            {
                // The intro screen is showScreen 1; both of its images go into one batch.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                // The prompt is submitted only while pressStartTimer is below 60. At 60 or above
                // only firstScreen is drawn, so whether the prompt shows depends entirely on how
                // pressStartTimer is changed outside Draw.
                if (pressStartTimer < 60)
                {
                    spriteBatch.Draw(pressStart, screenLoc, Color.White);
                }
                // pressStart is submitted before firstScreen in the same batch. With equal depths,
                // their stacking is decided by the back-to-front sort, not by separate batches, so
                // keep both in this one batch if the prompt's look must not change.
                spriteBatch.Draw(firstScreen, screenLoc, Color.White);
                spriteBatch.End();
            }


// MAIN MENU, TRIAL VERSION
            if (showScreen > 9 && showScreen < 20)
            {
                // The title menu covers showScreen 10 to 19. Every value in that range draws the
                // menu image, but only some of them draw a cursor in the block that follows.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);            
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend); 
                // Exactly one of these two tests holds on each frame, so one menu base is always
                // drawn: titleMenuDemo in trial mode and titleMenuBase otherwise.
                if (!(Guide.IsTrialMode)) spriteBatch.Draw(titleMenuBase, screenLoc, Color.White);
                if(Guide.IsTrialMode) spriteBatch.Draw(titleMenuDemo, screenLoc, Color.White);
                spriteBatch.End();
            }

// MAIN MENU CURSOR
            if (showScreen > 9 && showScreen < 20)
            {
                // The cursor layer has its own batch after the menu image's batch, so it is always
                // painted above the menu. showScreen 10 to 16 map one to one onto cursor images 1
                // to 7: 10 gives cursor 1, 13 gives cursor 4 and 16 gives cursor 7. Values 17 to
                // 19 pass the range test but draw no cursor.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);            
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                // The auto-scroll marker depends only on autoScrollOn, not on which menu row is
                // selected, so it can appear together with any cursor.
                if (autoScrollOn) spriteBatch.Draw(titleAutoScroll, screenLoc, Color.White);
                if (showScreen == 10) spriteBatch.Draw(titleMenuCursor1, screenLoc, Color.White);
                if (showScreen == 11) spriteBatch.Draw(titleMenuCursor2, screenLoc, Color.White);
                if (showScreen == 12) spriteBatch.Draw(titleMenuCursor3, screenLoc, Color.White);
                if (showScreen == 13) spriteBatch.Draw(titleMenuCursor4, screenLoc, Color.White);
                if (showScreen == 14) spriteBatch.Draw(titleMenuCursor5, screenLoc, Color.White);
                if (showScreen == 15) spriteBatch.Draw(titleMenuCursor6, screenLoc, Color.White);
                if (showScreen == 16) spriteBatch.Draw(titleMenuCursor7, screenLoc, Color.White);
                spriteBatch.End();
            }

// LOADSAVE SCREEN
            if (showScreen == 20 || showScreen == 21 || showScreen == 22)
            {
                // The load/save screen reuses title-menu cursor images 2, 3 and 4 for showScreen
                // 20, 21 and 22 (20 shows cursor 2). Those images therefore have to line up with
                // this layout as well as with the title menu.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                // Here the cursor and loadSaveScreenBG share a single batch, with the cursor
                // submitted first. The title menu, by contrast, gives its cursor a later batch of
                // its own. Moving the cursor into a separate batch after the background would
                // paint it over the background.
                if (showScreen == 20) spriteBatch.Draw(titleMenuCursor2, screenLoc, Color.White);
                if (showScreen == 21) spriteBatch.Draw(titleMenuCursor3, screenLoc, Color.White);
                if (showScreen == 22) spriteBatch.Draw(titleMenuCursor4, screenLoc, Color.White);
                spriteBatch.Draw(loadSaveScreenBG, screenLoc, Color.White);
                spriteBatch.End();
            }

// LOADSAVE MENU TITLE
            if (showScreen == 25)
            {
                // Screens 25 and 26 draw only a background here. Their six high-score numbers come
                // from the digit blocks further down, which test 25 and 26 along with 40.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(savedScoresBG, screenLoc, Color.White);
                spriteBatch.End();
            }

// LOADSAVE MENU TITLE
            if (showScreen == 26)
            {
                // showScreen 26 differs from 25 only in its background image, loadedScoresBG. The
                // same six score rows are drawn over both screens.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(loadedScoresBG, screenLoc, Color.White);
                spriteBatch.End();
            }

// SAVE PURCHASE OPTION FAILED MENU
            if (showScreen == 30 || showScreen == 76)
            {
                // Two separate screen numbers, 30 and 76, share the purchaseFailedScreen image.
                // Either value shows the same full-screen message.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(purchaseFailedScreen, screenLoc, Color.White);
                spriteBatch.End();
            }

            if (showScreen == 35)
            {
                // showScreen 35 shows memoryFail1BG as a single full-screen layer with nothing
                // drawn over it in this method.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(memoryFail1BG, screenLoc, Color.White);
                spriteBatch.End();
            }

            if (showScreen == 36)
            {
                // showScreen 36 is the second single-image message, memoryFail2BG, drawn the same
                // way as screen 35.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(memoryFail2BG, screenLoc, Color.White);
                spriteBatch.End();
            }

// INSTRUCTIONS MENU
            if (showScreen == 50)
            {
                // showScreen 50 shows instructionScreenBG alone. No cursor or digits are drawn on
                // this screen.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                                spriteBatch.Draw(instructionScreenBG, screenLoc, Color.White);

                spriteBatch.End();
            }

// PRIMARY SCORES MENU
            if (showScreen == 40)
            {
                // This scores background block sits above the digit blocks in source order and has
                // its own batch. That order is what keeps the six score numbers painted on top of
                // it.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(scoresScreenBG, screenLoc, Color.White);
                spriteBatch.End();
            }

// MORE SCORES DIGITS
            if (showScreen == 40 || showScreen == 25 || showScreen == 26)
            {
                // Six near-identical blocks follow, one per stored score: highScoreA1 to A3 and
                // then highScoreB1 to B3. Each draws one right-aligned number of up to four glyphs
                // on screens 40, 25 and 26.
                int digit4;
                int digit3;
                int digit2;
                int digit1;
                
                // The score is split into thousands, hundreds, tens and units by integer division
                // and subtraction. For 2057: digit4 is 2, digit3 is (2057 - 2000) / 100 = 0,
                // digit2 is (57 - 0) / 10 = 5, and digit1 is 7. digit4 takes every remaining
                // thousand, so four single glyphs can show values from 0 to 9999.
                digit4 = highScoreA1 / 1000;
                digit3 = (highScoreA1 - (digit4 * 1000)) / 100;
                digit2 = (highScoreA1 - (digit4 * 1000) - (digit3 * 100)) / 10;
                digit1 = highScoreA1 - (digit4 * 1000) - (digit3 * 100) - (digit2 * 10);

                // Glyph n is the 19 by 28 rectangle at x = n * 19 on the top row of gameDigits.
                // For example, 7 is cut from x 133 and 0 from x 0.
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                int xLoc;
                int yLoc;
                // The units glyph is always drawn, so a score of 0 still shows a single 0. The
                // number is right-aligned with its units at x 609 and grows to the left, one
                // column per extra digit.
                xLoc = 609; // digit 1
                yLoc = 271;
                Vector2 xyLoc = new Vector2(xLoc, yLoc);
                Rectangle sourceRectangle = new Rectangle(digit1 * 19, 0, 19, 28);
                spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);

                // Leading zeros are suppressed by comparing the whole score, not the single digit.
                // A score of 57 draws only units and tens. A score of 1005 draws all four glyphs,
                // including its two inner zeros.
                if (highScoreA1 > 9)  // digit 2
                {
                    xLoc = 585;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit2 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                if (highScoreA1 > 99) // digit 3
                {
                    xLoc = 562;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit3 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                // The thousands column at x 539 is drawn only from 1000 upward. Columns sit 23 or
                // 24 pixels apart: 609, 585, 562 and 539.
                if (highScoreA1 > 999) // digit 4
                {
                    xLoc = 539;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit4 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                spriteBatch.End();
            }

            // This is the second row of the A table, highScoreA2, drawn with the same columns as
            // the first row. It sits 45 pixels lower, at y 316.
            if (showScreen == 40 || showScreen == 25 || showScreen == 26)
            {
                int digit4;
                int digit3;
                int digit2;
                int digit1;

                // This split works the same way as the first row: 340 gives digit4 0, digit3 3,
                // digit2 4 and digit1 0, and three glyphs are drawn because 340 is above 99.
                digit4 = highScoreA2 / 1000;
                digit3 = (highScoreA2 - (digit4 * 1000)) / 100;
                digit2 = (highScoreA2 - (digit4 * 1000) - (digit3 * 100)) / 10;
                digit1 = highScoreA2 - (digit4 * 1000) - (digit3 * 100) - (digit2 * 10);

                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                int xLoc;
                int yLoc;
                xLoc = 609; // digit 1
                yLoc = 316;
                Vector2 xyLoc = new Vector2(xLoc, yLoc);
                Rectangle sourceRectangle = new Rectangle(digit1 * 19, 0, 19, 28);
                spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);

                if (highScoreA2 > 9)  // digit 2
                {
                    xLoc = 585;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit2 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                if (highScoreA2 > 99) // digit 3
                {
                    xLoc = 562;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit3 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                if (highScoreA2 > 999) // digit 4
                {
                    xLoc = 539;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit4 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }
                spriteBatch.End();
            }


            // This is the third A row, highScoreA3, at y 361, again 45 pixels below the row above
            // it.
            if (showScreen == 40 || showScreen == 25 || showScreen == 26)
            {
                int digit4;
                int digit3;
                int digit2;
                int digit1;

                // The thousands digit is computed even for small scores: for a value below 1000 it
                // is simply 0, and its guarded draw is skipped.
                digit4 = highScoreA3 / 1000;
                digit3 = (highScoreA3 - (digit4 * 1000)) / 100;
                digit2 = (highScoreA3 - (digit4 * 1000) - (digit3 * 100)) / 10;
                digit1 = highScoreA3 - (digit4 * 1000) - (digit3 * 100) - (digit2 * 10);

                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                int xLoc;
                int yLoc;
                xLoc = 609; // digit 1
                yLoc = 361;
                Vector2 xyLoc = new Vector2(xLoc, yLoc);
                Rectangle sourceRectangle = new Rectangle(digit1 * 19, 0, 19, 28);
                spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);

                if (highScoreA3 > 9)  // digit 2
                {
                    xLoc = 585;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit2 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                if (highScoreA3 > 99) // digit 3
                {
                    xLoc = 562;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit3 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                if (highScoreA3 > 999) // digit 4
                {
                    xLoc = 539;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit4 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }
                spriteBatch.End();
            }

            // The B table starts at y 432. Its columns sit two or three pixels to the right of the
            // A table's: 611, 588, 564 and 541, against 609, 585, 562 and 539.
            if (showScreen == 40 || showScreen == 25 || showScreen == 26)
            {
                int digit4;
                int digit3;
                int digit2;
                int digit1;

                // highScoreB1 is split the same way; for 9 only the units glyph at x 611 is drawn,
                // because every leading-digit test fails.
                digit4 = highScoreB1 / 1000;
                digit3 = (highScoreB1 - (digit4 * 1000)) / 100;
                digit2 = (highScoreB1 - (digit4 * 1000) - (digit3 * 100)) / 10;
                digit1 = highScoreB1 - (digit4 * 1000) - (digit3 * 100) - (digit2 * 10);

                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                int xLoc;
                int yLoc;
                xLoc = 611; // digit 1
                yLoc = 432;
                Vector2 xyLoc = new Vector2(xLoc, yLoc);
                Rectangle sourceRectangle = new Rectangle(digit1 * 19, 0, 19, 28);
                spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);

                if (highScoreB1 > 9)  // digit 2
                {
                    xLoc = 588;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit2 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                if (highScoreB1 > 99) // digit 3
                {
                    xLoc = 564;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit3 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                if (highScoreB1 > 999) // digit 4
                {
                    xLoc = 541;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit4 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }
                spriteBatch.End();
            }

            // This is the second B row, highScoreB2, at y 477, 45 pixels below the first B row.
            if (showScreen == 40 || showScreen == 25 || showScreen == 26)
            {
                int digit4;
                int digit3;
                int digit2;
                int digit1;

                digit4 = highScoreB2 / 1000;
                digit3 = (highScoreB2 - (digit4 * 1000)) / 100;
                digit2 = (highScoreB2 - (digit4 * 1000) - (digit3 * 100)) / 10;
                digit1 = highScoreB2 - (digit4 * 1000) - (digit3 * 100) - (digit2 * 10);

                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                int xLoc;
                int yLoc;
                xLoc = 611; // digit 1
                yLoc = 477;
                Vector2 xyLoc = new Vector2(xLoc, yLoc);
                Rectangle sourceRectangle = new Rectangle(digit1 * 19, 0, 19, 28);
                spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);

                if (highScoreB2 > 9)  // digit 2
                {
                    xLoc = 588;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit2 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                if (highScoreB2 > 99) // digit 3
                {
                    xLoc = 564;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit3 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                if (highScoreB2 > 999) // digit 4
                {
                    xLoc = 541;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit4 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }
                spriteBatch.End();
            }

            // This is the last score row, highScoreB3, at y 522. Because it is the final digit
            // block, it is painted above all the earlier rows on the same screen.
            if (showScreen == 40 || showScreen == 25 || showScreen == 26)
            {
                int digit4;
                int digit3;
                int digit2;
                int digit1;

                digit4 = highScoreB3 / 1000;
                digit3 = (highScoreB3 - (digit4 * 1000)) / 100;
                digit2 = (highScoreB3 - (digit4 * 1000) - (digit3 * 100)) / 10;
                digit1 = highScoreB3 - (digit4 * 1000) - (digit3 * 100) - (digit2 * 10);

                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                int xLoc;
                int yLoc;
                xLoc = 611; // digit 1
                yLoc = 522;
                Vector2 xyLoc = new Vector2(xLoc, yLoc);
                Rectangle sourceRectangle = new Rectangle(digit1 * 19, 0, 19, 28);
                spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);

                if (highScoreB3 > 9)  // digit 2
                {
                    xLoc = 588;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit2 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                if (highScoreB3 > 99) // digit 3
                {
                    xLoc = 564;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit3 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }

                if (highScoreB3 > 999) // digit 4
                {
                    xLoc = 541;
                    xyLoc = new Vector2(xLoc, yLoc);
                    sourceRectangle = new Rectangle(digit4 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                }
                spriteBatch.End();
            }

// PAUSE MENU
            if (showScreen > 59 && showScreen < 70)
            {
                // The pause screen covers showScreen 60 to 69. Values 60, 61 and 62 reuse title
                // cursors 2, 3 and 4. Every other value in the range shows the pause image with no
                // cursor.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);            
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                // The auto-scroll marker is drawn here from the same flag the title menu uses, so
                // its state stays visible on the pause screen too.
                if (autoScrollOn) spriteBatch.Draw(titleAutoScroll, screenLoc, Color.White);
                if (showScreen == 60) spriteBatch.Draw(titleMenuCursor2, screenLoc, Color.White);
                if (showScreen == 61) spriteBatch.Draw(titleMenuCursor3, screenLoc, Color.White);
                if (showScreen == 62) spriteBatch.Draw(titleMenuCursor4, screenLoc, Color.White);
                // As on the load/save screen, the cursors and pauseScreenBG share one batch, with
                // the cursor submitted before the background.
                spriteBatch.Draw(pauseScreenBG, screenLoc, Color.White);
                spriteBatch.End();
            }

// DEMO END
            if (showScreen == 75)
            {
                // showScreen 75 shows demoEndScreen as a single full-screen image.
                int screenX = 0;
                int screenY = 0;
                Vector2 screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(demoEndScreen, screenLoc, Color.White);
                spriteBatch.End();
            }


// GAME SCREEN UNCOVERED AREA MAP
            if (showScreen == 90)
            {

                // The map screen, showScreen 90, is built in three passes, each in its own batches
                // so every pass covers the one before it. First comes the level background, then
                // the cover tiles and the player mark, then the level overlay image. A level and
                // stage pair with no matching branch just skips that pass.
                if (currentLevel == 1 && currentStage == 1)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    spriteBatch.Draw(mapLevel1_1, screenLoc, Color.White);
                    spriteBatch.End();
                }

                // Levels 2, 3 and 4 give each stage its own background: three stages for levels 2
                // and 4, four for level 3. A stage number outside those counts draws no
                // background.
                if (currentLevel == 2)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapLevel2_1, screenLoc, Color.White);
                    if (currentStage == 2) spriteBatch.Draw(mapLevel2_2, screenLoc, Color.White);
                    if (currentStage == 3) spriteBatch.Draw(mapLevel2_3, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (currentLevel == 3)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapLevel3_1, screenLoc, Color.White);
                    if (currentStage == 2) spriteBatch.Draw(mapLevel3_2, screenLoc, Color.White);
                    if (currentStage == 3) spriteBatch.Draw(mapLevel3_3, screenLoc, Color.White);
                    if (currentStage == 4) spriteBatch.Draw(mapLevel3_4, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (currentLevel == 4)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapLevel4_1, screenLoc, Color.White);
                    if (currentStage == 2) spriteBatch.Draw(mapLevel4_2, screenLoc, Color.White);
                    if (currentStage == 3) spriteBatch.Draw(mapLevel4_3, screenLoc, Color.White);
                    spriteBatch.End();
                }

                // Level 5 has a background only for stage 1, although the grid pass further down
                // draws for every stage of level 5.
                if (currentLevel == 5)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapLevel5_1, screenLoc, Color.White);
                    spriteBatch.End();
                }

                // Levels 6 to 10 all share mapLevel6_1, and only on stage 1.
                if (currentLevel > 5 && currentLevel < 11)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapLevel6_1, screenLoc, Color.White);
                    spriteBatch.End();
                }

                // Levels 11 to 14 each have their own background. Level 12 has two stages; 11, 13
                // and 14 have one each.
                if (currentLevel == 11)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapLevel11_1, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (currentLevel == 12)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapLevel12_1, screenLoc, Color.White);
                    if (currentStage == 2) spriteBatch.Draw(mapLevel12_2, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (currentLevel == 13)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapLevel13_1, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (currentLevel == 14)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapLevel14_1, screenLoc, Color.White);
                    spriteBatch.End();
                }




                // These are shared scratch values for the grid pass. Every branch recomputes each
                // of them per cell before using it.
                int xLoc;
                int yLoc;
                int offsetY;
                int offsetX;
                Vector2 xyLoc;

                // Each grid branch walks all 625 cells of a 25 by 25 map. The cells are stored row
                // by row in mapExplored and addressed by the same index as playerLocation. A cell
                // whose value is 0 gets a cover tile; any other value leaves the background
                // visible.
                if (currentLevel == 1 && currentStage == 1)
                {
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            // Index to cell: row = mapX / 25, and column = mapX - row * 25, which
                            // is the remainder. The cell at row r and column c sits 22 * r pixels
                            // down and 22 * c pixels right of the origin (390, 112), before the
                            // offsets below are subtracted.
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                            // The 22-pixel pitch is pulled back slightly. offsetY = mapX / 50 -
                            // mapX / 100 + mapX / 150 stays the same across a whole row, because
                            // 50, 100 and 150 are multiples of 25, and it rises from 0 on row 0 to
                            // 10 on row 24. offsetX = column / 3 - column / 9. Example, mapX 130
                            // (row 5, column 5): y = 222 - 1 = 221 and x = 500 - 1 = 499.
                            offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                            // At the far corner, mapX 624 is row 24, column 24. offsetX is 8 - 2 =
                            // 6, so x = 918 - 6 = 912. offsetY is 12 - 6 + 4 = 10, so y = 640 - 10
                            // = 630.
                            offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                            yLoc = yLoc - offsetY;
                            xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile, xyLoc, Color.White);
                        }

                        // The player mark is tested for every cell, explored or not, and uses the
                        // same position formula, so it lands exactly on the player's cell. It
                        // shares a batch with the tiles. A playerLocation outside 0 to 624 matches
                        // no cell and draws no mark.
                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                            offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                            offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9)); 
                            yLoc = yLoc - offsetY;
                            xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }
                    
                    spriteBatch.End();
                }

                // Level 2, stage 1, moves the grid origin to (399, 121) and uses its own cover
                // tile, mapTile2_1. The offsets are unchanged, so the whole grid shifts 9 pixels
                // right and 9 pixels down.
                if (currentLevel == 2 && currentStage == 1)
                {
                    // These starting values are replaced for each cell inside the loop before
                    // anything is drawn.
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 121 + (yLoc * 22);
                            xLoc = 399 + (xLoc * 22);

                            offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                            offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                            yLoc = yLoc - offsetY;
                            xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile2_1, xyLoc, Color.White);
                        }

                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 121 + (yLoc * 22);
                            xLoc = 399 + (xLoc * 22);

                            offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                            offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9)); 
                            yLoc = yLoc - offsetY;
                            xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }                    
                    spriteBatch.End();
                }

                // Level 2, stage 2, starts the grid at x 412, exactly one 22-pixel cell to the
                // right of the usual 390, with y kept at 112.
                if (currentLevel == 2 && currentStage == 2)
                {
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            // Apart from the origin, the per-cell arithmetic matches the level 1
                            // branch step for step, so each cell moves by the same 22 pixels as
                            // the origin.
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 412 + (xLoc * 22);

                            offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                            offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));
                            yLoc = yLoc - offsetY;
                            xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile, xyLoc, Color.White);
                        }

                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 412 + (xLoc * 22);

                            offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                            offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9)); 
                            yLoc = yLoc - offsetY;
                            xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }                   
                    spriteBatch.End();
                }

                // Level 2, stage 3, uses the usual origin (390, 112) and the shared mapTile.
                if (currentLevel == 2 && currentStage == 3)
                {
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);
                            
                            offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                            offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));
                            yLoc = yLoc - offsetY;
                            xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile, xyLoc, Color.White);
                        }

                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                          
                            yLoc = yLoc - offsetY;
                            xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }                    
                    spriteBatch.End();
                }

                // Level 3, stage 1, also uses the usual origin and tile. Only the background and
                // overlay images differ from level 1.
                if (currentLevel == 3 && currentStage == 1)
                {
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;
              
                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile, xyLoc, Color.White);
                        }

                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }
                    spriteBatch.End();
                }

                // Level 3, stage 2, moves the origin to (346, 90): two cells left and one cell up
                // from the usual (390, 112). For mapX 0 the tile lands at (346, 90).
                if (currentLevel == 3 && currentStage == 2)
                {
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 90 + (yLoc * 22);
                            xLoc = 346 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile, xyLoc, Color.White);
                        }

                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 90 + (yLoc * 22);
                            xLoc = 346 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }
                    spriteBatch.End();
                }

                // Level 3, stage 3, starts one cell to the right, at (412, 112), like level 2,
                // stage 2.
                if (currentLevel == 3 && currentStage == 3)
                {
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 412 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile, xyLoc, Color.White);
                        }

                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 412 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }
                    spriteBatch.End();
                }

                // Level 3, stage 4, moves the origin to (434, 134): two cells right and one cell
                // down from the usual origin.
                if (currentLevel == 3 && currentStage == 4)
                {
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 134 + (yLoc * 22);
                            xLoc = 434 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;
                            
                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile, xyLoc, Color.White);
                        }

                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 134 + (yLoc * 22);
                            xLoc = 434 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }
                    spriteBatch.End();
                }

                // All three stages of level 4 use the usual origin (390, 112) with the shared
                // tile. The three branches differ only in their stage test.
                if (currentLevel == 4 && currentStage == 1)
                {
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;
                            
                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile, xyLoc, Color.White);
                        }

                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }
                    spriteBatch.End();
                }

                // Level 4, stage 2, has the same grid geometry as stage 1.
                if (currentLevel == 4 && currentStage == 2)
                {
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;
                            
                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile, xyLoc, Color.White);
                        }

                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }
                    spriteBatch.End();
                }

                // Level 4, stage 3, has the same grid geometry as stage 1.
                if (currentLevel == 4 && currentStage == 3)
                {
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile, xyLoc, Color.White);
                        }

                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }
                    spriteBatch.End();
                }

                // This branch tests only currentLevel, so level 5 draws its grid, starting one
                // cell right at x 412, for every stage number. Above, level 5 gets a background
                // and overlay only for stage 1.
                if (currentLevel == 5)
                {
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 412 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile, xyLoc, Color.White);
                        }

                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 412 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }
                    spriteBatch.End();
                }

                // Levels 6 to 14 share one grid branch at the usual origin, whatever the stage.
                if (currentLevel > 5 && currentLevel < 15)
                {
                    xLoc = 390;
                    yLoc = 112;
                    xyLoc = new Vector2(xLoc, yLoc);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    for (int mapX = 0; mapX < 625; mapX++) // draw unexplored tiles
                    {
                        if (mapExplored[mapX] == 0)
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                           
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;
                            
                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(mapTile, xyLoc, Color.White);
                        }

                        if (playerLocation == mapX) // player
                        {
                            yLoc = mapX / 25;
                            xLoc = mapX - (yLoc * 25);
                            yLoc = 112 + (yLoc * 22);
                            xLoc = 390 + (xLoc * 22);

                        offsetY = (mapX / 50) - (mapX / 100) + (mapX / 150);
                        offsetX = (((mapX - ((mapX / 25) * 25)) / 3)) - (((mapX - ((mapX / 25) * 25)) / 9));                         
                        yLoc = yLoc - offsetY;
                        xLoc = xLoc - offsetX;

                            xyLoc = new Vector2(xLoc, yLoc);
                            spriteBatch.Draw(playerMark, xyLoc, Color.White);
                        }
                    }
                    spriteBatch.End();
                }


                // In the overlay pass, each level's ID image is drawn last in its own batch, so it
                // sits above the cover tiles and the player mark. Its level and stage table
                // matches the background table above one for one.
                if (currentLevel == 1 && currentStage == 1)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    spriteBatch.Draw(mapID1_1, screenLoc, Color.White);
                    spriteBatch.End();
                }

                // As with the backgrounds, a stage beyond the images provided for level 2 draws no
                // overlay.
                if (currentLevel == 2)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapID2_1, screenLoc, Color.White);
                    if (currentStage == 2) spriteBatch.Draw(mapID2_2, screenLoc, Color.White);
                    if (currentStage == 3) spriteBatch.Draw(mapID2_3, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (currentLevel == 3)
                {
                    int screenX = 0;
                    int screenY = 0;

                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapID3_1, screenLoc, Color.White);
                    if (currentStage == 2) spriteBatch.Draw(mapID3_2, screenLoc, Color.White);
                    if (currentStage == 3) spriteBatch.Draw(mapID3_3, screenLoc, Color.White);
                    if (currentStage == 4) spriteBatch.Draw(mapID3_4, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (currentLevel == 4)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapID4_1, screenLoc, Color.White);
                    if (currentStage == 2) spriteBatch.Draw(mapID4_2, screenLoc, Color.White);
                    if (currentStage == 3) spriteBatch.Draw(mapID4_3, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (currentLevel == 5)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapID5_1, screenLoc, Color.White);
                    spriteBatch.End();
                }

                // Levels 6 to 10 share mapID6_1, matching their shared background. Stage 1 is the
                // only stage drawn.
                if (currentLevel > 5 && currentLevel < 11)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapID6_1, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (currentLevel == 11)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapID11_1, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (currentLevel == 12)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapID12_1, screenLoc, Color.White);
                    if (currentStage == 2) spriteBatch.Draw(mapID12_2, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (currentLevel == 13)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapID13_1, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (currentLevel == 14)
                {
                    int screenX = 0;
                    int screenY = 0;
                    Vector2 screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    if (currentStage == 1) spriteBatch.Draw(mapID14_1, screenLoc, Color.White);
                    spriteBatch.End();
                }
            }


// GAME SCREEN
            if (showScreen == 100)
            {
// MAIN DISPLAY
                int screenX = 0;
                // The play display is two stacked panels. The upper panel is drawn at y =
                // -screenScroll and the lower panel at y = -screenScroll + 720. With screenScroll
                // at 0 the upper panel starts at the top of the screen; at 720 the lower panel
                // does; values in between show part of each.
                int screenY = screenScroll * -1;
                Vector2 screenLoc = new Vector2(screenX, screenY);                
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                spriteBatch.Draw(mainBG, screenLoc, Color.White);
                spriteBatch.End();

// COMPASS
                screenX = 0;
                // playerFacing 0 to 3 picks the north, east, south or west compass image. Any
                // other value draws no compass.
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                if (playerFacing == 0) spriteBatch.Draw(compassN, screenLoc, Color.White);
                if (playerFacing == 1) spriteBatch.Draw(compassE, screenLoc, Color.White);
                if (playerFacing == 2) spriteBatch.Draw(compassS, screenLoc, Color.White);
                if (playerFacing == 3) spriteBatch.Draw(compassW, screenLoc, Color.White);
                spriteBatch.End();

// DANGER LEVEL
                screenX = 0;
                // dangerLevel 1 to 5 picks one of five images. At 0, or any other value, no danger
                // image is drawn.
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                if (dangerLevel == 1) spriteBatch.Draw(danger1, screenLoc, Color.White);
                if (dangerLevel == 2) spriteBatch.Draw(danger2, screenLoc, Color.White);
                if (dangerLevel == 3) spriteBatch.Draw(danger3, screenLoc, Color.White);
                if (dangerLevel == 4) spriteBatch.Draw(danger4, screenLoc, Color.White);
                if (dangerLevel == 5) spriteBatch.Draw(danger5, screenLoc, Color.White);

                // The gate image shares the danger batch and shows when checkpoint is set on any
                // stage except stage 1.
                if (checkpoint == true && currentStage != 1) spriteBatch.Draw(elementGate, screenLoc, Color.White);

                spriteBatch.End();

// LEVEL STAGE

                if (currentLevel < 10)
                {
                    // The level number is two 18 by 24 glyphs from levelDigits, where glyph n sits
                    // at x = n * 18. Below level 10 the first glyph is a forced 0 at x 371, so
                    // level 7 reads 0 then 7.
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                    screenX = 371;
                    screenY = screenScroll * -1 + 123;
                    screenLoc = new Vector2(screenX, screenY);
                    Rectangle sourceRectangle = new Rectangle(0, 0, 18, 24);
                    spriteBatch.Draw(levelDigits, screenLoc, sourceRectangle, Color.White);

                    screenX = 391;
                    screenLoc = new Vector2(screenX, screenY);
                    sourceRectangle = new Rectangle(currentLevel * 18, 0, 18, 24);
                    spriteBatch.Draw(levelDigits, screenLoc, sourceRectangle, Color.White);
                    spriteBatch.End();

                }

                // From level 10 up, the first glyph is fixed at 1 (source x 18) and the second is
                // the level minus 10. Level 12 shows 1 then 2, and this pair can show 10 to 19.
                if (currentLevel > 9)
                {
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                    screenX = 371;
                    screenY = screenScroll * -1 + 123;
                    screenLoc = new Vector2(screenX, screenY);
                    Rectangle sourceRectangle = new Rectangle(18, 0, 18, 24);
                    spriteBatch.Draw(levelDigits, screenLoc, sourceRectangle, Color.White);

                    screenX = 391;
                    screenLoc = new Vector2(screenX, screenY);
                    int tempLevel = currentLevel - 10;
                    sourceRectangle = new Rectangle(tempLevel * 18, 0, 18, 24);
                    spriteBatch.Draw(levelDigits, screenLoc, sourceRectangle, Color.White);
                    spriteBatch.End();

                }

                // The stage gets the same zero-padded pair at x 424 and 444, so stage 3 reads 0
                // then 3. A stage of 10 or more meets no condition and draws no stage digits at
                // all.
                if (currentStage < 10)
                {
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                    screenX = 424;
                    screenY = screenScroll * -1 + 123;
                    screenLoc = new Vector2(screenX, screenY);
                    Rectangle sourceRectangle = new Rectangle(0, 0, 18, 24);
                    spriteBatch.Draw(levelDigits, screenLoc, sourceRectangle, Color.White);


                    screenX = 444;
                    screenLoc = new Vector2(screenX, screenY);
                    sourceRectangle = new Rectangle(currentStage * 18, 0, 18, 24);
                    spriteBatch.Draw(levelDigits, screenLoc, sourceRectangle, Color.White);
                    spriteBatch.End();
                };


                // ELEMENT 1
                screenX = 0;
                // elementsOnOff holds one flag per full-screen overlay, at indexes 1 to 45, read
                // here in fixed groups. A value of exactly 1 shows the overlay and any other value
                // hides it. Index 0 is never read. Each group has its own batch, so a later group
                // covers an earlier one.
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                if (elementsOnOff[1] == 1) spriteBatch.Draw(element001, screenLoc, Color.White);
                if (elementsOnOff[2] == 1) spriteBatch.Draw(element002, screenLoc, Color.White);
                if (elementsOnOff[3] == 1) spriteBatch.Draw(element003, screenLoc, Color.White);
                if (elementsOnOff[4] == 1) spriteBatch.Draw(element004, screenLoc, Color.White);
                spriteBatch.End();

                // ELEMENT 2
                screenX = 0;
                // The second group, flags 5 to 8, follows the same rule: each texture is drawn at
                // the scrolled origin of the upper panel.
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                if (elementsOnOff[5] == 1) spriteBatch.Draw(element005, screenLoc, Color.White);
                if (elementsOnOff[6] == 1) spriteBatch.Draw(element006, screenLoc, Color.White);
                if (elementsOnOff[7] == 1) spriteBatch.Draw(element007, screenLoc, Color.White);
                if (elementsOnOff[8] == 1) spriteBatch.Draw(element008, screenLoc, Color.White);
                spriteBatch.End();

                // ELEMENT 3
                screenX = 0;
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                if (elementsOnOff[9] == 1) spriteBatch.Draw(element009, screenLoc, Color.White);
                if (elementsOnOff[10] == 1) spriteBatch.Draw(element010, screenLoc, Color.White);
                if (elementsOnOff[11] == 1) spriteBatch.Draw(element011, screenLoc, Color.White);
                if (elementsOnOff[12] == 1) spriteBatch.Draw(element012, screenLoc, Color.White);
                spriteBatch.End();

                // ELEMENT 4
                screenX = 0;
                // Groups are split by index, not by what they show. Moving an overlay to another
                // group changes which overlays it can cover.
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                if (elementsOnOff[13] == 1) spriteBatch.Draw(element013, screenLoc, Color.White);
                if (elementsOnOff[14] == 1) spriteBatch.Draw(element014, screenLoc, Color.White);
                if (elementsOnOff[15] == 1) spriteBatch.Draw(element015, screenLoc, Color.White);
                if (elementsOnOff[16] == 1) spriteBatch.Draw(element016, screenLoc, Color.White);
                spriteBatch.End();

                // ELEMENT 5
                screenX = 0;
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                if (elementsOnOff[17] == 1) spriteBatch.Draw(element017, screenLoc, Color.White);
                if (elementsOnOff[18] == 1) spriteBatch.Draw(element018, screenLoc, Color.White);
                if (elementsOnOff[19] == 1) spriteBatch.Draw(element019, screenLoc, Color.White);
                if (elementsOnOff[20] == 1) spriteBatch.Draw(element020, screenLoc, Color.White);
                spriteBatch.End();

                // ELEMENT 6
                screenX = 0;
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                if (elementsOnOff[21] == 1) spriteBatch.Draw(element021, screenLoc, Color.White);
                if (elementsOnOff[22] == 1) spriteBatch.Draw(element022, screenLoc, Color.White);
                if (elementsOnOff[23] == 1) spriteBatch.Draw(element023, screenLoc, Color.White);
                if (elementsOnOff[24] == 1) spriteBatch.Draw(element024, screenLoc, Color.White);
                spriteBatch.End();

                // ELEMENT 7
                screenX = 0;
                // Flags 25 to 28 form the seventh group. Nothing else on the upper panel is drawn
                // after the last group.
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                if (elementsOnOff[25] == 1) spriteBatch.Draw(element025, screenLoc, Color.White);
                if (elementsOnOff[26] == 1) spriteBatch.Draw(element026, screenLoc, Color.White);
                if (elementsOnOff[27] == 1) spriteBatch.Draw(element027, screenLoc, Color.White);
                if (elementsOnOff[28] == 1) spriteBatch.Draw(element028, screenLoc, Color.White);
                spriteBatch.End();

                // ELEMENT 8
                screenX = 0;
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                if (elementsOnOff[29] == 1) spriteBatch.Draw(element029, screenLoc, Color.White);
                if (elementsOnOff[30] == 1) spriteBatch.Draw(element030, screenLoc, Color.White);
                if (elementsOnOff[31] == 1) spriteBatch.Draw(element031, screenLoc, Color.White);
                if (elementsOnOff[32] == 1) spriteBatch.Draw(element032, screenLoc, Color.White);
                spriteBatch.End();

                // ELEMENT 9
                screenX = 0;
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                if (elementsOnOff[33] == 1) spriteBatch.Draw(element033, screenLoc, Color.White);
                if (elementsOnOff[34] == 1) spriteBatch.Draw(element034, screenLoc, Color.White);
                if (elementsOnOff[35] == 1) spriteBatch.Draw(element035, screenLoc, Color.White);
                if (elementsOnOff[36] == 1) spriteBatch.Draw(element036, screenLoc, Color.White);
                spriteBatch.End();

                // ELEMENT 10
                screenX = 0;
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                if (elementsOnOff[37] == 1) spriteBatch.Draw(element037, screenLoc, Color.White);
                if (elementsOnOff[38] == 1) spriteBatch.Draw(element038, screenLoc, Color.White);
                if (elementsOnOff[39] == 1) spriteBatch.Draw(element039, screenLoc, Color.White);
                if (elementsOnOff[40] == 1) spriteBatch.Draw(element040, screenLoc, Color.White);
                spriteBatch.End();

                // ELEMENT 11
                screenX = 0;
                // The final group holds five overlays, 41 to 45, instead of four.
                screenY = screenScroll * -1;
                screenLoc = new Vector2(screenX, screenY);
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                if (elementsOnOff[41] == 1) spriteBatch.Draw(element041, screenLoc, Color.White);
                if (elementsOnOff[42] == 1) spriteBatch.Draw(element042, screenLoc, Color.White);
                if (elementsOnOff[43] == 1) spriteBatch.Draw(element043, screenLoc, Color.White);
                if (elementsOnOff[44] == 1) spriteBatch.Draw(element044, screenLoc, Color.White);
                if (elementsOnOff[45] == 1) spriteBatch.Draw(element045, screenLoc, Color.White);
                spriteBatch.End();

                // The lower panel starts 720 pixels below the upper one. Every layer from here to
                // the end of the game screen adds 720 to the scrolled y.
                screenX = 0;
                screenY = screenScroll * -1 + 720;
                screenLoc = new Vector2(screenX, screenY);
                // A weapon label shows when that weapon's playerInventory slot, 1, 2 or 3, holds 1
                // and its blink flag is false. While the flag is true the label is skipped for
                // that frame. The game-type label is always drawn: A when GameTypeA is true, B
                // otherwise.
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                // INVENTORY LABELS
                if (playerInventory[1] == 1 && maceBlink == false) spriteBatch.Draw(elementMace, screenLoc, Color.White);
                if (playerInventory[2] == 1 && axeBlink == false) spriteBatch.Draw(elementAxe, screenLoc, Color.White);
                if (playerInventory[3] == 1 && zweiBlink == false) spriteBatch.Draw(elementZwei, screenLoc, Color.White);
                if (GameTypeA == true) spriteBatch.Draw(elementGameA, screenLoc, Color.White);
                if (GameTypeA == false) spriteBatch.Draw(elementGameB, screenLoc, Color.White);

                spriteBatch.End();

                // INVENTORY
                if (switchWeapon == 0)
                {
                    // When switchWeapon is 0, the inventory image for weaponSelect 0 to 3 is
                    // shown. Any other switchWeapon value hides the whole inventory layer, as does
                    // a weaponSelect outside 0 to 3.
                    screenX = 0;
                    screenY = screenScroll * -1 + 720;
                    screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                    if (weaponSelect == 0) spriteBatch.Draw(inventoryA, screenLoc, Color.White);
                    if (weaponSelect == 1) spriteBatch.Draw(inventoryB, screenLoc, Color.White);
                    if (weaponSelect == 2) spriteBatch.Draw(inventoryC, screenLoc, Color.White);
                    if (weaponSelect == 3) spriteBatch.Draw(inventoryD, screenLoc, Color.White);

                    spriteBatch.End();
                }

                // Keys, potions and scrolls are each drawn as one gameDigits glyph, so each count
                // shows correctly only from 0 to 9. A true blink flag skips that count for the
                // frame.
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

                if (keyBlink == false)
                {
                    screenX = 332;
                    screenY = screenScroll * -1 + 484 + 720;
                    screenLoc = new Vector2(screenX, screenY);
                    // The key count sits at x 332, 484 pixels into the lower panel; a count of 3
                    // is cut from x 57.
                    Rectangle sourceRectangle = new Rectangle(playerKeys * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, screenLoc, sourceRectangle, Color.White);
                }

                if (potionBlink == false)
                {
                    screenX = 333;
                    screenY = screenScroll * -1 + 446 + 720;
                    screenLoc = new Vector2(screenX, screenY);
                    // The potion count sits at x 333, 38 pixels above the key count.
                    Rectangle sourceRectangle = new Rectangle(playerPotions * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, screenLoc, sourceRectangle, Color.White);
                }

                if (scrollBlink == false)
                {
                    screenX = 529;
                    screenY = screenScroll * -1 + 446 + 720;
                    screenLoc = new Vector2(screenX, screenY);
                    // The scroll count sits on the same row as the potions, at x 529.
                    Rectangle sourceRectangle = new Rectangle(playerScrolls * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, screenLoc, sourceRectangle, Color.White);
                }
                spriteBatch.End();

                // The two score branches test opposite values of scoreBlink, so exactly one of
                // them draws. When it is true, a single zero image replaces the score digits for
                // that frame.
                if (scoreBlink == true) // blink score zero graphic
                {
                    screenX = 0;
                    screenY = screenScroll * -1 + 720;
                    screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    spriteBatch.Draw(elementScoreZeroBlink, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (scoreBlink == false)
                {
                    int digit4;
                    int digit3;
                    int digit2;
                    int digit1;

                    // This uses the same four-digit split as the high-score tables, right-aligned
                    // at x 571 with columns 23 pixels apart. A score of 348 draws 3 at 525, 4 at
                    // 548 and 8 at 571, and nothing at 502.
                    digit4 = playerScore / 1000;
                    digit3 = (playerScore - (digit4 * 1000)) / 100;
                    digit2 = (playerScore - (digit4 * 1000) - (digit3 * 100)) / 10;
                    digit1 = playerScore - (digit4 * 1000) - (digit3 * 100) - (digit2 * 10);

                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    int xLoc;
                    int yLoc;
                    xLoc = 571; // digit 1
                    yLoc = screenScroll * -1 + 488 + 720;
                    Vector2 xyLoc = new Vector2(xLoc, yLoc);
                    Rectangle sourceRectangle = new Rectangle(digit1 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);

                    if (playerScore > 9)  // digit 2
                    {
                        xLoc = 548;
                        xyLoc = new Vector2(xLoc, yLoc);
                        sourceRectangle = new Rectangle(digit2 * 19, 0, 19, 28);
                        spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                    }

                    if (playerScore > 99) // digit 3
                    {
                        xLoc = 525;
                        xyLoc = new Vector2(xLoc, yLoc);
                        sourceRectangle = new Rectangle(digit3 * 19, 0, 19, 28);
                        spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                    }

                    if (playerScore > 999) // digit 4
                    {
                        xLoc = 502;
                        xyLoc = new Vector2(xLoc, yLoc);
                        sourceRectangle = new Rectangle(digit4 * 19, 0, 19, 28);
                        spriteBatch.Draw(gameDigits, xyLoc, sourceRectangle, Color.White);
                    }
                    spriteBatch.End();    
                }

// PLAYER LEVEL DIGITS

                int digit2_1;
                int digit1_1;
                // playerLevel uses a two-glyph split: tens = playerLevel / 10, and units are the
                // remainder. Units are drawn at x 474 every time and tens at 451 only above 9, so
                // this pair can show 0 to 99. The HP pair that follows shares this batch.
                digit2_1 = playerLevel / 10;
                digit1_1 = playerLevel - (digit2_1 * 10);

                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                int xLoc_1;
                int yLoc_1;
                xLoc_1 = 474;
                yLoc_1 = screenScroll * -1 + 155 + 720;
                Vector2 xyLoc_1 = new Vector2(xLoc_1, yLoc_1);
                Rectangle sourceRectangle_1 = new Rectangle(digit1_1 * 19, 0, 19, 28);
                spriteBatch.Draw(gameDigits, xyLoc_1, sourceRectangle_1, Color.White);

                if (playerLevel > 9)  // digit 2
                {
                    xLoc_1 = 451;
                    xyLoc_1 = new Vector2(xLoc_1, yLoc_1);
                    sourceRectangle_1 = new Rectangle(digit2_1 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc_1, sourceRectangle_1, Color.White);
                }

                int digit2_2;
                int digit1_2;
                // HP uses the same split, with units at x 285 and tens at 262, one pixel lower
                // than the level digits. An HP of 7 draws only the 7; 42 draws 4 at 262 and 2 at
                // 285.
                digit2_2 = playerHP / 10;
                digit1_2 = playerHP - (digit2_2 * 10);

                xLoc_1 = 285;
                yLoc_1 = screenScroll * -1 + 156 + 720;
                xyLoc_1 = new Vector2(xLoc_1, yLoc_1);
                sourceRectangle_1 = new Rectangle(digit1_2 * 19, 0, 19, 28);
                spriteBatch.Draw(gameDigits, xyLoc_1, sourceRectangle_1, Color.White);

                if (playerHP > 9)  // digit 2
                {
                    xLoc_1 = 262;
                    xyLoc_1 = new Vector2(xLoc_1, yLoc_1);
                    sourceRectangle_1 = new Rectangle(digit2_2 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc_1, sourceRectangle_1, Color.White);
                }
                spriteBatch.End();

// PLAYER STRENGTH DIGITS
                int digit2_3;
                int digit1_3;
                // STR, INT and END share one column, with units at x 285 and tens at 262, at
                // lower-panel heights 248, 302 and 361. STR 23 draws 2 at 262 and 3 at 285. All
                // three share one batch.
                digit2_3 = playerSTR / 10;
                digit1_3 = playerSTR - (digit2_3 * 10);

                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                int xLoc_3;
                int yLoc_3;
                xLoc_3 = 285;
                yLoc_3 = screenScroll * -1 + 248 + 720;
                Vector2 xyLoc_3 = new Vector2(xLoc_3, yLoc_3);
                Rectangle sourceRectangle_3 = new Rectangle(digit1_3 * 19, 0, 19, 28);
                spriteBatch.Draw(gameDigits, xyLoc_3, sourceRectangle_3, Color.White);

                if (playerSTR > 9)  // digit 2
                {
                    xLoc_3 = 262;
                    xyLoc_3 = new Vector2(xLoc_3, yLoc_3);
                    sourceRectangle_3 = new Rectangle(digit2_3 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc_3, sourceRectangle_3, Color.White);
                }

                int digit2_4;
                int digit1_4;
                // INT is split into tens and units exactly like STR and drawn 54 pixels further
                // down.
                digit2_4 = playerINT / 10;
                digit1_4 = playerINT - (digit2_4 * 10);

                xLoc_3 = 285;
                yLoc_3 = screenScroll * -1 + 302 + 720;
                xyLoc_3 = new Vector2(xLoc_3, yLoc_3);
                sourceRectangle_3 = new Rectangle(digit1_4 * 19, 0, 19, 28);
                spriteBatch.Draw(gameDigits, xyLoc_3, sourceRectangle_3, Color.White);

                if (playerINT > 9)  // digit 2
                {
                    xLoc_3 = 262;
                    xyLoc_3 = new Vector2(xLoc_3, yLoc_3);
                    sourceRectangle_3 = new Rectangle(digit2_4 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc_3, sourceRectangle_3, Color.White);
                }

                int digit2_5;
                int digit1_5;
                // END is the last stat, at 361. Like the others, it can show 0 to 99.
                digit2_5 = playerEND / 10;
                digit1_5 = playerEND - (digit2_5 * 10);

                xLoc_3 = 285;
                yLoc_3 = screenScroll * -1 + 361 + 720;
                xyLoc_3 = new Vector2(xLoc_3, yLoc_3);
                sourceRectangle_3 = new Rectangle(digit1_5 * 19, 0, 19, 28);
                spriteBatch.Draw(gameDigits, xyLoc_3, sourceRectangle_3, Color.White);

                if (playerEND > 9)  // digit 2
                {
                    xLoc_3 = 262;
                    xyLoc_3 = new Vector2(xLoc_3, yLoc_3);
                    sourceRectangle_3 = new Rectangle(digit2_5 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc_3, sourceRectangle_3, Color.White);
                }

                spriteBatch.End();


                // While combatState is true, a combat panel covers the lower panel: the base
                // image, one of nine monster images chosen by monsterType 1 to 9, and the
                // highlighted choice 1 to 3. A value outside those ranges draws nothing for that
                // part. All of these share one batch.
                if (combatState == true)
                {
                    screenX = 0;
                    screenY = screenScroll * -1 + 720;
                    screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    spriteBatch.Draw(combatBase, screenLoc, Color.White);
                    if (monsterType == 1) spriteBatch.Draw(monster01, screenLoc, Color.White);
                    if (monsterType == 2) spriteBatch.Draw(monster02, screenLoc, Color.White);
                    if (monsterType == 3) spriteBatch.Draw(monster03, screenLoc, Color.White);
                    if (monsterType == 4) spriteBatch.Draw(monster04, screenLoc, Color.White);
                    if (monsterType == 5) spriteBatch.Draw(monster05, screenLoc, Color.White);
                    if (monsterType == 6) spriteBatch.Draw(monster06, screenLoc, Color.White);
                    if (monsterType == 7) spriteBatch.Draw(monster07, screenLoc, Color.White);
                    if (monsterType == 8) spriteBatch.Draw(monster08, screenLoc, Color.White);
                    if (monsterType == 9) spriteBatch.Draw(monster09, screenLoc, Color.White);
                    if (combatChoice == 1) spriteBatch.Draw(combatChoice1, screenLoc, Color.White);
                    if (combatChoice == 2) spriteBatch.Draw(combatChoice2, screenLoc, Color.White);
                    if (combatChoice == 3) spriteBatch.Draw(combatChoice3, screenLoc, Color.White);
                    spriteBatch.End();
                }

                if (combatState == true)
                {
                    // Monster HP has its own batch after the combat panel, so its digits are
                    // painted above it. It uses the same two-glyph split at x 788 and 765; 15
                    // draws 1 at 765 and 5 at 788.
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    int digit2_7;
                    int digit1_7;
                    digit2_7 = monsterHP / 10;
                    digit1_7 = monsterHP - (digit2_7 * 10);

                    int xLoc_7;
                    int yLoc_7;
                    xLoc_7 = 788;
                    yLoc_7 = screenScroll * -1 + 249 + 720;
                    Vector2 xyLoc_7 = new Vector2(xLoc_7, yLoc_7);
                    Rectangle sourceRectangle_7 = new Rectangle(digit1_7 * 19, 0, 19, 28);
                    spriteBatch.Draw(gameDigits, xyLoc_7, sourceRectangle_7, Color.White);

                    if (monsterHP > 9)  // digit 2
                    {
                        xLoc_7 = 765;
                        xyLoc_7 = new Vector2(xLoc_7, yLoc_7);
                        sourceRectangle_7 = new Rectangle(digit2_7 * 19, 0, 19, 28);
                        spriteBatch.Draw(gameDigits, xyLoc_7, sourceRectangle_7, Color.White);
                    }

                    screenX = 0;
                    screenY = screenScroll * -1 + 720;
                    screenLoc = new Vector2(screenX, screenY);

                    // The mazeMonsters value at the player's cell picks one of three overlays: 10
                    // to 19 draws monsterX2, 20 to 29 draws monsterX3, and 30 or more draws
                    // monsterX4. Below 10, none is drawn. For 24, only monsterX3 appears.
                    if (mazeMonsters[playerLocation] >9 && mazeMonsters[playerLocation] < 20) spriteBatch.Draw(monsterX2, screenLoc, Color.White);
                    if (mazeMonsters[playerLocation] >19 && mazeMonsters[playerLocation] < 30) spriteBatch.Draw(monsterX3, screenLoc, Color.White);
                    if (mazeMonsters[playerLocation] > 29) spriteBatch.Draw(monsterX4, screenLoc, Color.White);
                    spriteBatch.End();
                }

                // The whole dice layer depends on dice4 alone being above 0, even though all four
                // dice are drawn inside it. Each die value 1 to 6 selects a face from that die's
                // own image set. A die at 0 leaves only diceBase showing in its place.
                if (dice4 > 0) // draw dice
                {
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    screenX = 0;
                    screenY = screenScroll * -1 + 720;
                    screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Draw(diceBase, screenLoc, Color.White);

                    // The first die chooses from the diceA images; its value maps directly to the
                    // face, so 4 draws diceA4.
                    if (dice1 == 1) spriteBatch.Draw(diceA1, screenLoc, Color.White);
                    if (dice1 == 2) spriteBatch.Draw(diceA2, screenLoc, Color.White);
                    if (dice1 == 3) spriteBatch.Draw(diceA3, screenLoc, Color.White);
                    if (dice1 == 4) spriteBatch.Draw(diceA4, screenLoc, Color.White);
                    if (dice1 == 5) spriteBatch.Draw(diceA5, screenLoc, Color.White);
                    if (dice1 == 6) spriteBatch.Draw(diceA6, screenLoc, Color.White);
                    
                    if (dice2 == 1) spriteBatch.Draw(diceB1, screenLoc, Color.White);
                    if (dice2 == 2) spriteBatch.Draw(diceB2, screenLoc, Color.White);
                    if (dice2 == 3) spriteBatch.Draw(diceB3, screenLoc, Color.White);
                    if (dice2 == 4) spriteBatch.Draw(diceB4, screenLoc, Color.White);
                    if (dice2 == 5) spriteBatch.Draw(diceB5, screenLoc, Color.White);
                    if (dice2 == 6) spriteBatch.Draw(diceB6, screenLoc, Color.White);

                    if (dice3 == 1) spriteBatch.Draw(diceC1, screenLoc, Color.White);
                    if (dice3 == 2) spriteBatch.Draw(diceC2, screenLoc, Color.White);
                    if (dice3 == 3) spriteBatch.Draw(diceC3, screenLoc, Color.White);
                    if (dice3 == 4) spriteBatch.Draw(diceC4, screenLoc, Color.White);
                    if (dice3 == 5) spriteBatch.Draw(diceC5, screenLoc, Color.White);
                    if (dice3 == 6) spriteBatch.Draw(diceC6, screenLoc, Color.White);

                    // The fourth die can never be 0 here, since the block requires dice4 above 0,
                    // so one diceD face is always drawn.
                    if (dice4 == 1) spriteBatch.Draw(diceD1, screenLoc, Color.White);
                    if (dice4 == 2) spriteBatch.Draw(diceD2, screenLoc, Color.White);
                    if (dice4 == 3) spriteBatch.Draw(diceD3, screenLoc, Color.White);
                    if (dice4 == 4) spriteBatch.Draw(diceD4, screenLoc, Color.White);
                    if (dice4 == 5) spriteBatch.Draw(diceD5, screenLoc, Color.White);
                    if (dice4 == 6) spriteBatch.Draw(diceD6, screenLoc, Color.White);
                    spriteBatch.End();
                }

                // This overlay comes after the combat and dice batches, so when monsterDefeated is
                // true monsterDead is painted above both.
                if (monsterDefeated == true)
                {
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    screenX = 0;
                    screenY = screenScroll * -1 + 720;
                    screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Draw(monsterDead, screenLoc, Color.White);
                    spriteBatch.End();
                }

                // The game-over image, shown when playerDefeated is true, is drawn after the
                // monster-defeated overlay and so covers it if both flags are set.
                if (playerDefeated == true)
                {
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    screenX = 0;
                    screenY = screenScroll * -1 + 720;
                    screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Draw(elementGameOver, screenLoc, Color.White);
                    spriteBatch.End();
                }

                // gameWinEventTimer above 30 shows the first win image, 1 to 30 shows the second,
                // and 0 or below shows neither. For example, 45 draws elementGameWin01 and 30
                // draws elementGameWin02. The tests > 30 and < 31 split the positive range with no
                // gap and no overlap.
                if (gameWinEventTimer > 0)
                {
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    screenX = 0;
                    screenY = screenScroll * -1 + 720;
                    screenLoc = new Vector2(screenX, screenY);
                    if (gameWinEventTimer > 30) spriteBatch.Draw(elementGameWin01, screenLoc, Color.White);
                    if (gameWinEventTimer < 31) spriteBatch.Draw(elementGameWin02, screenLoc, Color.White);
                    spriteBatch.End();
                }


                // A levelUpChoice above 0 shows the level-up panel with the highlight for choice
                // 1, 2 or 3. A value above 3 shows the panel with no highlight.
                if (levelUpChoice > 0)
                {
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    screenX = 0;
                    screenY = screenScroll * -1 + 720;
                    screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Draw(levelUpBase, screenLoc, Color.White);
                    if (levelUpChoice == 1) spriteBatch.Draw(levelUpChoice1, screenLoc, Color.White);
                    if (levelUpChoice == 2) spriteBatch.Draw(levelUpChoice2, screenLoc, Color.White);
                    if (levelUpChoice == 3) spriteBatch.Draw(levelUpChoice3, screenLoc, Color.White);
                    spriteBatch.End();
                }

                // The blink image needs levelUp set and levelUpTimer below 30. At 30 or above,
                // only the layers beneath stay visible.
                if (levelUp== true && levelUpTimer < 30)
                {
                    screenX = 0;
                    screenY = screenScroll * -1 + 720;
                    screenLoc = new Vector2(screenX, screenY);
                    spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
                    spriteBatch.Draw(levelUpBlink, screenLoc, Color.White);
                    spriteBatch.End();
                }


            }

            // Game.Draw draws the registered drawable components, so calling it last puts any of
            // them above this screen.
            base.Draw(gameTime);
        }

        
    }
}
