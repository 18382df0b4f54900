/*
 * Caches the DictStar table in a static list that is loaded on first use of AllDictStarData. It
 * answers star-level questions by indexing that list with star - 1. Each index lookup depends on
 * the rows coming back from DictStarDao in star order, with row 0 holding star 1, and
 * GetHeroMaxStarLevel reports the row count as the top star.
 */
using System.Collections.Generic;

using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public partial class DictStarDataBlo
    { 
        public static List<Com.Cyvenex.H1.DbModel.DictStar> AllDictStarData
        {
            get {
                // The table is read only while the cached list is null. After that, all callers
                // share the same list instance.
                if (allDictStarData == null)
                {
                    allDictStarData = GetDictStarAll();
                }
                return allDictStarData;
            
            }
        }

        private static List<Com.Cyvenex.H1.DbModel.DictStar> allDictStarData;


        /// <summary>
        /// 得到武将星级的配置表单例列表对象
        /// </summary>
        /// <returns></returns>
        public static List<Com.Cyvenex.H1.DbModel.DictStar> GetDictStarAll()
        {
            return (List<DictStar>)DictStarDao.GetList(string.Empty, string.Empty);
        }

        /// <summary>
        /// 获取武将(星)等级最大限制配置
        /// </summary>
        /// <param name="starLevel">星级: 1,2,3,4,5在数据库中</param>
        /// <returns>返回默认数据库数据</returns>
        public static int GetDictHeroStarById(int starLevel)
        {
            // Returns starLevel unchanged, so 3 gives 3, and no table is read.
            return starLevel; 
        }


        /// <summary>
        /// 获得某星级数值信息
        /// </summary>
        /// <param name="starId">星级:1,2,3,4,5在数据库中</param>
        /// <returns></returns>
        public static DictStar GetDictStarById(int starId)
        {
           
            // Star 2 reads index 1; a star below 1 or above the row count is out of range and
            // throws.
            return AllDictStarData[starId-1];
        }

        /// <summary>
        /// 获取武将(星)对应的经验上限
        /// </summary>
        /// <param name="starId">星级:1,2,3,4,5在数据库中</param>
        /// <returns></returns>
        public static int GetDictHeroStarExpMaxById(int starId)
        {
            // Stars above 5 give 0 without touching the list. Star 3 reads StarExp at index 2, and
            // a star of 0 or less is out of range and throws.
            if (starId > 5) { return 0; }
            return AllDictStarData[starId-1].StarExp;
        } 
        /// <summary>
        /// 升级武将需要多少费用 1,2,3,4,5在数据库中
        /// </summary>
        /// <param name="star"></param>
        /// <returns></returns>
        public static int GetDictHeroStarLevelUpCost(int star)
        {
            return AllDictStarData[star-1].CostGold;
        }
        /// <summary>
        /// 退回多少精华 1,2,3,4,5 在数据库中
        /// </summary>
        /// <param name="star"></param>
        /// <returns></returns>
        public static int GetHeroReturnSpNum(int star)
        {
            return AllDictStarData[star-1].ReturnSPNum;
        }
        /// <summary>
        /// 武将最高星
        /// </summary>
        /// <returns></returns>
        public static int GetHeroMaxStarLevel()
        {
            return AllDictStarData.Count;
        }
    }

}
