/*
 * Plain record of an SVId, an SVName and a StaticName string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictSkillVisual
    {
        public int SVId;
        public string SVName;
        public string StaticName;
    }
}
