/*
 * Keeps a player's guide progress, including 31 shown flags packed into the bits of an int. The
 * constructor unpacks the flags from its second argument and SetIsShowed marks one flag.
 * GenerateLevelIdFromBool packs the flags back into a single number. Every array alias returns the
 * same isShowed array, so a change through one is seen through all.
 */
namespace UI
{
    public class UIUserGuide
    {
        /// <summary>
        /// With only bits 0 to 30 in use, the packed value never reaches the sign bit and so stays
        /// non-negative.
        /// </summary>
        const int FLAG_COUNT = 31;

        public int actionId;
        public int levelId;
        public bool isCompleteAction;
        public bool isCompleteLevel;
        public bool isCompleteAnimaAdd;
        public bool current_pg_state;
        public bool shouldGuide;
        public bool ࡏ { get { return shouldGuide; } }
        public bool[] isShowed = new bool[FLAG_COUNT];
        public bool[] cqi { get { return isShowed; } }

        public bool[] IsShowed { get { return isShowed; } }
        public bool[] isShowedId { get { return isShowed; } }
        public bool[] GuideList { get { return isShowed; } }
        public bool[] guideCompleteTime { get { return isShowed; } }
        public bool[] funcGuide { get { return isShowed; } }
        public bool[] other_info { get { return isShowed; } }
        public bool[] guideCompletedFlagDic { get { return isShowed; } }
        public bool[] _mArray { get { return isShowed; } }
        public bool[] mbHasCompleteDialogID { get { return isShowed; } }

        public UIUserGuide(int first, int second, int third, bool fourth)
        {
            actionId = first;
            levelId = second;
            // Any non-zero third counts as complete.
            isCompleteAction = third != 0;
            isCompleteLevel = fourth;
            for (int i = 0; i < FLAG_COUNT; i++)
            {
                // Bit i of second sets flag i; for example, second = 5 (binary 101) sets flags 0
                // and 2 and clears the rest.
                isShowed[i] = (second & (1 << i)) != 0;
            }
        }

        public void SetIsShowed(int index)
        {
            // index must be from 0 to 30; any other value throws IndexOutOfRangeException.
            isShowed[index] = true;
        }

        /// <summary>
        /// The reverse of the constructor's unpacking: with flags 0 and 2 set, the result is 5.
        /// </summary>
        public int GenerateLevelIdFromBool()
        {
            int result = 0;
            for (int i = 0; i < FLAG_COUNT; i++)
            {
                if (isShowed[i])
                {
                    result |= 1 << i;
                }
            }
            return result;
        }
    }
}
