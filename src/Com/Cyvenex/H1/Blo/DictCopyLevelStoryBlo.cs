/*
 * Returns one copy level's story rows, fetched with "OrderNum" as the sort argument and then
 * filtered in memory by CLId.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictCopyLevelStoryBlo
    {
        public static List<DictCopyLevelStory> GetCopyStorys(int copyLevelId)
        {
            return DictCopyLevelStoryDao.GetList(string.Empty, "OrderNum").Where(x => x.CLId == copyLevelId).ToList();
        }
    }
}
