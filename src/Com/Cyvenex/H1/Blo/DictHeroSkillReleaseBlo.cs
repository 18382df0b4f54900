/*
 * Reads DictHeroSkillRelease rows keyed on HSId through DictHeroSkillReleaseDao. It returns the
 * rows for a list of skill ids, for an empty filter, or for one skill.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroSkillReleaseBlo
    {
        /// <summary>
        /// 获取所有DictHeroSkillRelease记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHeroSkillRelease> GetAll(string ids)
        {
            // The ids are stripped to digits, commas, whitespace and hyphens and wrapped in "HSId
            // in (...)".
            return (List<DictHeroSkillRelease>)DictHeroSkillReleaseDao.GetList(
                "HSId in (" + System.Text.RegularExpressions.Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }

        /// <summary>
        /// 获取所有DictHeroSkillRelease记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.IList<Com.Cyvenex.H1.DbModel.DictHeroSkillRelease> GetAll()
        {
            return DictHeroSkillReleaseDao.GetList(
                string.Empty, string.Empty);
        }

        /// <summary>
        /// 得到技能释放列表
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public static List<DictHeroSkillRelease> GetReleasesBySkillId(int skillId)
        {
            // This query asks for the releases of one skill sorted by ReleaseTime. It is the only
            // query in the class that passes an order.
            return (List<DictHeroSkillRelease>)DictHeroSkillReleaseDao.GetList("HSId=" + skillId, "ReleaseTime");
        }


    }
}
