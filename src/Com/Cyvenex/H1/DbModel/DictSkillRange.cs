/*
 * Plain record of an SRId, an SRName and a StaticName string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictSkillRange
    {
        public int SRId;
        public string SRName;
        public string StaticName;
    }
}
