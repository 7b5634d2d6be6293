/*
 * Exercises combat through the Driver harness. Each test starts game A, plants a monster code in
 * the cell just north of the start and walks into it, then scripts the dice and presses pad
 * buttons to check attacks, scrolls, potions, weapon switching, groups, level-ups, defeat and the
 * danger gauge. State is read and written through the game's private fields by name. A single Dice
 * call is reused in a cycle, so a round played without a new call rolls the same faces again.
 */
using LCDdungeon2;
using Xunit;

namespace Crawler.Tests
{
    public class CombatTests
    {
        // Game A, a monster cell put north of the start, walked into, and the panel scrolled down.
        static Driver Fight(int monster)
        {
            Driver d = new Driver();
            d.StartGameA();
            int start = d.Get<int>("playerLocation");
            // Cells returns the game's own array, so this write plants the monster in the live
            // maze; a row is 25 cells, so start - 25 is the cell straight ahead when facing north.
            d.Cells("mazeMonsters")[start - 25] = monster;
            d.Press(VirtualGamePad.DPadUp);
            // By the end of these 40 frames the panel scroll has finished, which is why the first
            // test can read 720 right away.
            d.Frames(40);
            Assert.Equal(start - 25, d.Get<int>("playerLocation"));
            return d;
        }

        static void Choose(Driver d, int button)
        {
            // Press itself spends two frames, so each round gets 63 frames in all before the next
            // step reads its result.
            d.Press(button);
            d.Frames(61);
        }

        [Fact]
        public void WalkingIntoAMonsterStartsAFightOnThePanel()
        {
            using (Driver d = Fight(3))
            {
                Assert.True(d.Get<bool>("combatState"));
                Assert.Equal(720, d.Get<int>("screenScroll"));
                Assert.Equal(3, d.Get<int>("monsterType"));
                Assert.Equal(3, d.Get<int>("monsterHP"));
            }
        }

        [Fact]
        public void AttackDamagesTheLoserOnceOrTwiceWhenBeatenByDouble()
        {
            using (Driver d = Fight(1))
            {
                d.Set("playerSTR", 10);
                d.Set("playerHP", 9);
                // sword +2 against type 1, skill 8: 3+3+12 = 18 against 1+1+8 = 10
                d.Dice(3, 3, 1, 1);
                Choose(d, VirtualGamePad.A);
                Assert.Equal(1, d.Get<int>("monsterHP"));
                // 1+1+12 = 14 against 6+6+8 = 20
                d.Dice(1, 1, 6, 6);
                Choose(d, VirtualGamePad.A);
                // 14 loses to 20 by less than double, so the player loses one point: 9 to 8.
                Assert.Equal(8, d.Get<int>("playerHP"));
                d.Set("playerSTR", 0);
                // 1+1+2 = 4 against 20
                Choose(d, VirtualGamePad.A);
                Assert.Equal(6, d.Get<int>("playerHP"));
                Assert.Equal(1, d.Get<int>("monsterHP"));
            }
            using (Driver d = Fight(1))
            {
                d.Set("playerSTR", 10);
                // 6+6+12 = 24 against 10
                d.Dice(6, 6, 1, 1);
                Choose(d, VirtualGamePad.A);
                // 24 is more than double 10, and the monster's cell under the player is cleared.
                Assert.Equal(0, d.Cells("mazeMonsters")[d.Get<int>("playerLocation")]);
            }
        }

