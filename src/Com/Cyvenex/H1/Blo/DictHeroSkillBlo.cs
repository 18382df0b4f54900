/*
 * Returns the skills of the heroes named in a comma-separated id string.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroSkillBlo
    {
        /// <summary>
        /// The skills of the heroes whose ids are listed.
        /// </summary>
        public static List<DictHeroSkill> GetAll(string ids)
        {
            HashSet<int> set = new HashSet<int>();
            // Example: "1, 2,,abc" yields heroes 1 and 2; a null or empty string matches no skill.
            foreach (string s in (ids ?? string.Empty).Split(',')) { int id; if (int.TryParse(s.Trim(), out id)) set.Add(id); }
            return DictHeroSkillDao.GetList(string.Empty, string.Empty).Where(x => set.Contains(x.HeroId)).ToList();
        }
    }
}
