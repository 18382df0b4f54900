/*
 * Reads DictPlayerLevel rows through DictPlayerLevelDao to give the level cap, the data row of one
 * level, and the GoldNumbers of a level.
 */
using System.Collections.Generic;

using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictPlayerLevelBlo
    {
        public static int GetPlayerMaxLevel()
        {
            // The highest level is taken as the number of rows, which assumes the table holds one
            // row per level.
            IList<DictPlayerLevel> dictList = DictPlayerLevelDao.GetList(string.Empty, string.Empty); 
            return dictList.Count;
        }

        /// <summary>
        /// 获取玩家升级所需经验值
        /// </summary>
        /// <param name="playerLevel"></param>
        /// <returns></returns>
        public static DictPlayerLevel GetPlayerLevelData(int playerLevel)
        {
            // The level itself is passed as the key to GetModel.
            return DictPlayerLevelDao.GetModel(playerLevel);
        }

        /// <summary>
        /// 根据玩家的等级获取玩家拥有的金手指数量
        /// </summary>
        /// <param name="playerLevel"></param>
        /// <returns></returns>
        public static int GetPlayerGoldFingerNumByLevel(int playerLevel)
        {
            // Uses the first row whose LevNum equals playerLevel and returns 0 when none match. A
            // matched row with no GoldNumbers value makes .Value throw.
            string strWhere="LevNum = "+playerLevel;
            List<DictPlayerLevel> dictLevelList = (List<DictPlayerLevel>)DictPlayerLevelDao.GetList(strWhere, string.Empty);
            if(dictLevelList.Count>0)
                return dictLevelList[0].GoldNumbers.Value;
            else
                return 0;
        }
    }
}
