/*
 * Reads the DictModule table through DictModuleDao. It either returns the unfiltered module list
 * or names the modules whose UnlockLevel falls in a range.
 */
using System.Collections.Generic;

using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public  class DictModuleBlo
    {

        public DictModuleBlo()
        { 
        
        }

         

        public static List<DictModule> GetModuleLimitedBlo() 
        {
        
            return (List<DictModule>)DictModuleDao.GetList(string.Empty, string.Empty);
        }

        /// <summary>
        /// Joins the ModuleName of each module with chapterId &lt; UnlockLevel &lt;= battleId, each
        /// followed by a space. For example, chapterId 3 and battleId 5 keep levels 4 and 5 and
        /// give "A B ". The result is empty when no module matches.
        /// </summary>
        public static string GetModuleLimitUnLock(int chapterId,int battleId)
        { 
            string featureStr = string.Empty;
            List<DictModule> list = (List<DictModule>)DictModuleDao.GetList(string.Empty, string.Empty);
            foreach (DictModule module in list)
            {
                if (module.UnlockLevel>chapterId)
                {
                    if (module.UnlockLevel<=battleId)
                    {
                        featureStr += module.ModuleName;
                        featureStr += " ";
                    }
                }
                
            }
            return featureStr;
        }
    }
    
}
