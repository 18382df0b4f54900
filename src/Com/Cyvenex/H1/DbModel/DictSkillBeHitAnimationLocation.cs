/*
 * Plain record of an integer id, a name and a StaticName string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictSkillBeHitAnimationLocation
    {
        public int SBALId;
        public string SBALName;
        public string StaticName;
    }
}
