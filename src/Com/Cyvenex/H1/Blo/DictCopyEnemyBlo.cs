using System.Collections.Generic;
using System.Linq;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictCopyEnemyBlo
    {
        /// <summary>
        /// The enemies of one copy level, in battle order.
        /// </summary>
        public static List<DictCopyEnemy> GetCopyEnemysByCopyLev(int copyLevelId)
        {
            return DictCopyEnemyDao.GetList(string.Empty, "BattleOrder").Where(x => x.CLId == copyLevelId).ToList();
        }
    }
}
