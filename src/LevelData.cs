/*
 * Holds the game's table of level scripts together with per-level bookkeeping arrays, all sized
 * for 40 entries; the constructor creates one instance of each level class in slots 0 to 25, and
 * the accessors index these arrays by level number with no bounds check.
 */
using Microsoft.Xna.Framework;

namespace AkimboPaddles
{
    class LevelData
    {
        private bool[] levelCompleted = new bool[40];
        private bool[] levelMastered = new bool[40];
        /// <summary>
        /// Slots 26 to 39 stay null, so getLevel for those numbers returns null.
        /// </summary>
        private Level[] LEVEL = new Level[40];
        private int[] completionValue = new int[40];

        public Level getLevel(int n)
        {
            // n from 0 to 39 indexes the array directly; any n outside that range throws
            // IndexOutOfRangeException.
            return LEVEL[n];
        }
        public int getCompletionValue(int n)
        {
            return completionValue[n];
        }
        /// <summary>
        /// Overwrites any earlier value for level n; there is no range check and no comparison with
        /// the old value.
        /// </summary>
        public void setCompletionValue(int n, int value)
        {
            completionValue[n] = value;
        }


        public LevelData()
        {
            LEVEL[0] = new Level0();
            LEVEL[1] = new Level1();
            LEVEL[2] = new Level2();
            LEVEL[3] = new Level3();
            LEVEL[4] = new Level4();
            LEVEL[5] = new Level5();
            LEVEL[6] = new Level6();
            LEVEL[7] = new Level7();
            LEVEL[8] = new Level8();
            LEVEL[9] = new Level9();
            LEVEL[10] = new Level10();
            LEVEL[11] = new Level11();
            LEVEL[12] = new Level12();
            LEVEL[13] = new Level13();
            LEVEL[14] = new Level14();
            LEVEL[15] = new Level15();
            LEVEL[16] = new Level16();
            LEVEL[17] = new Level17();
            LEVEL[18] = new Level18();
            LEVEL[19] = new Level19();

            LEVEL[20] = new Level20();
            LEVEL[21] = new Level21();
            LEVEL[22] = new Level22();
            LEVEL[23] = new Level23();
            // The endurance scripts take slots 24 and 25; LevelE1 sets its own level field to 24,
            // which matches its slot here.
            LEVEL[24] = new LevelE1();
            LEVEL[25] = new LevelE2();
        }
    }
}
