/*
 * Reads rows of the DictHeroSkillBuffFactorTransform table through
 * DictHeroSkillBuffFactorTransformDao.GetList, building each filter as text on the HSBFId column.
 * One overload takes a list of ids, one passes an empty filter and order, and one matches a single
 * factor id. No state is kept, so the calls can come in any order.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroSkillBuffFactorTransformBlo
    {
        /// <summary>
        /// 获取所有DictHeroSkillBuffFactorTransform记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHeroSkillBuffFactorTransform> GetAll(string ids)
        {
            // The regex keeps only digits, commas, whitespace and hyphens before the ids are
            // wrapped in an in-list. For example, "3, 7;x" becomes "HSBFId in (3, 7)", and a null
            // ids string gives "HSBFId in ()".
            return (List<DictHeroSkillBuffFactorTransform>)DictHeroSkillBuffFactorTransformDao.GetList(
                "HSBFId in (" + System.Text.RegularExpressions.Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }

        /// <summary>
        /// 获取所有DictHeroSkillBuffFactorTransform记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHeroSkillBuffFactorTransform> GetAll()
        {
            return (List<DictHeroSkillBuffFactorTransform>)DictHeroSkillBuffFactorTransformDao.GetList(
                string.Empty, string.Empty);
        }


        /// <summary>
        /// 获取技能Buff类型翻译
        /// </summary>
        /// <param name="factor"></param>
        /// <returns></returns>
        public static List<DictHeroSkillBuffFactorTransform> GetFactorTransformByFactorId(int factor)
        {
            return (List<DictHeroSkillBuffFactorTransform>)DictHeroSkillBuffFactorTransformDao.GetList(
                "HSBFId=" + factor, string.Empty);
        }
        
    }
}
