/*
 * Holds one level text row of skill HSId, with InitVal and GrowVal values ordered by OrderNum.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkilllevelInfo
    {
        public int HSLIID;
        public int HSId;
        public int OrderNum;
        public string SkillDesc;
        public double InitVal;
        public double GrowVal;
        /// <summary>
        /// LARID, ParameterBase and ParameterRate wrap OrderNum, InitVal and GrowVal as nullable
        /// types, so none is ever null.
        /// </summary>
        public int? LARID { get { return OrderNum; } }
        /// <summary>
        /// MainDesc returns SkillDesc, and jfq returns HSId.
        /// </summary>
        public string MainDesc { get { return SkillDesc; } }
        public double? ParameterBase { get { return InitVal; } }
        public double? ParameterRate { get { return GrowVal; } }
        public int jfq { get { return HSId; } }
    }
}
