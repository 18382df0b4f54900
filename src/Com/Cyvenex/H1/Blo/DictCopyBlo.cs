/*
 * Reads copy rows from DictCopyDao: either the list fetched with "OrderId" as the sort argument,
 * or a single row by id through GetModel.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictCopyBlo
    {
        public static List<DictCopy> GetAllCopys()
        {
            return (List<DictCopy>)DictCopyDao.GetList(string.Empty, "OrderId");
        }

        public static DictCopy GetCopyById(int copyId)
        {
            return DictCopyDao.GetModel(copyId);
        }
    }
}
