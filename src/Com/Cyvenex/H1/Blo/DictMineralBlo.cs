/*
 * Passes the mineral id to DictMineralDao.GetModel and returns the DictMineral it gives back
 * unchanged.
 */
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictMineralBlo
    {


        public static DictMineral GetMineralByMId(int mId)
        {
            DictMineral dictModel = DictMineralDao.GetModel(mId);
            return dictModel;
        }
    }
}
