/*
 * Plain record pairing an integer id with a name and a StaticName.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictSkillClass
    {
        public int SCId;
        public string SCName;
        public string StaticName;
    }
}
