/*
 * Holds one transform row for export HSEId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkillExprotTransform
    {
        public int HSETId;
        public int HSEId;
        public int TransformPropId;
        public double TransformPercent;
        public double GrowUpPercent;
        /// <summary>
        /// BoneNode returns TransformPropId, and MovePercent returns TransformPercent;
        /// GrowUpPercent has no alias.
        /// </summary>
        public int BoneNode { get { return TransformPropId; } }
        public double MovePercent { get { return TransformPercent; } }
        /// <summary>
        /// Scale is a plain field that nothing here derives; it starts at 0.
        /// </summary>
        public double Scale;
    }
}
