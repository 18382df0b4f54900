/*
 * Reads DictHeroSkillProjectile rows keyed on HSRId through DictHeroSkillProjectileDao. It returns
 * them filtered by an id list, unfiltered, or narrowed to one projectile for a skill release id.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.Dao;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroSkillProjectileBlo
    {
        /// <summary>
        /// 获取所有DictHeroSkillProjectile记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHeroSkillProjectile> GetAll(string ids)
        {
            // The ids are reduced to digits, commas, whitespace and hyphens, then placed inside
            // "HSRId in (...)".
            return (List<DictHeroSkillProjectile>)DictHeroSkillProjectileDao.GetList(
                "HSRId in (" + System.Text.RegularExpressions.Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }

        /// <summary>
        /// 获取所有DictHeroSkillProjectile记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.IList<Com.Cyvenex.H1.DbModel.DictHeroSkillProjectile> GetAll()
        {
            return DictHeroSkillProjectileDao.GetList(
                string.Empty, string.Empty);
        }


        /// <summary>
        /// 获取技能投射物信息
        /// </summary>
        /// <param name="skillReleaseId"></param>
        /// <returns></returns>
        public static DictHeroSkillProjectile GetProjectileBySkillReleaseId(int skillReleaseId)
        {
            // When several rows share the HSRId, only the first in the returned list is used. A
            // null or empty list gives null, so callers must check the result before using it.
            List<DictHeroSkillProjectile> listProjectile = (List<DictHeroSkillProjectile>)DictHeroSkillProjectileDao.GetList("HSRId=" + skillReleaseId, string.Empty);
            if (listProjectile == null || listProjectile.Count == 0)
                return null;
            return listProjectile[0];
        }
    }
}
