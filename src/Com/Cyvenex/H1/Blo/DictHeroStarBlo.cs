/*
 * Reads per-hero, per-star growth values from the DictHeroStar table through DictHeroStarDao. The
 * three growth getters share one pattern. Each builds a condition on HeroId and StarId and checks
 * that the query returns rows. It then converts one column of the first row to float, and returns
 * 0 when no row matches.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroStarBlo
    {
        /// <summary>
        /// 获取所有DictHeroStar记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHeroStar> GetAll(string ids)
        {
            // The id list filters on HeroId alone, so the star rows of the listed heroes come back
            // together. Characters other than digits, commas, whitespace and hyphens are stripped
            // first.
            return (List<DictHeroStar>)DictHeroStarDao.GetList(
                "HeroId in (" + System.Text.RegularExpressions.Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }


        /// <summary>
        /// 获取物理力量系数
        /// </summary>
        /// <param name="HeroId"></param>
        /// <param name="StarId"></param>
        /// <returns></returns>
        public static float GetSTRGrowthById(int HeroId, int StarId)
        {
            // For HeroId 7 and StarId 3 the condition is "HeroId=7 and StarId=3". The query runs
            // twice, once for the count and once to read the first row, and STRGrowth goes through
            // Convert.ToSingle.
            string strKey = "HeroId=" + HeroId.ToString() + " and StarId=" + StarId.ToString();
            if (DictHeroStarDao.GetList(strKey, string.Empty).Count > 0)
            {
                return Convert.ToSingle(DictHeroStarDao.GetList(strKey, String.Empty)[0].STRGrowth);
            }
            return 0;

        }

        /// <summary>
        /// 获取敏捷系数
        /// </summary>
        /// <param name="HeroId"></param>
        /// <param name="StarId"></param>
        /// <returns></returns>
        public static float GetAGIGrowthById(int HeroId, int StarId)
        {
            // This is the same double query as the strength lookup, but it reads AGIGrowth. A
            // missing row and a stored 0 both come back as 0.
            string strKey = "HeroId=" + HeroId.ToString() + " and StarId=" + StarId.ToString();
            if (DictHeroStarDao.GetList(strKey, string.Empty).Count > 0)
            {
                return Convert.ToSingle(DictHeroStarDao.GetList(strKey, String.Empty)[0].AGIGrowth);
            }
            return 0;
        }



        /// <summary>
        /// 获取智力系数
        /// </summary>
        /// <param name="HeroId"></param>
        /// <param name="StarId"></param>
        /// <returns></returns>
        public static float GetINTGrowthById(int HeroId, int StarId)
        {
            // The same pattern reads INTGrowth. Only the first matching row counts if several
            // share the hero and star.
            string strKey = "HeroId=" + HeroId.ToString() + " and StarId=" + StarId.ToString();
            if (DictHeroStarDao.GetList(strKey, string.Empty).Count > 0)
            {
                return Convert.ToSingle(DictHeroStarDao.GetList(strKey, String.Empty)[0].INTGrowth);
            }
            return 0;
        }
    }
}
