using System.Collections.Generic;
using System.Text.RegularExpressions;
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
            return DictHeroSkillBuffDao.GetList(
                "HSId in (" + Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }

        public static List<DictHeroSkillBuff> GetBuffsByHeroSkillId(int heroSkillId)
        {
            return (List<DictHeroSkillBuff>)DictHeroSkillBuffDao.GetList("HSId=" + heroSkillId, string.Empty);
        }
    }
}
