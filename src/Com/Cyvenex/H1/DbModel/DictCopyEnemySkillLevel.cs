/*
 * Holds one row giving SkillLev for skill HSId on copy enemy CEId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictCopyEnemySkillLevel
    {
        public int Id;
        public int CEId;
        public int HSId;
        public int SkillLev;
    }
}
