/*
 * Plain record of an SOId, an OffsetName and a StaticName string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictSkillOffset
    {
        public int SOId;
        public string OffsetName;
        public string StaticName;
    }
}
