using System.Collections.Generic;
using System.Text.RegularExpressions;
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
            return (List<DictHeroSkillBuffFactor>)DictHeroSkillBuffFactorDao.GetList(
                "HSBId in (" + Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }

        public static List<DictHeroSkillBuffFactor> GetFactors(int buffId)
        {
            return (List<DictHeroSkillBuffFactor>)DictHeroSkillBuffFactorDao.GetList("HSBId=" + buffId, string.Empty);
        }
    }
}
