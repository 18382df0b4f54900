using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictCopyLevelStoryBlo
    {
        public static List<DictCopyLevelStory> GetCopyStorys(int copyLevelId)
        {
            return (List<DictCopyLevelStory>)DictCopyLevelStoryDao.GetList("CLId=" + copyLevelId, "OrderNum");
        }
    }
}
