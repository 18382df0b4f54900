using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictCopyEnemySkillLevelBlo
    {
        /// <summary>
        /// Level of the skill for the copy enemy; 0 when the enemy has no row for it.
        /// </summary>
        public static int GetEnemySkillLevelByEmidAndSkillId(int enemyId, int skillId)
        {
            List<DictCopyEnemySkillLevel> list = (List<DictCopyEnemySkillLevel>)DictCopyEnemySkillLevelDao.GetList("CEId=" + enemyId + " and HSId=" + skillId, string.Empty);
            return list.Count > 0 ? list[0].SkillLev : 0;
        }
    }
}
