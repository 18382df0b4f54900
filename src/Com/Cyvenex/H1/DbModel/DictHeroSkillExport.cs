/*
 * Holds one export row of skill HSId: effect SEId with DefaultNum and GrowUpNum, and links to
 * STId, HSSTId and HSRId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkillExport
    {
        public int HSEId;
        public int HSId;
        public int STId;
        public int HSSTId;
        public int HSRId;
        public int SEId;
        public double DefaultNum;
        public double GrowUpNum;
        public string ValType;
        public double Distance;
        public string IsActivity;
        /// <summary>
        /// SkillType returns SEId, not a skill category.
        /// </summary>
        public int SkillType { get { return SEId; } }
        /// <summary>
        /// Speed is a plain field, separate from Distance; it starts at 0.
        /// </summary>
        public double Speed;
    }
}
