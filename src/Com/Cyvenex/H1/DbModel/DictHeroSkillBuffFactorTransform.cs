/*
 * Holds one transform row for factor HSBFId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkillBuffFactorTransform
    {
        public int HSBFTId;
        public int HSBFId;
        public int TransformPropId;
        public double TransformPercent;
        /// <summary>
        /// TransType returns TransformPropId and Ratio returns TransformPercent; a TransformPercent
        /// of 0.5 reads as a Ratio of 0.5.
        /// </summary>
        public int TransType { get { return TransformPropId; } }
        public double Ratio { get { return TransformPercent; } }
    }
}
