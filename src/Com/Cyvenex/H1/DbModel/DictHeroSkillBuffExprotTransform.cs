/*
 * Holds one transform row giving TransformPercent of TransformPropId for export HSBEId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkillBuffExprotTransform
    {
        public int HSBETId;
        public int HSBEId;
        public int TransformPropId;
        public double TransformPercent;
    }
}
