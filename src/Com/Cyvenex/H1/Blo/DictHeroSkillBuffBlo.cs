/*
 * Returns skill buff rows filtered in memory by skill id, either for a comma-separated id list or
 * for a single skill.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroSkillBuffBlo
    {
        /// <summary>
        /// The buffs of the skills whose ids are listed.
        /// </summary>
        public static IList<DictHeroSkillBuff> GetAll(string ids)
        {
            HashSet<int> set = new HashSet<int>();
            foreach (string s in (ids ?? string.Empty).Split(',')) { int id; if (int.TryParse(s.Trim(), out id)) set.Add(id); }
            // The filter is on HSId, so the ids are skill ids; the result is a List returned as
            // IList.
            return DictHeroSkillBuffDao.GetList(string.Empty, string.Empty).Where(x => set.Contains(x.HSId)).ToList();
        }

        public static List<DictHeroSkillBuff> GetBuffsByHeroSkillId(int heroSkillId)
        {
            // A skill with no buffs gives an empty list.
            return DictHeroSkillBuffDao.GetList(string.Empty, string.Empty).Where(x => x.HSId == heroSkillId).ToList();
        }
    }
}
