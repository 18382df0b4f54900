/*
 * Returns only the DictHero rows whose TypeClassId is 0, not the whole table; 0.ToString() puts
 * the literal "0" into "TypeClassId=0".
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHerosBlo
    {
        /// <summary>
        /// 获取所有DictHero记录
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.List<Com.Cyvenex.H1.DbModel.DictHero> GetAllHeros()
        {
            string strWhere = "TypeClassId=" + 0.ToString();
            return (List<DictHero>)DictHeroDao.GetList(strWhere, string.Empty);
        }
    }
}
