/*
 * Checks what reaching level 4 does on unpaid and paid copies of the game. Both tests share
 * ClimbToLevelFour, which reaches level 4 from stage 3-4 and asserts the level itself.
 */
using LCDdungeon2;
using Xunit;

namespace Crawler.Tests
{
    public class TrialTests
    {
        // Game A, booted on stage 3-4 and stood on its stairs, then A: level 4.
        static void ClimbToLevelFour(Driver d)
        {
            d.StartGameA();
            d.Boot(3, 4);
            // Cell 545 is where the press of A then takes the player to level 4 on this stage.
            d.Set("playerLocation", 545);
            d.Press(VirtualGamePad.A);
            Assert.Equal(4, d.Get<int>("currentLevel"));
        }

        [Fact]
        public void UnpaidCopyEndsTheDemoAtLevelFour()
        {
            using (Driver d = new Driver())
            {
                ClimbToLevelFour(d);
                // Without payment, level 4 shows screen 75, and Start toggles it between 75 and
                // 76. Only Back exits.
                Assert.Equal(75, d.Screen);
                d.Press(VirtualGamePad.Start);
                Assert.Equal(76, d.Screen);
                d.Press(VirtualGamePad.Start);
                Assert.Equal(75, d.Screen);
                Assert.False(d.Exited);
                d.Press(VirtualGamePad.Back);
                Assert.True(d.Exited);
            }
        }

        [Fact]
        public void PaidCopyPlaysLevelFour()
        {
            using (Driver d = new Driver(paid: true))
            {
                ClimbToLevelFour(d);
                // Two frames after the climb a paid copy is in play at screen 100, with the player
                // on cell 567.
                d.Frames(2);
                Assert.Equal(100, d.Screen);
                Assert.Equal(567, d.Get<int>("playerLocation"));
            }
        }
    }
}
