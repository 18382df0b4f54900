/*
 * Reads DictSellerTalk rows through DictSellerTalkDao: one row by its key, the rows sharing an
 * SSId, or the unfiltered list. Types are written with fully qualified names because only
 * System.Collections.Generic is imported.
 */
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Blo
{
    public class DictSellerTalkBlo
    {
        /// <summary>
        /// 根据商人说话ID获取说话内容
        /// </summary>
        /// <param name="talkId"></param>
        /// <returns></returns>
        public static Com.Cyvenex.H1.DbModel.DictSellerTalk GetSellerTalkById(int talkId)
        {
            // Returns GetModel's result as it is, with no check on it.
            Com.Cyvenex.H1.DbModel.DictSellerTalk dictSellerTalkModel = Com.Cyvenex.H1.Dao.DictSellerTalkDao.GetModel(talkId);
            return dictSellerTalkModel;
        }


        /// <summary>
        /// 获取商人说话ID获取说话内容
        /// </summary>
        /// <param name="talksId"></param>
        /// <returns></returns>
        public static List<Com.Cyvenex.H1.DbModel.DictSellerTalk> GetSellerTalksById(int talksId)
        {
            
            // talksId is matched against the SSId column, so one call returns the talk lines of
            // that group; for example, 4 gives "SSId = 4".
            string strWhere = "SSId = "+talksId;
            List<Com.Cyvenex.H1.DbModel.DictSellerTalk> dictSellerTalkList = (List<Com.Cyvenex.H1.DbModel.DictSellerTalk>)Com.Cyvenex.H1.Dao.DictSellerTalkDao.GetList(strWhere, string.Empty);
            
            return dictSellerTalkList;
        }


        /// <summary>
        /// 获取所有商人说话
        /// </summary>
        /// <returns></returns>
        public static List<Com.Cyvenex.H1.DbModel.DictSellerTalk> GetAllSellerTalks()
        {
            // Passes an empty filter and an empty order string.
            return (List<Com.Cyvenex.H1.DbModel.DictSellerTalk>)Com.Cyvenex.H1.Dao.DictSellerTalkDao.GetList(string.Empty, string.Empty);
        }
    }
}
