using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public partial class DictStarDataBlo
    {
        public static List<DictStar> ࡥ
        {
            get { return (List<DictStar>)DictStarDao.GetList(string.Empty, "StarId"); }
        }
    }
}
