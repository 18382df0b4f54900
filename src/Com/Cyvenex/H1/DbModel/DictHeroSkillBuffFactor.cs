/*
 * Holds one factor row of buff HSBId: factor BFId with its default value, growth value and ValType
 * string. Its aliases cover the same data under other names.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkillBuffFactor
    {
        public int HSBFId;
        public int HSBId;
        public int BFId;
        public double DefaultBFNum;
        public double GrowUpNum;
        public string ValType;
        /// <summary>
        /// BuffFactor, BufferFactor and ࡺ all return BFId; Id returns HSBFId; jen returns HSBId.
        /// </summary>
        public int BuffFactor { get { return BFId; } }
        public int BufferFactor { get { return BFId; } }
        public int Id { get { return HSBFId; } }
        /// <summary>
        /// ParamBase and ࡂ return DefaultBFNum, and ParamRate, LvRatio and jeo all return
        /// GrowUpNum, so one growth value backs three names.
        /// </summary>
        public double ParamBase { get { return DefaultBFNum; } }
        public double ParamRate { get { return GrowUpNum; } }
        public double LvRatio { get { return GrowUpNum; } }
        /// <summary>
        /// Pro returns the ValType string.
        /// </summary>
        public string Pro { get { return ValType; } }
        /// <summary>
        /// Plus is a stored field with no source column among the others; it stays 0 until
        /// assigned.
        /// </summary>
        public double Plus;
        public int jen { get { return HSBId; } }
        public double jeo { get { return GrowUpNum; } }
        public double ࡂ { get { return DefaultBFNum; } }
        public int ࡺ { get { return BFId; } }
    }
}
