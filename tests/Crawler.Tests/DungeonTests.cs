/*
 * Exercises exploration in game A through the Driver harness, on the first maze and on later
 * stages loaded with Boot. The tests cover walking, turning, doors, pickups, traps and transports,
 * monster routes, the map, panel scrolling and the winning treasure. Cells are indices in a grid
 * 25 wide, so a step north subtracts 25 and a step east adds one. Most checks set playerLocation
 * or call Step to jump straight to a cell, then press a button and read fields or arrays at once.
 */
using LCDdungeon2;
using Xunit;

namespace Crawler.Tests
{
    public class DungeonTests
    {
        [Fact]
        public void UpWalksOnFloorAndTurnsFollowTheCompassWhileWallsAndDoorsStop()
        {
            using (Driver d = new Driver())
            {
                d.StartGameA();
                // Each Up from 561 moves one row, 25 cells, so four presses reach 461 and a fifth
                // is blocked.
                Assert.Equal(561, d.Location);
                d.Press(VirtualGamePad.DPadUp);
                d.Press(VirtualGamePad.DPadUp);
                d.Press(VirtualGamePad.DPadUp);
                d.Press(VirtualGamePad.DPadUp);
                Assert.Equal(461, d.Location);
                d.Press(VirtualGamePad.DPadUp);
                Assert.Equal(461, d.Location);
                // Right turns clockwise from north (0) to east (1), and Up then adds one cell,
                // reaching 462.
                d.Press(VirtualGamePad.DPadRight);
                Assert.Equal(1, d.Get<int>("playerFacing"));
                d.Press(VirtualGamePad.DPadUp);
                Assert.Equal(462, d.Location);
                // Two Lefts from east pass through north (0) and end on west (3).
                d.Press(VirtualGamePad.DPadLeft);
                d.Press(VirtualGamePad.DPadLeft);
                Assert.Equal(3, d.Get<int>("playerFacing"));

                // the locked door north of 119, before the stairs
                d.Step(119, 0);
                // Up toward the door leaves the player on 119, and cell 94 still reads 2.
                Assert.Equal(119, d.Location);
                Assert.Equal(2, d.Cells("currentMaze")[94]);

                int turn = d.Get<int>("monsterMoveTimer");
                // B spends a turn without moving: the monster timer goes up by one and the
                // location stays put.
                d.Press(VirtualGamePad.B);
                Assert.Equal(turn + 1, d.Get<int>("monsterMoveTimer"));
                Assert.Equal(119, d.Location);
            }
        }

        [Fact]
        public void APicksUpWhatLiesHereAndOpensADoorWithAKey()
        {
            using (Driver d = new Driver())
            {
                d.StartGameA();
                int[] objects = d.Cells("mazeObjects");
                // chest 504 holds a key: A opens it, A takes it
                d.Set("playerLocation", 504);
                d.Press(VirtualGamePad.A);
                Assert.Equal(1, objects[504]);
                Assert.Equal(0, d.Get<int>("playerKeys"));
                d.Press(VirtualGamePad.A);
                Assert.Equal(0, objects[504]);
                Assert.Equal(1, d.Get<int>("playerKeys"));

                // The item at 471 adds 5 to the score.
                d.Set("playerLocation", 471);
                d.Press(VirtualGamePad.A);
                Assert.Equal(5, d.Get<int>("playerScore"));

                // Cell 212 gives inventory slot 1.
                d.Set("playerLocation", 212);
                d.Press(VirtualGamePad.A);
                Assert.Equal(1, d.Cells("playerInventory")[1]);

                // Eight scrolls take one more to reach 9 and the cell clears; at 9 potions or 9
                // keys, A leaves the item where it lies.
                d.Set("playerScrolls", 8);
                objects[212] = 3;
                d.Press(VirtualGamePad.A);
                Assert.Equal(9, d.Get<int>("playerScrolls"));
                Assert.Equal(0, objects[212]);
                d.Set("playerPotions", 9);
                objects[212] = 6;
                d.Press(VirtualGamePad.A);
                Assert.Equal(6, objects[212]);
                d.Set("playerKeys", 9);
                objects[212] = 1;
                d.Press(VirtualGamePad.A);
                Assert.Equal(1, objects[212]);

                // With one key, A facing the door at 94 opens it and spends the key, and Up then
                // walks through.
                d.Set("playerKeys", 1);
                d.Set("playerLocation", 119);
                d.Set("playerFacing", 0);
                d.Press(VirtualGamePad.A);
                Assert.Equal(0, d.Cells("currentMaze")[94]);
                Assert.Equal(0, d.Get<int>("playerKeys"));
                d.Press(VirtualGamePad.DPadUp);
                Assert.Equal(94, d.Location);
            }
        }

