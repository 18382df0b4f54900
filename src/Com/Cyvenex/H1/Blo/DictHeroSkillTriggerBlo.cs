/*
 * Reads DictHeroSkillTriger rows keyed on HSId through DictHeroSkillTrigerDao. It returns the rows
 * for a list of skill ids, the unfiltered set, or the single trigger row of one skill.
 */
using System;
using System.Collections.Generic;

using Com.Cyvenex.H1.Dao;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroSkillTriggerBlo
    {
        /// <summary>
        /// 获取所有DictHeroSkillTriger记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHeroSkillTriger> GetAll(string ids)
        {
            // Before the in-list is built, everything except digits, commas, whitespace and
            // hyphens is removed from ids.
            return (List<DictHeroSkillTriger>)DictHeroSkillTrigerDao.GetList(
                "HSId in (" + System.Text.RegularExpressions.Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }

        /// <summary>
        /// Returns the first row whose HSId equals skillId, or null when the list is null or empty.
        /// Any further rows for the same skill are ignored.
        /// </summary>
        public static DictHeroSkillTriger GetSkillExtra(int skillId)
        {
            List<DictHeroSkillTriger> list = (List<DictHeroSkillTriger>)DictHeroSkillTrigerDao.GetList("HSId=" + skillId, string.Empty);
            if (list != null && list.Count > 0)
                return list[0];
            return null;


        }
        
        /// <summary>
        /// 获取所有DictHeroSkillTriger记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHeroSkillTriger> GetAll()
        {
            return (List<DictHeroSkillTriger>)DictHeroSkillTrigerDao.GetList(string.Empty, string.Empty);
        }
        
    }
}
