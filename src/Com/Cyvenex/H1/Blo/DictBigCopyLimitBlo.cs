/*
 * Returns DictBigCopyLimitDao's GetList result, with both arguments empty, cast to
 * List<DictBigCopyLimit>.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictBigCopyLimitBlo
    {
        public static List<DictBigCopyLimit> GetAll()
        {
            return (List<DictBigCopyLimit>)DictBigCopyLimitDao.GetList(string.Empty, string.Empty);
        }
    }
}
