/*
 * Returns DictBigCopyDao's list, fetched with "OrderId" as the sort argument and cast to
 * List<DictBigCopy>.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictBigCopyBlo
    {
        public static List<DictBigCopy> GetAllBigCopys()
        {
            return (List<DictBigCopy>)DictBigCopyDao.GetList(string.Empty, "OrderId");
        }
    }
}
