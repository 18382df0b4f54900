/*
 * Plain record of an SSId, an SSName and a StaticName string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictSkillScale
    {
        public int SSId;
        public string SSName;
        public string StaticName;
    }
}
