/*
 * Built from a search result. It copies the holder's id, level, portrait id, name and hero list,
 * looks up the team head resource by the portrait id, and marks a holder whose id is 0 or below as
 * a pirate. BattleOver scans the heroes' spareHP.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication;

namespace UI
{
    // The player who holds a mine and the heroes defending it, with their HP left (percent).
    public class MinermiraVioder
    {
        public long pid;
        public int playerLv;
        public int mProtraitId;
        public string platformName;
        public string resName;
        public string zhanDuiMing = string.Empty;
        public List<HeroInfo> lsHeros;
        public int MineralConsume;
        public bool m_curMineralName;
        public bool isPirate;
        public DateTime AddAttackTime;
        public List<HeroInfo> cdy { get { return lsHeros; } }

        /// <summary>
        /// heros is the only list name with a setter, and a write through it replaces lsHeros for
        /// all the other names.
        /// </summary>
        public List<HeroInfo> heros { get { return lsHeros; } set { lsHeros = value; } }
        public List<HeroInfo> heroList { get { return lsHeros; } }
        public List<HeroInfo> mHeroInfos { get { return lsHeros; } }
        public long mPlayerId { get { return pid; } }
        public int mPlayerLevel { get { return playerLv; } }
        public string mPlayerName { get { return platformName; } }
        public int mMineraInst { get { return MineralConsume; } }

        public MinermiraVioder(MineralSearchInfo info)
        {
            pid = info.PId;
            playerLv = info.PLId;
            mProtraitId = info.HPId;
            platformName = info.playerName;
            resName = DictTeamHeadBlo.GetTeamHeadByTeamId(info.HPId);
            // Keeps the search result's list object itself, not a copy.
            lsHeros = info.heroInfos;
            // This is the same test MineralInfo uses for isRobot: an id of 0 or less.
            isPirate = info.PId <= 0;
        }

        // True once no defender has HP left.
        public bool BattleOver()
        {
            // Exists stops at the first hero with spareHP above 0, so HP values 0, 0 and 12 give
            // false, and an empty list counts as over.
            return !lsHeros.Exists(h => h.spareHP > 0);
        }
    }
}
