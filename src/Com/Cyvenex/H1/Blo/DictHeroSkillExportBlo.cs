/*
 * Reads DictHeroSkillExport rows through DictHeroSkillExportDao.GetList, filtered on HSRId in
 * three ways: by an id list, with an empty filter, or by one id. The overload without a filter
 * returns the Dao's IList as it is, while the other two cast it to List.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroSkillExportBlo
    {
        /// <summary>
        /// 获取所有DictHeroSkillExport记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHeroSkillExport> GetAll(string ids)
        {
            // Every character other than digits, commas, whitespace and hyphens is removed first,
            // so "12,a13" gives "HSRId in (12,13)".
            return (List<DictHeroSkillExport>)DictHeroSkillExportDao.GetList(
                "HSRId in (" + System.Text.RegularExpressions.Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }

        /// <summary>
        /// 获取所有DictHeroSkillExport记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.IList<Com.Cyvenex.H1.DbModel.DictHeroSkillExport> GetAll()
        {
            return DictHeroSkillExportDao.GetList(
                string.Empty, string.Empty);
        }

        
        /// <summary>
        /// 获取技能释放表中需要输出的伤害效果
        /// </summary>
        /// <param name="skillIdRoReleaseId"></param>
        /// <returns></returns>
        public static List<DictHeroSkillExport> GetSkillExportOfRelease(int skillIdRoReleaseId)
        {
            return (List<DictHeroSkillExport>)DictHeroSkillExportDao.GetList("HSRId=" + skillIdRoReleaseId, string.Empty);
        }

    }
}
