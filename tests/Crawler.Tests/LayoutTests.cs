/*
 * Boots each listed stage on a paid game and checks its layout three ways. First, all floor lies
 * in rows 2 to 22 and there is floor under every piece. Second, a search over player states proves
 * that every way on can be reached and that no reachable state is a dead end. Third, every patrol
 * walks a legal loop back to its start. Reach grows Walk states, calls Arrive after each step to
 * play out traps, conveyors and teleports, and records predecessors so it can walk backward from
 * the states that touch a way on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Crawler.Tests
{
    public class LayoutTests
    {
        /// <summary>
        /// Each pair goes to Boot as its two arguments and forms the name in failure messages, such
        /// as "3-4". Only the 1-1 entry is not booted: it is checked as StartGameA leaves it.
        /// </summary>
        static readonly int[][] Stages =
        {
            new[] { 1, 1 }, new[] { 2, 1 }, new[] { 2, 2 }, new[] { 2, 3 }, new[] { 3, 1 }, new[] { 3, 2 },
            new[] { 3, 3 }, new[] { 3, 4 }, new[] { 4, 1 }, new[] { 4, 2 }, new[] { 4, 3 }, new[] { 5, 1 },
            new[] { 6, 1 }, new[] { 10, 1 }, new[] { 11, 1 }, new[] { 12, 1 }, new[] { 12, 2 }, new[] { 13, 1 },
            new[] { 14, 1 }
        };

        /// <summary>
        /// On the 25-cell-wide grid these are one row up, one column right, one row down and one
        /// column left.
        /// </summary>
        static readonly int[] Steps = { -25, 1, 25, -1 };

        // The stage as the player finds it after the game's own boot code has run.
        sealed class Walk
        {
            /// <summary>
            /// Cell index from 0 to 624.
            /// </summary>
            public int Pos;
            public int Keys;
            /// <summary>
            /// Maze and Objects arrays may be shared by several walks, so each change clones first
            /// and never writes in place.
            /// </summary>
            public int[] Maze;
            public int[] Objects;

            public string Key
            {
                // Holds the whole state, so two walks with the same position, keys and arrays get
                // the same key and are searched once, for example "561:0:1,1,...".
                get { return Pos + ":" + Keys + ":" + string.Join(",", Maze) + ":" + string.Join(",", Objects); }
            }
        }

        [Fact]
        public void EveryStageHasItsPiecesOnFloorAndItsWayOnWithinReach()
        {
            using (Driver d = new Driver(paid: true))
            {
                // StartGameA leaves the game on stage 1-1, which is why that first entry skips
                // Boot.
                d.StartGameA();
                foreach (int[] stage in Stages)
                {
                    if (stage[0] > 1)
                        d.Boot(stage[0], stage[1]);
                    string name = stage[0] + "-" + stage[1];
                    // Copies the arrays so the checks below work on a snapshot that does not
                    // depend on the game's own arrays.
                    int[] maze = (int[])d.Cells("currentMaze").Clone();
                    int[] objects = (int[])d.Cells("mazeObjects").Clone();
                    int[] monsters = (int[])d.Cells("mazeMonsters").Clone();
                    int start = d.Location;

                    // Pieces are the player's start, every cell holding an object or monster, and
                    // every teleport target: a negative monster value names its target cell as its
                    // negation.
                    List<int> pieces = new List<int> { start };
                    for (int cell = 0; cell < 625; cell++)
                    {
                        if (objects[cell] != 0 || monsters[cell] != 0)
                            pieces.Add(cell);
                        if (monsters[cell] < 0)
                            pieces.Add(-monsters[cell]);
                        // Any cell that is not wall must lie in rows 2 to 22, so cell 561 is row
                        // 22 and passes. This also keeps the plus and minus 25 steps in Reach and
                        // Arrive inside the 625-cell arrays.
                        if (maze[cell] != 1)
                            Assert.True(cell / 25 >= 2 && cell / 25 <= 22, name + ": floor outside rows 2-22 at " + cell);
                    }
                    foreach (int cell in pieces)
                        Assert.True(maze[cell] == 0, name + ": no floor under " + cell);

                    // A way on is an object of -1, 15 or anything below -9, and every stage needs
                    // at least one.
                    List<int> waysOn = Enumerable.Range(0, 625).Where(c => objects[c] == -1 || objects[c] < -9 || objects[c] == 15).ToList();
                    Assert.NotEmpty(waysOn);
                    HashSet<int> reached = Reach(new Walk { Pos = start, Maze = maze, Objects = objects }, monsters, name);
                    foreach (int cell in waysOn)
                        Assert.True(reached.Contains(cell), name + ": way on at " + cell + " out of reach");

                    // Runs against the snapshot taken before Reach, whose Arrive and key pickups
                    // clone rather than change these arrays.
                    CheckPatrols(d, maze, objects, monsters, name);
                }
            }
        }

        // Every state the player can walk into, keys found and doors opened, traps fired; from each
        // of them a way on must still be within reach. Returns the ways on reached.
        static HashSet<int> Reach(Walk start, int[] monsters, string name)
        {
            HashSet<int> reached = new HashSet<int>();
            // Records every predecessor key of each state, duplicates included, so the backward
            // pass at the end can find every state that leads to a way on.
            Dictionary<string, List<string>> cameFrom = new Dictionary<string, List<string>> { { start.Key, new List<string>() } };
            Queue<string> onWay = new Queue<string>();
            Queue<Walk> queue = new Queue<Walk>();
            queue.Enqueue(start);
            while (queue.Count > 0)
            {
                Walk w = queue.Dequeue();
                List<Walk> next = new List<Walk>();
                int here = w.Objects[w.Pos];
                // Objects -1 and 15 count as a way on while the player stands on them. Objects
                // below -9 are found only on arrival, in the step loop.
                bool wayOn = here == -1 || here == 15;
                if (wayOn)
                    reached.Add(w.Pos);
                // Objects 1 and 11 are keys: picking one up is its own state in the same cell,
                // with the object cleared and one more key.
                if (here == 1 || here == 11)
                {
                    int[] objects = (int[])w.Objects.Clone();
                    objects[w.Pos] = 0;
                    next.Add(new Walk { Pos = w.Pos, Keys = w.Keys + 1, Maze = w.Maze, Objects = objects });
                }
                foreach (int step in Steps)
                {
                    int cell = w.Pos + step;
                    // A door (maze value 2) next to the player can be opened while a key is held.
                    // That is a separate state: the player stays put, the key is spent and the
                    // door becomes floor.
                    if (w.Maze[cell] == 2 && w.Keys > 0)
                    {
                        int[] maze = (int[])w.Maze.Clone();
                        maze[cell] = 0;
                        next.Add(new Walk { Pos = w.Pos, Keys = w.Keys - 1, Maze = maze, Objects = w.Objects });
                    }
                    // Only floor is walked onto, so a closed door blocks until the opening state
                    // above is searched.
                    if (w.Maze[cell] != 0)
                        continue;
                    Walk after = Arrive(w, cell, monsters, name);
                    // Arriving on an object below -9 ends that branch: the cell counts as reached
                    // and the current state counts as one that goes on.
                    if (after.Objects[after.Pos] < -9)
                    {
                        reached.Add(after.Pos);
                        wayOn = true;
                    }
                    else
                        next.Add(after);
                }
                string key = w.Key;
                if (wayOn)
                    onWay.Enqueue(key);
                foreach (Walk n in next)
                {
                    string nextKey = n.Key;
                    // A state is queued only the first time its key appears, but each arrival
                    // still adds its predecessor.
                    if (!cameFrom.ContainsKey(nextKey))
                    {
                        cameFrom[nextKey] = new List<string>();
                        queue.Enqueue(n);
                    }
                    cameFrom[nextKey].Add(key);
                }
            }
            HashSet<string> canGoOn = new HashSet<string>(onWay);
            // Walks predecessors backward from the states that touch a way on. Any state never
            // marked here cannot go on, and the assert below counts it as a dead end.
            while (onWay.Count > 0)
            {
                foreach (string before in cameFrom[onWay.Dequeue()])
                {
                    if (canGoOn.Add(before))
                        onWay.Enqueue(before);
                }
            }
            Assert.True(canGoOn.Count == cameFrom.Count, name + ": " + (cameFrom.Count - canGoOn.Count) + " dead ends");
            return reached;
        }

        // What Update does to a player who walks onto a cell, frame after frame, until the controls come back.
        static Walk Arrive(Walk from, int cell, int[] monsters, string name)
        {
            // Works on copies so the state being walked from keeps its own arrays.
            int[] maze = (int[])from.Maze.Clone();
            int[] objects = (int[])from.Objects.Clone();
            int pos = cell;
            bool walked = true;
            // Each pass is one frame of effects on the current cell. After 100 frames the player
            // is taken as carried in a loop, and the throw below fires.
            for (int frame = 0; frame < 100; frame++)
            {
                // Object -2 puts a wall on the row above and clears itself, so it fires only once.
                if (objects[pos] == -2)
                {
                    maze[pos - 25] = 1;
                    objects[pos] = 0;
                }
                // Object -3 does the same to the cell on the right.
                if (objects[pos] == -3)
                {
                    maze[pos + 1] = 1;
                    objects[pos] = 0;
                }
                // Object -6 rotates the four neighbours: west moves to north, south to west, east
                // to south and north to east. It does so only on the first frame, when the player
                // stepped onto it, and not when carried onto it.
                if (objects[pos] == -6 && walked)
                {
                    int north = maze[pos - 25];
                    maze[pos - 25] = maze[pos - 1];
                    maze[pos - 1] = maze[pos + 25];
                    maze[pos + 25] = maze[pos + 1];
                    maze[pos + 1] = north;
                }
                walked = false;
                // Objects -7, -8 and -9 carry the player one row up, one row down or one column
                // left. The carried-to cell must be floor, and a following conveyor repeats on the
                // next frame; any other landing cell must be free of objects.
                if (objects[pos] == -7 || objects[pos] == -8 || objects[pos] == -9)
                {
                    if (objects[pos] == -7) pos -= 25;
                    if (objects[pos] == -8) pos += 25;
                    if (objects[pos] == -9) pos--;
                    Assert.True(maze[pos] == 0, name + ": conveyor over a wall at " + pos);
                    if (objects[pos] == -7 || objects[pos] == -8 || objects[pos] == -9)
                        continue;
                    Assert.True(objects[pos] == 0, name + ": conveyor ends on an object at " + pos);
                }
                // A teleport moves the player to its target. The loop goes on so the target's own
                // trap or teleport takes effect, unless the target holds an object below -9, which
                // returns at once.
                if (monsters[pos] < 0)
                {
                    pos = -monsters[pos];
                    if (objects[pos] >= -9)
                        continue;
                }
                return new Walk { Pos = pos, Keys = from.Keys, Maze = maze, Objects = objects };
            }
            throw new Exception(name + ": the player is carried on forever from " + cell);
        }

        // Walks every patrol one round of its route, as the monster movements do.
        static void CheckPatrols(Driver d, int[] maze, int[] objects, int[] monsters, string name)
        {
            int[] moves = (int[])d.Cells("mazeMonsterMove").Clone();
            // Copied so the caller's array stays as it was; home keeps the starting layout for the
            // final comparison.
            monsters = (int[])monsters.Clone();
            int[] home = (int[])monsters.Clone();
            int count = monsters.Count(m => m > 0);
            for (int turn = 0; turn < 20; turn++)
            {
                // Marks cells a monster has just moved into, so a move to a higher index is not
                // taken again in the same sweep.
                bool[] moved = new bool[625];
                for (int i = 0; i < 625; i++)
                {
                    if (moves[i] == 0 || moved[i])
                        continue;
                    int[] route = d.Get<int[]>("monsterMoveMatrix" + moves[i]);
                    // Twenty unit steps that sum to zero bring each monster back to its start
                    // after the twenty turns, which the final Assert.Equal on home checks.
                    Assert.Equal(20, route.Length);
                    Assert.Equal(0, route.Sum());
                    Assert.All(route, step => Assert.Contains(step, Steps));
                    int to = i + route[turn];
                    // The target must be floor, empty at that point in the sweep, and not a cell
                    // whose starting monster value is negative.
                    Assert.True(maze[to] == 0 && monsters[to] == 0 && home[to] >= 0, name + ": patrol from " + i + " steps onto " + to);
                    monsters[to] = monsters[i];
                    moves[to] = moves[i];
                    moved[to] = true;
                    monsters[i] = 0;
                    moves[i] = 0;
                }
                // No monster may be lost or merged into another on any turn.
                Assert.Equal(count, monsters.Count(m => m > 0));
            }
            Assert.Equal(home, monsters);
        }
    }
}
