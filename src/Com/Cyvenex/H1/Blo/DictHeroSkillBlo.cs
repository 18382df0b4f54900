using System.Collections.Generic;
using System.Text.RegularExpressions;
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
            return (List<DictHeroSkill>)DictHeroSkillDao.GetList(
                "HeroId in (" + Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }
    }
}
