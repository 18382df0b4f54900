using System.Collections.Generic;
using System.Linq;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictBoxCostBlo
    {
        /// <summary>
        /// Cost of one draw from the box type; 0 when the box has no cost row.
        /// </summary>
        public static int GetCostByBoxTypeId(int boxTypeId)
        {
            List<DictBoxCost> list = DictBoxCostDao.GetList(string.Empty, string.Empty).Where(x => x.bTId == boxTypeId).ToList();
            return list.Count > 0 ? (int)list[0].valNum : 0;
        }

        /// <summary>
        /// The prop (currency) paid for a draw from the box type; 0 when the box has no cost row.
        /// </summary>
        public static int GetCostTypeByBoxTypeId(int boxTypeId)
        {
            List<DictBoxCost> list = DictBoxCostDao.GetList(string.Empty, string.Empty).Where(x => x.bTId == boxTypeId).ToList();
            return list.Count > 0 ? list[0].propId : 0;
        }
    }
}
