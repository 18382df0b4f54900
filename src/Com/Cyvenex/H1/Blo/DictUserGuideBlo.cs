/*
 * Reads user-guide rows and their unlock-limit rows. Guides are found either by a Type plus
 * OrderNum filter or by UGId, and limit rows point back to their guide through UGId. Level-based
 * unlocks are limit rows with ObjId 0 and PropId 26, whose ValNum is compared against player
 * levels.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Dao;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Blo
{

    public class DictUserGuideBlo
    {

        public DictUserGuideBlo()
        { 
        
        }

        /// <summary>
        /// Returns the UGId of the first guide whose Type and OrderNum match; at least one such row
        /// must exist, since index 0 is read without checking the count.
        /// </summary>
        public static int GetUserGuideID(int Type, int OrderNum)
        { 
            string cond = "Type=" + Type + " and OrderNum=" + OrderNum;

            List<DictUserGuide> l_UserGuides = (List<DictUserGuide>)(DictUserGuideDao.GetList(cond, string.Empty));

            return l_UserGuides[0].UGId;
        }

        /// <summary>
        /// Two steps: find the guide by Type and OrderNum, then fetch its limit rows by that
        /// guide's UGId and return the first. Returns null only when no guide matches; a matching
        /// guide is expected to have a limit row.
        /// </summary>
        public static DictUserGuideLimit GetUserGuideLimit(int Type, int OrderNum)
        { 
            string cond = "Type=" + Type + " and OrderNum=" + OrderNum;

            List<DictUserGuide> l_UserGuides = (List<DictUserGuide>)(DictUserGuideDao.GetList(cond, string.Empty));

            if (l_UserGuides.Count > 0)
            {
                int UGId = l_UserGuides[0].UGId;
                cond = "UGId=" + UGId;
                List<DictUserGuideLimit> l_UserGuideLimit = (List<DictUserGuideLimit>)(DictUserGuideLimitDao.GetList(cond, string.Empty));
                return l_UserGuideLimit[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取新手引导解冻功能等级列表
        /// </summary>
        /// <returns></returns>
        public static List<DictUserGuideLimit> GetDictUserGuideLevelList()
        {
            List<DictUserGuideLimit> l_UserGuideLimit = new List<DictUserGuideLimit>();
            // Walks limit ids 1, 2, 3 and so on through GetModel, stopping at the first id with no
            // row, so the scan assumes ids are contiguous and ends at the first gap.
            for (int i = 1; ; i++)
            {
                DictUserGuideLimit dct = DictUserGuideLimitDao.GetModel(i);
                if (dct == null)
                {
                    break;
                }

                //只获取棋子提升的引导解冻
                DictUserGuide dug = DictUserGuideDao.GetModel(dct.UGId.Value);
                // Step is compared as text, so only guides whose Step is the string "2" keep their
                // limit row.
                if(dug.Step!="2")
                    continue;

                l_UserGuideLimit.Add(dct);
            }
            return l_UserGuideLimit;
        }

        /// <summary>
        /// 根据等级获取新手引导功能Id
        /// </summary>
        /// <param name="oldLevel"></param>
        /// <param name="newLevel"></param>
        /// <returns></returns>
        public static List<int> GetUnlockUserGuideModelsByLevel(int oldLevel, int newLevel)
        {
            List<int> l_UserGuideLimitIds = new List<int>();
            List<DictUserGuideLimit> l_UserGuideLimit = (List<DictUserGuideLimit>)DictUserGuideLimitDao.GetList(string.Empty, string.Empty);
            foreach (DictUserGuideLimit l_UserGuide in l_UserGuideLimit)
            {
                // ObjId 0 together with PropId 26 marks the limit rows whose ValNum is a level
                // threshold.
                if (l_UserGuide.ObjId == 0 && l_UserGuide.PropId==26)
                {
                    int l_Level = (int)(l_UserGuide.ValNum);
                    // Half-open range: with oldLevel 10 and newLevel 12, thresholds 11 and 12 are
                    // reported but 10 is not, so an unlock already passed is not returned again.
                    if (l_Level > oldLevel && l_Level <= newLevel)
                    {
                        l_UserGuideLimitIds.Add(l_UserGuide.UGId.Value);
                    }
                }
            }
            return l_UserGuideLimitIds;
        }

        /// <summary>
        /// 获取新手引导描述
        /// </summary>
        /// <param name="ugId"></param>
        /// <returns></returns>
        public static DictUserGuide GetDictUserGuideByUGId(int ugId)
        {
            return DictUserGuideDao.GetModel(ugId);
        }
    }
}