        [Fact]
        public void ScrollsHitForTwoOrFourAndFailWhenNoneAreLeft()
        {
            using (Driver d = Fight(9))
            {
                d.Set("playerINT", 10);
                d.Set("playerScrolls", 2);
                // Down moves the menu from the first choice to the second, the scroll.
                d.Press(VirtualGamePad.DPadDown);
                Assert.Equal(2, d.Get<int>("combatChoice"));
                // 6+6+10 = 22 against INT 17: 1+1+17 = 19
                d.Dice(6, 6, 1, 1);
                // 22 beats 19 by less than double, so the scroll takes two (10 to 8) and one of
                // the two scrolls is spent.
                Choose(d, VirtualGamePad.A);
                Assert.Equal(8, d.Get<int>("monsterHP"));
                Assert.Equal(1, d.Get<int>("playerScrolls"));
                d.Set("playerINT", 40);
                // The dice wrap back to 6, 6, 1, 1: 6+6+40 = 52 is more than double 19, so the hit
                // is four, 8 to 4.
                Choose(d, VirtualGamePad.A);
                Assert.Equal(4, d.Get<int>("monsterHP"));
                Assert.Equal(0, d.Get<int>("playerScrolls"));
                // With no scrolls left the cast does nothing, and both the HP and the count stay
                // as they were.
                Choose(d, VirtualGamePad.A);
                Assert.Equal(4, d.Get<int>("monsterHP"));
                Assert.Equal(0, d.Get<int>("playerScrolls"));
            }
        }

        [Fact]
        public void PotionsHealHalfOfEnduranceUpToItAndAreRefusedAtFullHP()
        {
            using (Driver d = Fight(1))
            {
                d.Set("playerEND", 11);
                d.Set("playerHP", 11);
                d.Set("playerPotions", 2);
                // Up from the first choice wraps round to the third, the potion.
                d.Press(VirtualGamePad.DPadUp);
                Assert.Equal(3, d.Get<int>("combatChoice"));
                // At full HP the potion is refused, and the count stays at 2.
                d.Press(VirtualGamePad.A);
                Assert.Equal(2, d.Get<int>("playerPotions"));
                d.Set("playerHP", 2);
                d.Frames(60);
                // Half of END 11 is 5 in integer arithmetic, so 2 + 5 = 7.
                d.Press(VirtualGamePad.A);
                Assert.Equal(7, d.Get<int>("playerHP"));
                // 7 + 5 = 12 is capped at END 11, and both potions are used up.
                d.Press(VirtualGamePad.A);
                Assert.Equal(11, d.Get<int>("playerHP"));
                Assert.Equal(0, d.Get<int>("playerPotions"));
            }
        }

        [Fact]
        public void LeftAndRightSwitchToTheNextWeaponHeld()
        {
            using (Driver d = Fight(1))
            {
                int[] inventory = d.Cells("playerInventory");
                // Only slots 1 and 3 are held, so Right lands on 1, then skips the empty 2 to
                // reach 3, and Left goes back to 1.
                inventory[1] = 1;
                inventory[3] = 1;
                d.Press(VirtualGamePad.DPadRight);
                Assert.Equal(1, d.Get<int>("weaponSelect"));
                d.Press(VirtualGamePad.DPadRight);
                d.Frames(1);
                Assert.Equal(3, d.Get<int>("weaponSelect"));
                d.Press(VirtualGamePad.DPadLeft);
                d.Frames(1);
                Assert.Equal(1, d.Get<int>("weaponSelect"));
            }
        }

        [Fact]
        public void AGroupFightsOnAtFullHPUntilTheLastFalls()
        {
            using (Driver d = Fight(22))
            {
                int cell = d.Get<int>("playerLocation");
                d.Set("playerSTR", 100);
                d.Set("playerEXP", 0);
                // With STR 100 and these faces repeating every round, each round is won by far
                // more than double.
                d.Dice(6, 6, 1, 1);
                Choose(d, VirtualGamePad.A);
                // After the first member falls, the cell code goes from 22 to 12 and a new foe
                // with 2 HP stands there, so the fight goes on.
                Assert.Equal(12, d.Cells("mazeMonsters")[cell]);
                Assert.Equal(2, d.Get<int>("monsterHP"));
                Assert.False(d.Get<bool>("monsterDefeated"));
                Choose(d, VirtualGamePad.A);
                // Two more wins empty the cell, end combat and add 6 experience to the 0 set
                // above.
                Choose(d, VirtualGamePad.A);
                Assert.Equal(0, d.Cells("mazeMonsters")[cell]);
                Assert.True(d.Get<bool>("monsterDefeated"));
                Assert.False(d.Get<bool>("combatState"));
                Assert.Equal(6, d.Get<int>("playerEXP"));
            }
        }

