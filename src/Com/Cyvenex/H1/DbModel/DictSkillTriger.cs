/*
 * Plain record of an STId, an STName and a StaticName string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictSkillTriger
    {
        public int STId;
        public string STName;
        public string StaticName;
    }
}