        [Fact]
        public void TrapsAndTransportsMoveThePlayerAndTheWalls()
        {
            using (Driver d = new Driver(paid: true))
            {
                d.StartGameA();
                d.Step(69, 0);
                // A at this spot sends the player to level 2, which starts at 562 one frame later.
                d.Press(VirtualGamePad.A);
                d.Frames(1);
                Assert.Equal(2, d.Get<int>("currentLevel"));
                Assert.Equal(562, d.Location);

                // stage link -22 at 152
                d.Step(153, 3);
                // Going west from 153 enters the link at 152 and lands on stage 2 of level 2 at
                // 172, still facing west.
                d.Frames(1);
                Assert.Equal(new[] { 2, 2 }, new[] { d.Get<int>("currentLevel"), d.Get<int>("currentStage") });
                Assert.Equal(172, d.Location);
                Assert.Equal(3, d.Get<int>("playerFacing"));

                // the turning cell 260: its neighbours turn once per visit
                d.Boot(3, 2);
                int[] maze = d.Cells("currentMaze");
                // Before the visit, north (235) and west (259) are walls.
                Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { maze[235], maze[261], maze[285], maze[259] });
                // Entering 260 turns its four neighbours clockwise by one, so the north wall moves
                // east and the west wall moves north, giving 1, 1, 0, 0.
                d.Step(261, 3);
                Assert.Equal(260, d.Location);
                Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { maze[235], maze[261], maze[285], maze[259] });
                // Standing on 260 for five more frames turns nothing further.
                d.Frames(5);
                Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { maze[235], maze[261], maze[285], maze[259] });

                // teleporter 528 sends to 153
                d.Boot(4, 1);
                // Going south from 503 enters 528, and the player lands on 153.
                d.Step(503, 2);
                Assert.Equal(153, d.Location);
                d.Frames(30);

                // walls rise north of 480 and east of 458
                d.Boot(4, 2);
                maze = d.Cells("currentMaze");
                d.Step(481, 3);
                Assert.Equal(480, d.Location);
                Assert.Equal(1, maze[455]);
                d.Step(483, 0);
                Assert.Equal(458, d.Location);
                Assert.Equal(1, maze[459]);

