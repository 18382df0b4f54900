using System.Collections.Generic;
using System.Linq;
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
            List<DictCopyEnemySkillLevel> list = DictCopyEnemySkillLevelDao.GetList(string.Empty, string.Empty).Where(x => x.CEId == enemyId && x.HSId == skillId).ToList();
            return list.Count > 0 ? list[0].SkillLev : 0;
        }
    }
}
