/*
 * Holds one buff row of skill HSId, with buff times, tick settings and links to HSRId and STId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkillBuff
    {
        public int HSBId;
        public int HSId;
        public int BCId;
        public int BALId;
        public double DefaultBuffTime;
        public double GrowUpBuffTime;
        public double TickTime;
        public int MaxTickNum;
        public int HSRId;
        public int STId;
        public string BuffAnimation;
        /// <summary>
        /// BuffFactor and ࡺ both return HSBId, the row's own id, and ࡇ returns HSId; none of them
        /// reads BCId or BALId.
        /// </summary>
        public int BuffFactor { get { return HSBId; } }
        public int ࡇ { get { return HSId; } }
        public int ࡺ { get { return HSBId; } }
    }
}
