/*
 * Turns a team id into a head or avatar name using the head-photo table. A matching row that
 * points at a hero uses that hero's avatar; otherwise the row's own name is used.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;
using UI;

namespace Com.Cyvenex.H1.Blo
{
    /// <summary>
    /// 逻辑层-Dict_Head_Poto
    /// </summary>
    public class DictTeamHeadBlo
    {
        public DictTeamHeadBlo()
        {
        }

        /// <summary>
        /// 根据部队ID获取头像名称
        /// </summary>
        /// <param name="teamId"></param>
        /// <returns></returns>
        public static string GetTeamHeadByTeamId(int teamId)
        {
            List<DictHeadPoto> potos = (List<DictHeadPoto>)DictHeadPotoDao.GetList("HPId=" + teamId,string.Empty);
			
			// When no row matches, a fixed placeholder string is returned rather than null.
			if (potos.Count == 0)
            {
                return "测试";
            }
			else 
			{
				DictHeadPoto poto = potos[0];
				// A non-null, non-zero RType is treated as a hero id and resolved through
				// UI.UIHero; a null or 0 RType falls back to PName.
				if (poto.RType != null && poto.RType.Value != 0)
				{
                    return UI.UIHero.GetHeroById(poto.RType.Value).Avatar;
				}
				else
				{
					return poto.PName;	
				}
			}
        }

    }

}
