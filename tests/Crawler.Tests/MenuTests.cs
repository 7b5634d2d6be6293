/*
 * Drives the game from start-up through its menus, pressing buttons on virtual game pads and
 * advancing frames. Each check reads the Screen value and game fields fetched by name through the
 * Driver. Each test builds its own Driver inside using, so game state does not carry over between
 * tests. The storage test also points XDG_DATA_HOME at a temporary folder for the test's length.
 */
using System;
using System.IO;
using LCDdungeon2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Crawler.Tests
{
    public class MenuTests
    {
        [Fact]
        public void StartShowsLogoThenCreditsThenTitleAndPlaysTheTheme()
        {
            using (Driver d = new Driver())
            {
                // After one frame the screen is 0. It becomes 3 after 300 more frames, then 1
                // after a further 301, and by then the theme is playing.
                d.Frames(1);
                Assert.Equal(0, d.Screen);
                d.Frames(300);
                Assert.Equal(3, d.Screen);
                d.Frames(301);
                Assert.Equal(1, d.Screen);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            }
        }

        [Fact]
        public void StartOnAnyPadClaimsTheGameAndBReturnsToTheTitle()
        {
            using (Driver d = new Driver())
            {
                // Builds two extra pads next to the driver's own, so a later press can come from
                // the third one.
                VirtualGamePad second = new VirtualGamePad(d.Game);
                VirtualGamePad third = new VirtualGamePad(d.Game);
                d.Frames(1);
                // Two presses of A on the driver's pad take the game from its opening screens to
                // screen 1.
                d.Press(VirtualGamePad.A);
                d.Press(VirtualGamePad.A);
                Assert.Equal(1, d.Screen);

                // Start is held for one frame and released for another. After that the screen is
                // 10 and aktiv records PlayerIndex.Three.
                third.SetButton(VirtualGamePad.Start, true);
                d.Frames(1);
                third.SetButton(VirtualGamePad.Start, false);
                d.Frames(1);
                Assert.Equal(10, d.Screen);
                Assert.Equal(PlayerIndex.Three, d.Get<PlayerIndex>("aktiv"));

                // B from the driver's own pad is ignored once the third pad holds the game; the
                // same button on the third pad goes back to screen 1.
                d.Press(VirtualGamePad.B);
                Assert.Equal(10, d.Screen);
                third.SetButton(VirtualGamePad.B, true);
                d.Frames(1);
                Assert.Equal(1, d.Screen);
            }
        }

        [Fact]
        public void MainMenuCursorWrapsBothWays()
        {
            using (Driver d = new Driver())
            {
                d.ToMainMenu();
                // From 10, each press of DPadDown moves one item up to 16 and then wraps to 10.
                // DPadUp walks the same loop in reverse.
                foreach (int item in new[] { 11, 12, 13, 14, 15, 16, 10 })
                {
                    d.Press(VirtualGamePad.DPadDown);
                    Assert.Equal(item, d.Screen);
                }
                foreach (int item in new[] { 16, 15, 14, 13, 12, 11, 10 })
                {
                    d.Press(VirtualGamePad.DPadUp);
                    Assert.Equal(item, d.Screen);
                }
            }
        }

        [Fact]
        public void MainMenuItemsToggleAutoScrollShowScoresAndInstructionsAndExit()
        {
            using (Driver d = new Driver())
            {
                d.ToMainMenu();
                d.Press(VirtualGamePad.DPadDown);
                d.Press(VirtualGamePad.DPadDown);
                // Item 12 flips autoScrollOn on each press. The first press sets it true, so the
                // test relies on the flag starting false.
                d.Press(VirtualGamePad.A);
                Assert.True(d.Get<bool>("autoScrollOn"));
                d.Press(VirtualGamePad.A);
                Assert.False(d.Get<bool>("autoScrollOn"));

                d.Press(VirtualGamePad.DPadDown);
                // From item 13, A opens screen 40 and Start comes back to 13. Item 15 does the
                // same with screen 50.
                d.Press(VirtualGamePad.A);
                Assert.Equal(40, d.Screen);
                d.Press(VirtualGamePad.Start);
                Assert.Equal(13, d.Screen);

                d.Press(VirtualGamePad.DPadDown);
                d.Press(VirtualGamePad.DPadDown);
                d.Press(VirtualGamePad.A);
                Assert.Equal(50, d.Screen);
                d.Press(VirtualGamePad.Start);
                Assert.Equal(15, d.Screen);

                d.Press(VirtualGamePad.DPadDown);
                Assert.False(d.Exited);
                // Item 16 sets Exited on A.
                d.Press(VirtualGamePad.A);
                Assert.True(d.Exited);
            }
        }

        [Fact]
        public void GameAAndGameBStartWithTheirOwnStats()
        {
            using (Driver d = new Driver())
            {
                d.ToMainMenu();
                d.Press(VirtualGamePad.A);
                Assert.Equal(100, d.Screen);
                Assert.True(d.Get<bool>("GameTypeA"));
                // Only the total and the lower limit of each stat are checked, not each value.
                // Game A totals 35 with each stat at 10 or more.
                Assert.Equal(35, d.Get<int>("playerSTR") + d.Get<int>("playerINT") + d.Get<int>("playerEND"));
                Assert.True(d.Get<int>("playerSTR") >= 10 && d.Get<int>("playerINT") >= 10 && d.Get<int>("playerEND") >= 10);
                Assert.Equal(d.Get<int>("playerEND"), d.Get<int>("playerHP"));
                Assert.Equal(1, d.Get<int>("playerPotions"));
                Assert.Equal(3, d.Get<int>("playerScrolls"));
                Assert.Equal(561, d.Get<int>("playerLocation"));
            }
            using (Driver d = new Driver())
            {
                d.ToMainMenu();
                d.Press(VirtualGamePad.DPadDown);
                d.Press(VirtualGamePad.A);
                Assert.Equal(100, d.Screen);
                Assert.False(d.Get<bool>("GameTypeA"));
                // Game B is item 11 and totals 29, with each stat at 8 or more; hit points match
                // endurance in both games.
                Assert.Equal(29, d.Get<int>("playerSTR") + d.Get<int>("playerINT") + d.Get<int>("playerEND"));
                Assert.True(d.Get<int>("playerSTR") >= 8 && d.Get<int>("playerINT") >= 8 && d.Get<int>("playerEND") >= 8);
                Assert.Equal(d.Get<int>("playerEND"), d.Get<int>("playerHP"));
                Assert.Equal(3, d.Get<int>("playerPotions"));
            }
        }

        [Fact]
        public void LoadSaveWritesAndReadsTheScoresAndReportsFailures()
        {
            // A fresh folder under the temp path is used for each run.
            string home = Path.Combine(Path.GetTempPath(), "crawler-storage-" + Guid.NewGuid());
            string before = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // The variable is set before the Driver is built and put back in finally.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            try
            {
                using (Driver d = new Driver())
                {
                    d.ToMainMenu();
                    for (int i = 0; i < 4; i++)
                        d.Press(VirtualGamePad.DPadDown);
                    d.Press(VirtualGamePad.A);
                    // On an unpaid copy, A on item 14 opens screen 20. A second A on an empty
                    // folder gives screen 36, and Start goes back to 14.
                    Assert.Equal(20, d.Screen);
                    d.Press(VirtualGamePad.A);
                    Assert.Equal(36, d.Screen);
                    d.Press(VirtualGamePad.Start);
                    Assert.Equal(14, d.Screen);

                    d.Set("highScoreA1", 70);
                    d.Set("highScoreB3", 5);
                    // The next A opens screen 21, and A there gives screen 25 with scores 70 and 5
                    // set.
                    d.Press(VirtualGamePad.A);
                    Assert.Equal(21, d.Screen);
                    d.Press(VirtualGamePad.A);
                    Assert.Equal(25, d.Screen);
                    d.Press(VirtualGamePad.Start);

                    // After the scores are lowered to 3 and 1, A on screen 20 gives 26 and brings
                    // back 70 and 5, so 20 reads what 21 wrote.
                    d.Set("highScoreA1", 3);
                    d.Set("highScoreB3", 1);
                    d.Press(VirtualGamePad.A);
                    Assert.Equal(20, d.Screen);
                    d.Press(VirtualGamePad.A);
                    Assert.Equal(26, d.Screen);
                    Assert.Equal(70, d.Get<int>("highScoreA1"));
                    Assert.Equal(5, d.Get<int>("highScoreB3"));
                    d.Press(VirtualGamePad.Start);

                    // The folder is replaced with a plain file of the same path, and the same two
                    // presses then give screen 35.
                    Directory.Delete(home, true);
                    File.WriteAllText(home, "not a folder");
                    d.Press(VirtualGamePad.A);
                    d.Press(VirtualGamePad.A);
                    Assert.Equal(35, d.Screen);
                    d.Press(VirtualGamePad.Start);

                    d.Press(VirtualGamePad.A);
                    d.Press(VirtualGamePad.DPadDown);
                    // DPadDown from the submenu reaches 22, whose A goes back to item 14.
                    Assert.Equal(22, d.Screen);
                    d.Press(VirtualGamePad.A);
                    Assert.Equal(14, d.Screen);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", before);
                File.Delete(home);
            }
        }

        [Fact]
        public void PaidCopyTriesToPurchaseAndFailsWithNobodySignedIn()
        {
            using (Driver d = new Driver(paid: true))
            {
                d.ToMainMenu();
                for (int i = 0; i < 4; i++)
                    d.Press(VirtualGamePad.DPadDown);
                d.Press(VirtualGamePad.A);
                // On a paid copy the same item 14 opens screen 30 instead of 20; Start returns to
                // 14.
                Assert.Equal(30, d.Screen);
                d.Press(VirtualGamePad.Start);
                Assert.Equal(14, d.Screen);
            }
        }

        [Fact]
        public void PauseMenuResumesTogglesAutoScrollAndEndsTheGameIntoTheScores()
        {
            using (Driver d = new Driver())
            {
                d.StartGameA();
                // During play Start opens screen 60, and A on it returns to play at 100.
                d.Press(VirtualGamePad.Start);
                Assert.Equal(60, d.Screen);
                d.Press(VirtualGamePad.A);
                Assert.Equal(100, d.Screen);

                d.Press(VirtualGamePad.Start);
                d.Press(VirtualGamePad.DPadDown);
                Assert.Equal(61, d.Screen);
                d.Press(VirtualGamePad.A);
                // Item 61 flips autoScrollOn the same way the main menu's item 12 does.
                Assert.True(d.Get<bool>("autoScrollOn"));

                d.Set("playerScore", 50);
                d.Press(VirtualGamePad.DPadDown);
                Assert.Equal(62, d.Screen);
                // With playerScore set to 50, item 62 opens screen 40. The A table then reads 50,
                // 3, 2 and B1 reads 3.
                d.Press(VirtualGamePad.A);
                Assert.Equal(40, d.Screen);
                Assert.Equal(new[] { 50, 3, 2 }, new[] { d.Get<int>("highScoreA1"), d.Get<int>("highScoreA2"), d.Get<int>("highScoreA3") });
                Assert.Equal(3, d.Get<int>("highScoreB1"));
            }
        }
    }
}
