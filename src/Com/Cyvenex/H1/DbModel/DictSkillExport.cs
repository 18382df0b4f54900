/*
 * Plain record of an SEId, an SEName and a StaticName string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictSkillExport
    {
        public int SEId;
        public string SEName;
        public string StaticName;
    }
}