                // the conveyor north from 505 gives the controls back at 405
                d.Boot(4, 3);
                // Going north from 530 onto 505 locks the controls; within 100 frames the conveyor
                // carries the player four rows north to 405 and unlocks them.
                d.Step(530, 0);
                Assert.True(d.Get<bool>("controlLock"));
                d.Frames(100);
                Assert.Equal(405, d.Location);
                Assert.False(d.Get<bool>("controlLock"));
            }
        }

        [Fact]
        public void MonstersWalkTheirRoutesAndFightWhomTheyMeet()
        {
            using (Driver d = new Driver())
            {
                d.StartGameA();
                int[] monsters = d.Cells("mazeMonsters");
                // The type 2 monster at 464 steps east to 465 when the player's move spends a
                // turn.
                Assert.Equal(2, monsters[464]);
                d.Press(VirtualGamePad.DPadUp);
                Assert.Equal(0, monsters[464]);
                Assert.Equal(2, monsters[465]);

                d.Set("playerLocation", 467);
                // B from 467 brings the monster to 466, next to the player, with no fight yet; the
                // next B starts combat.
                d.Press(VirtualGamePad.B);
                Assert.Equal(2, monsters[466]);
                Assert.False(d.Get<bool>("combatState"));
                d.Press(VirtualGamePad.B);
                Assert.True(d.Get<bool>("combatState"));
                Assert.Equal(2, d.Get<int>("monsterType"));
            }
        }

        [Fact]
        public void TheLeftTriggerShowsTheMapOfWhatWasWalkedNear()
        {
            using (Driver d = new Driver())
            {
                d.StartGameA();
                d.Press(VirtualGamePad.DPadUp);
                d.Pad.SetLeftTrigger(true);
                // After one step the player is on 536; the trigger held for two frames opens the
                // map screen (90).
                d.Frames(2);
                Assert.Equal(90, d.Screen);
                int[] explored = d.Cells("mapExplored");
                // The player's cells and their side neighbours are marked, along with the row just
                // north of 536; 486, two rows ahead, is not.
                foreach (int cell in new[] { 561, 536, 511, 535, 537, 510, 512 })
                    Assert.Equal(1, explored[cell]);
                Assert.Equal(0, explored[486]);
                d.Pad.SetLeftTrigger(false);
                d.Frames(1);
                Assert.Equal(100, d.Screen);
            }
        }

        [Fact]
        public void BumpersScrollToThePanelAndAutoScrollShowsAPickupThenComesBack()
        {
            using (Driver d = new Driver())
            {
                d.StartGameA();
                // A bumper press plus 40 frames completes a scroll: right goes to 720, left comes
                // back to 0.
                d.Press(VirtualGamePad.RightShoulder);
                d.Frames(40);
                Assert.Equal(720, d.Get<int>("screenScroll"));
                d.Press(VirtualGamePad.LeftShoulder);
                d.Frames(40);
                Assert.Equal(0, d.Get<int>("screenScroll"));

                d.Set("autoScrollOn", true);
                d.Set("playerLocation", 504);
                // With autoScrollOn, taking the key from chest 504 scrolls to the panel and starts
                // keyEventTimer; keyBlink turns on at some point in the next 200 frames, and 40
                // frames later the view is back at 0 with the controls unlocked.
                d.Press(VirtualGamePad.A);
                d.Press(VirtualGamePad.A);
                d.Frames(40);
                Assert.Equal(720, d.Get<int>("screenScroll"));
                Assert.True(d.Get<int>("keyEventTimer") > 0);
                bool blinked = false;
                for (int i = 0; i < 200; i++)
                {
                    blinked |= d.Get<bool>("keyBlink");
                    d.Frames(1);
                }
                d.Frames(40);
                Assert.True(blinked);
                Assert.Equal(0, d.Get<int>("screenScroll"));
                Assert.False(d.Get<bool>("controlLock"));
            }
        }

        [Fact]
        public void TakingTheTreasureOfLevelFourteenWinsTheGame()
        {
            using (Driver d = new Driver(paid: true))
            {
                d.StartGameA();
                d.Boot(14, 1);
                d.Set("playerLocation", 89);
                // At 89 on level 14, stage 1, two As open the chest and take the treasure, worth
                // 1000.
                d.Press(VirtualGamePad.A);
                d.Press(VirtualGamePad.A);
                Assert.Equal(1000, d.Get<int>("playerScore"));
                Assert.True(d.Get<int>("gameWinEventTimer") > 0);
                // Within 400 frames the game moves to the scores screen (40), with 1000 in
                // highScoreA1.
                d.Frames(400);
                Assert.Equal(40, d.Screen);
                Assert.Equal(1000, d.Get<int>("highScoreA1"));
            }
        }
    }
}
