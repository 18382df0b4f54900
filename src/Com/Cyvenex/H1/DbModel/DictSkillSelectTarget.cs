/*
 * Plain record of an SSTId, an SSTName and a StaticName string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictSkillSelectTarget
    {
        public int SSTId;
        public string SSTName;
        public string StaticName;
    }
}
