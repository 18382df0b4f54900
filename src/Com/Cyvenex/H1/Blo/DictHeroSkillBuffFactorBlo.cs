/*
 * Returns buff factor rows filtered in memory by buff id, either for a comma-separated list of
 * buff ids or for a single buff.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroSkillBuffFactorBlo
    {
        /// <summary>
        /// The factors of the buffs whose ids are listed.
        /// </summary>
        public static List<DictHeroSkillBuffFactor> GetAll(string ids)
        {
            HashSet<int> set = new HashSet<int>();
            // Parts that don't parse are skipped and duplicates collapse, so "4,4,x" matches only
            // buff 4.
            foreach (string s in (ids ?? string.Empty).Split(',')) { int id; if (int.TryParse(s.Trim(), out id)) set.Add(id); }
            return DictHeroSkillBuffFactorDao.GetList(string.Empty, string.Empty).Where(x => set.Contains(x.HSBId)).ToList();
        }

        public static List<DictHeroSkillBuffFactor> GetFactors(int buffId)
        {
            // A buff with no factors gives an empty list.
            return DictHeroSkillBuffFactorDao.GetList(string.Empty, string.Empty).Where(x => x.HSBId == buffId).ToList();
        }
    }
}
