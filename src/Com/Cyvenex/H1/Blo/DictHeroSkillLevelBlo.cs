/*
 * Reads DictHeroSkilllevelInfo rows keyed on HSId through DictHeroSkilllevelInfoDao. It also turns
 * a skill level into a gold amount by reading a DictLevel row. The lookups are independent and
 * keep no state.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public  class DictHeroSkillLevelBlo
    {
        /// <summary>
        /// 获取所有DictHeroSkillLevel记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHeroSkilllevelInfo> GetAll(string ids)
        {
            // Characters other than digits, commas, whitespace and hyphens are stripped before the
            // ids go into the HSId in-list.
            return (List<DictHeroSkilllevelInfo>)DictHeroSkilllevelInfoDao.GetList(
                "HSId in (" + System.Text.RegularExpressions.Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }

        /// <summary>
        /// 获取所有DictHeroSkillLevel记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHeroSkilllevelInfo> GetAll()
        {
            return (List<DictHeroSkilllevelInfo>)DictHeroSkilllevelInfoDao.GetList(string.Empty, string.Empty);
        }



        /// <summary>
        /// 查询武将技能等级数据
        /// </summary>
        /// <param name="heroSkillId"></param>
        /// <returns></returns>
        public static List<DictHeroSkilllevelInfo> GetSkillLevelInfo(int heroSkillId)
        {
            // The level rows of one skill come back with an empty order string, so no sort is
            // requested.
            List<DictHeroSkilllevelInfo> listSkillLevelData = (List<DictHeroSkilllevelInfo>)DictHeroSkilllevelInfoDao.GetList("HSId=" + heroSkillId, string.Empty);
            return listSkillLevelData;
        }


        /// <summary>
        /// Reads the DictLevel row keyed by paraSkillLevel and returns its MaxExp. It returns 0
        /// when GetModel returns null, and a row whose MaxExp holds no value makes .Value throw.
        /// </summary>
        public static int GetSkillLevelUpCostGold(int paraSkillLevel)
        {
            DictLevel dictLevelModel = DictLevelDao.GetModel(paraSkillLevel);
            if (dictLevelModel != null)
            {
                return dictLevelModel.MaxExp.Value;
            }
            return 0;
        }
    }
}