        [Fact]
        public void EnoughExperienceRaisesTheLevelAndAChoiceTakesItsStat()
        {
            using (Driver d = Fight(11))
            {
                d.Set("playerSTR", 100);
                d.Set("playerEXP", 5);
                d.Dice(6, 6, 1, 1);
                // Beating the type 11 monster from EXP 5 raises the level to 2 and resets EXP to
                // 0; the A below then takes the first choice, strength.
                Choose(d, VirtualGamePad.A);
                Choose(d, VirtualGamePad.A);
                Assert.True(d.Get<bool>("levelUp"));
                Assert.Equal(2, d.Get<int>("playerLevel"));
                Assert.Equal(0, d.Get<int>("playerEXP"));
                d.Press(VirtualGamePad.A);
                Assert.Equal(101, d.Get<int>("playerSTR"));
                Assert.False(d.Get<bool>("levelUp"));

                // levelUp is forced back on with the first choice picked, so each block below
                // tests one more choice from the same starting point.
                d.Set("levelUp", true);
                d.Set("levelUpChoice", 1);
                d.Press(VirtualGamePad.DPadDown);
                int intelligence = d.Get<int>("playerINT");
                d.Press(VirtualGamePad.A);
                Assert.Equal(intelligence + 1, d.Get<int>("playerINT"));

                d.Set("levelUp", true);
                d.Set("levelUpChoice", 1);
                // Up from the first choice wraps round to endurance, which adds 2 to both END and
                // HP.
                d.Press(VirtualGamePad.DPadUp);
                int endurance = d.Get<int>("playerEND");
                int hp = d.Get<int>("playerHP");
                d.Press(VirtualGamePad.A);
                Assert.Equal(endurance + 2, d.Get<int>("playerEND"));
                Assert.Equal(hp + 2, d.Get<int>("playerHP"));
            }
        }

        [Fact]
        public void HPAtZeroEndsTheGameIntoItsTypesScores()
        {
            using (Driver d = Fight(1))
            {
                d.Set("playerHP", 1);
                d.Set("playerSTR", 0);
                d.Set("playerScore", 40);
                d.Dice(1, 1, 6, 6);
                // With HP 1 and STR 0 this round is lost, and playerDefeated is set at once.
                Choose(d, VirtualGamePad.A);
                Assert.True(d.Get<bool>("playerDefeated"));
                // The game screen (100) still shows after 590 frames, and the scores screen (40)
                // has taken over by 610; the score of 40 lands in highScoreA1, and highScoreB1
                // gets 3.
                d.Frames(590);
                Assert.Equal(100, d.Screen);
                d.Frames(20);
                Assert.Equal(40, d.Screen);
                Assert.Equal(40, d.Get<int>("highScoreA1"));
                Assert.Equal(3, d.Get<int>("highScoreB1"));
            }
        }

        [Fact]
        public void DangerGaugeReadsTheNearestStrongestMonsterWithinTwoCells()
        {
            using (Driver d = new Driver())
            {
                d.StartGameA();
                int start = d.Get<int>("playerLocation");
                int[] monsters = d.Cells("mazeMonsters");
                // Three rows north, start - 75, is beyond the gauge's reach, so it reads 0.
                monsters[start - 75] = 8;
                // A single frame is enough for the gauge to recompute after each edit of the
                // array.
                d.Frames(1);
                Assert.Equal(0, d.Get<int>("dangerLevel"));
                monsters[start - 75] = 0;
                monsters[start - 50] = 8;
                d.Frames(1);
                Assert.Equal(2, d.Get<int>("dangerLevel"));
                monsters[start - 50] = 0;
                monsters[start - 25] = 8;
                // The type 8 monster now stands adjacent to the north and a type 1 monster to the
                // east; the gauge reads 5, taken from the stronger one.
                monsters[start + 1] = 1;
                d.Frames(1);
                Assert.Equal(5, d.Get<int>("dangerLevel"));
            }
        }
    }
}
