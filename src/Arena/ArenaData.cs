using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;

namespace Arena
{
    // The arena tournament as the server last sent it: audition matches, the bracket rounds, the
    // player's group, team and used heroes, and the heroes of the rival whose ban is being chosen.
    public static class ArenaData
    {
        public static List<WuLinBattleInfo> WuLinBattleInfos = new List<WuLinBattleInfo>();
        public static List<WuLinBattleInfo> infoList32 = new List<WuLinBattleInfo>();
        public static List<WuLinBattleInfo> infoList16 = new List<WuLinBattleInfo>();
        public static List<WuLinBattleInfo> infoList8 = new List<WuLinBattleInfo>();
        public static List<WuLinBattleInfo> infoList4 = new List<WuLinBattleInfo>();
        public static List<WuLinBattleInfo> infoList3 = new List<WuLinBattleInfo>();
        public static List<WuLinBattleInfo> infoList2 = new List<WuLinBattleInfo>();
        public static List<WuLinGroupInfo> groupInfos = new List<WuLinGroupInfo>();
        public static List<int> teamHeroIds = new List<int>();
        public static List<int> usedHeroIds = new List<int>();
        public static List<int> KillHeroIds = new List<int>();
        public static List<ChatArenaHeroInfo> HeroDatas = new List<ChatArenaHeroInfo>();

        // The bracket list of a round size (32, 16, 8, 4, 3 or 2); null for the audition.
        public static List<WuLinBattleInfo> RoundList(int round)
        {
            switch (round)
            {
                case 32: return infoList32;
                case 16: return infoList16;
                case 8: return infoList8;
                case 4: return infoList4;
                case 3: return infoList3;
                case 2: return infoList2;
                default: return null;
            }
        }

        public static void SetData(SCGetWuLinInfo sc)
        {
            WuLinBattleInfos.Clear();
            foreach (int round in new int[] { 32, 16, 8, 4, 3, 2 })
            {
                RoundList(round).Clear();
            }
            foreach (WuLinBattleInfo info in sc.battleInfos)
            {
                (RoundList(info.round) ?? WuLinBattleInfos).Add(info);
            }
            groupInfos = sc.groupInfos;
            teamHeroIds = sc.teamHeroIds;
            usedHeroIds = sc.usedHeroIds;
            HeroDatas = sc.forbidHeros;
        }
    }
}
