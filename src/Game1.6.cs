namespace LCDdungeon2
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //LEVEL LAYOUTS, PATROL ROUTES AND MONSTER TABLES
        #region Data tables

        int[] Maze11 = new int[625];
        int[] Maze21 = new int[625];
        int[] Maze22 = new int[625];
        int[] Maze23 = new int[625];
        int[] Maze31 = new int[625];
        int[] Maze32 = new int[625];
        int[] Maze33 = new int[625];
        int[] Maze34 = new int[625];
        int[] Maze41 = new int[625];
        int[] Maze42 = new int[625];
        int[] Maze43 = new int[625];
        int[] Maze51 = new int[625];
        int[] Maze61to101 = new int[625];
        int[] Maze111 = new int[625];
        int[] Maze121 = new int[625];
        int[] Maze122 = new int[625];
        int[] Maze131 = new int[625];
        int[] Maze141 = new int[625];

        int[] monsterMoveMatrix1 = new int[20];
        int[] monsterMoveMatrix2 = new int[20];
        int[] monsterMoveMatrix3 = new int[20];
        int[] monsterMoveMatrix4 = new int[20];
        int[] monsterMoveMatrix5 = new int[20];
        int[] monsterMoveMatrix6 = new int[20];
        int[] monsterMoveMatrix7 = new int[20];
        int[] monsterMoveMatrix8 = new int[20];
        int[] monsterMoveMatrix9 = new int[20];
        int[] monsterMoveMatrix10 = new int[20];
        int[] monsterMoveMatrix11 = new int[20];
        int[] monsterMoveMatrix12 = new int[20];

        // The 5 x 5 square of cells around the player without its corners, and each cell's distance.
        int[] dangerMatrix = new int[21] { 0, -1, 1, -25, 25, -2, 2, -50, 50, -26, -24, 24, 26, -27, -23, 23, 27, -51, -49, 49, 51 };
        int[] dangerDistanceMod = new int[21] { 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3 };

        // Indexed by monster type 1-9; 0 is unused.
        int[] monsterDanger = new int[10] { 0, 1, 1, 2, 2, 3, 3, 4, 5, 5 };
        int[] monsterHPStat = new int[10] { 0, 2, 2, 3, 3, 4, 4, 5, 6, 10 };
        int[] monsterSkillStat = new int[10] { 0, 8, 10, 11, 12, 13, 14, 15, 17, 19 };
        int[] monsterIntStat = new int[10] { 0, 7, 9, 10, 11, 12, 13, 14, 16, 17 };
        int[] monsterXP = new int[10] { 0, 1, 2, 2, 3, 3, 4, 5, 8, 20 };
        int[] monsterSwordMod = new int[10] { 0, 2, 3, 1, 1, 1, 1, 1, 0, 0 };
        int[] monsterMaceMod = new int[10] { 0, 2, 1, 4, 2, 2, 2, 2, 1, 1 };
        int[] monsterAxeMod = new int[10] { 0, 2, 2, 2, 4, 3, 2, 4, 2, 2 };
        int[] monsterZweiMod = new int[10] { 0, 3, 2, 3, 3, 4, 5, 3, 5, 5 };

        // The experience needed to pass each level; level 0 is unused.
        int[] levelUpMatrix = new int[100]
        {
            0, 7, 10, 13, 16, 19, 22, 25, 28, 31, 34, 37, 40, 43, 46, 49, 52, 55, 58, 61,
            64, 67, 70, 73, 76, 79, 82, 85, 88, 91, 94, 97, 100, 103, 106, 109, 112, 115, 118, 121,
            124, 127, 130, 133, 136, 139, 142, 145, 148, 151, 154, 157, 160, 163, 166, 169, 172, 175, 178, 181,
            184, 187, 190, 193, 196, 199, 202, 205, 208, 211, 214, 217, 220, 223, 226, 229, 232, 235, 238, 241,
            244, 247, 250, 253, 256, 259, 262, 265, 268, 271, 274, 277, 280, 283, 286, 289, 292, 295, 298, 301
        };
        #endregion
    }
}
