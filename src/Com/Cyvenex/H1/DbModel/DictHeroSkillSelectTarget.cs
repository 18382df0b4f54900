/*
 * Holds one target selection row for release HSRId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkillSelectTarget
    {
        public int HSSTId;
        public int HSRId;
        public int STId;
        public int SSTId;
        public double SelectNum;
        public string ValType;
        public bool IsMaster;
        public int TargetNum;
        /// <summary>
        /// Count returns the double SelectNum, not the int TargetNum.
        /// </summary>
        public double Count { get { return SelectNum; } }
        public string IsActivity;
        /// <summary>
        /// IsSelect returns IsMaster, SelectType returns SSTId and Target returns STId.
        /// </summary>
        public bool IsSelect { get { return IsMaster; } }
        public int SelectType { get { return SSTId; } }
        public int Target { get { return STId; } }
    }
}
