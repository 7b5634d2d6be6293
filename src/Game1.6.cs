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

        int[] dangerMatrix = new int[21];
        int[] dangerDistanceMod = new int[21];
        int[] monsterDanger = new int[10];
        int[] monsterHPStat = new int[10];
        int[] monsterSkillStat = new int[10];
        int[] monsterIntStat = new int[10];
        int[] monsterXP = new int[10];
        int[] monsterSwordMod = new int[10];
        int[] monsterMaceMod = new int[10];
        int[] monsterAxeMod = new int[10];
        int[] monsterZweiMod = new int[10];
        int[] levelUpMatrix = new int[100];
        #endregion
    }
}
