using Com.Cyvenex.H1.Communication;

namespace UI
{
    // One mine on the mine page: one of the player's own mines, or the mine the last search found.
    public class MineralInfo
    {
        public enum MineralType { Mine = 0, Search }

        public long pmid;
        public MineralType type;
        public bool isRobot;
        public bool m_bIsDefend;
        public int m_searchcount;
        public int dct_Id;
        public int _ObjId;
        public int _ObjType;
        public MinermiraVioder defender;

        public long MineralId { get { return pmid; } }
        public MineralType _Type { get { return type; } }

        // A searched mine; the search count is the one this search is paid at.
        public MineralInfo(MineralSearchInfo info)
        {
            pmid = info.PMId;
            dct_Id = info.MineralId;
            type = MineralType.Search;
            isRobot = info.PId <= 0;
            m_searchcount = StaticData.m_iCurSearchCount + 1;
            defender = new MinermiraVioder(info);
        }
    }
}
