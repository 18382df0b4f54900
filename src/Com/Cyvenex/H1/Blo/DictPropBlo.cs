/*
 * Returns the PropName of the DictProp row that DictPropDao.GetModel gives for id.
 */
using System;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictPropBlo
    {
        public static String GetPropNameById(int id) {
            return DictPropDao.GetModel(id).PropName;
        }
    }
}
