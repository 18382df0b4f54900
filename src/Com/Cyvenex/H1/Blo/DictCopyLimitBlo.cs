/*
 * Returns DictCopyLimitDao's GetList result cast to List<DictCopyLimit>, with no sort column
 * given.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictCopyLimitBlo
    {
        public static List<DictCopyLimit> GetAll()
        {
            return (List<DictCopyLimit>)DictCopyLimitDao.GetList(string.Empty, string.Empty);
        }
    }
}
