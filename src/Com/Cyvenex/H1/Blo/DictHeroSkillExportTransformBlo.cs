/*
 * Reads DictHeroSkillExprotTransform rows through DictHeroSkillExprotTransformDao, keyed on HSEId.
 * It returns either the set for an id list, the set for an empty filter, or the rows for one skill
 * export id.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroSkillExportTransformBlo
    {
        /// <summary>
        /// 获取所有DictHeroSkillExportTransform记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHeroSkillExprotTransform> GetAll(string ids)
        {
            // Hyphens survive the regex along with digits, commas and whitespace, so "4,-1"
            // becomes "HSEId in (4,-1)".
            return (List<DictHeroSkillExprotTransform>)DictHeroSkillExprotTransformDao.GetList(
                "HSEId in (" + System.Text.RegularExpressions.Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }

        /// <summary>
        /// 获取所有DictHeroSkillExportTransform记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.IList<Com.Cyvenex.H1.DbModel.DictHeroSkillExprotTransform> GetAll()
        {
            return DictHeroSkillExprotTransformDao.GetList(
                string.Empty, string.Empty);
        }


        /// <summary>
        /// 获取技能伤害输出效果翻译
        /// </summary>
        /// <param name="skillExportId"></param>
        /// <returns></returns>
        public static List<DictHeroSkillExprotTransform> GetExportTrans(int skillExportId)
        {
            // The id is appended as a decimal integer, so 42 gives the condition "HSEId=42".
            return (List<DictHeroSkillExprotTransform>)DictHeroSkillExprotTransformDao.GetList("HSEId=" + skillExportId, string.Empty);
        }
    }
}
