/*
 * Data holder for a box type with its cooldown, free count, discount, VIP ids and denominators,
 * plus read-only aliases under other names.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictBoxType
    {
        public int bTId;
        public int boxClassId;
        public string boxName;
        public int coolingTime;
        public int freeTimes;
        public int buyDiscount;
        public string tenDesc;
        public int showVLId;
        public int openVLId;
        public int denominator;
        public int tenDenominator;
        public int dayOddsDenominator;
        public int weekOddsDenominator;
        public int id { get { return bTId; } }
        public string typeName { get { return boxName; } }
        /// <summary>
        /// Each nullable alias wraps an int field, so none of them ever returns null.
        /// </summary>
        public int? cD { get { return coolingTime; } }
        public int? freeCount { get { return freeTimes; } }
        /// <summary>
        /// Unlike the aliases, these two are settable fields that start at 0, and nothing else in
        /// the class reads or writes them.
        /// </summary>
        public int? tipDayLimitCount = 0;
        public int? tipWeekLimitCount = 0;
        public string recentHeroLv { get { return tenDesc; } }
        public int? recentVipLv { get { return showVLId; } }
        public int? freeCountVipAddAmount { get { return openVLId; } }
    }
}
