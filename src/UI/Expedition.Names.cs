/*
 * Gives ExpeditionInfo, ExpeditionCopyInfo, ExpeditionHeroInfo and ExpeditionEnemyHeroInfo extra
 * property names that read, and a few that write, fields held by the other parts of these partial
 * classes, so several names show one value. The two random seeds are not kept per instance: they
 * read and write static fields on StaticData, so every ExpeditionInfo shares them. Only a few
 * members add state of their own: enemyTotalHp, the copy's head and description fields, and the
 * hero's enchant, level and eUI.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;

namespace UI
{
    // The names the expedition pages, the select-hero states and the battle read the expedition
    // by; the seeds of the stage battle.
    public partial class ExpeditionInfo
    {
        /// <summary>
        /// Reads and writes StaticData.mGameRandomSeed, so setting it on any ExpeditionInfo changes
        /// the value every other instance sees.
        /// </summary>
        public int randomSeed { get { return StaticData.mGameRandomSeed; } set { StaticData.mGameRandomSeed = value; } }
        /// <summary>
        /// Backed by StaticData.copyRandomSeed, a separate value from randomSeed.
        /// </summary>
        public int seed { get { return StaticData.copyRandomSeed; } set { StaticData.copyRandomSeed = value; } }
        public long enemyTotalHp;
        public Dictionary<int, ExpeditionHeroInfo> chs { get { return SpareHeros; } }

        /// <summary>
        /// Setting curIndex writes DoneCopyId directly.
        /// </summary>
        public int curIndex { get { return DoneCopyId; } set { DoneCopyId = value; } }
        public int yzPoint { get { return SpareTimes; } }
        /// <summary>
        /// curWicket and level_id both write CopyId, so setting one changes the other and
        /// mCurrentCopy, which itself has no setter.
        /// </summary>
        public int curWicket { get { return CopyId; } set { CopyId = value; } }
        public int level_id { get { return CopyId; } set { CopyId = value; } }
        public int mCurrentCopy { get { return CopyId; } }
        /// <summary>
        /// Three names that return the same copyInfo dictionary object, so an entry added through
        /// any one of them shows through the others.
        /// </summary>
        public Dictionary<int, ExpeditionCopyInfo> idToCopyDict { get { return copyInfo; } }
        public Dictionary<int, ExpeditionCopyInfo> g_CopyInfo { get { return copyInfo; } }
        public Dictionary<int, ExpeditionCopyInfo> chapterDatas { get { return copyInfo; } }
        /// <summary>
        /// Together with chs, these are five names for the one SpareHeros dictionary.
        /// </summary>
        public Dictionary<int, ExpeditionHeroInfo> allExpheros { get { return SpareHeros; } }
        public Dictionary<int, ExpeditionHeroInfo> expeditionHeroList { get { return SpareHeros; } }
        public Dictionary<int, ExpeditionHeroInfo> ownHeroData { get { return SpareHeros; } }
        /// <summary>
        /// downHeros and heroIds hand out the same HerosId list object.
        /// </summary>
        public List<int> downHeros { get { return HerosId; } }
        public List<int> heroIds { get { return HerosId; } }
    }

    public partial class ExpeditionCopyInfo
    {
        public int m_HeadPhotoID;
        public int m_HeadDes;
        public string m_ExpeditionDes;
        /// <summary>
        /// This is the only field here with an initializer, so it starts empty while the other
        /// three start at 0 or null.
        /// </summary>
        public string m_CureTimeDes = string.Empty;

        /// <summary>
        /// m_IsPass and IsOpened both read IsPass, so here an opened copy and a passed copy are the
        /// same test.
        /// </summary>
        public bool m_IsPass { get { return IsPass; } }
        public bool IsOpened { get { return IsPass; } }
        public bool IsTreasureOpend { get { return IsOpenTreasure; } }
        public Dictionary<int, ExpeditionEnemyHeroInfo> m_EnemyHeroDic { get { return EnemyHeroInfo; } }
    }

    public partial class ExpeditionHeroInfo
    {
        public float enchant;
        public int level;
        public UIHero eUI;
        public UIHero ࢷ { get { return tHero; } }
        public float ࡹ { get { return SpareHP; } }
        public float ࡧ { get { return SparePower; } }

        public UIHero hero { get { return tHero; } }
        public UIHero heroInfo { get { return tHero; } }
        public UIHero uiHero { get { return tHero; } }
        public int id { get { return HeroId; } }
        public int uidID { get { return HeroId; } }
        public int expIndex { get { return HeroId; } }
        /// <summary>
        /// isAlive and isCanSelect both read IsLive.
        /// </summary>
        public bool isAlive { get { return IsLive; } }
        public bool isCanSelect { get { return IsLive; } }
        public float hard { get { return SpareHP; } }
        public float heroHp { get { return SpareHP; } }
        public float curHpRate { get { return SpareHP; } }
        /// <summary>
        /// This is the one HP name with a setter, and a write through it shows through hard, heroHp
        /// and curHpRate as well.
        /// </summary>
        public float mHpPercent { get { return SpareHP; } set { SpareHP = value; } }
        public float heroAnger { get { return SparePower; } }
        public float curMpRate { get { return SparePower; } }
        /// <summary>
        /// Writes SparePower, which heroAnger and curMpRate read back.
        /// </summary>
        public float mAngerPercent { get { return SparePower; } set { SparePower = value; } }
    }

    public partial class ExpeditionEnemyHeroInfo
    {
        /// <summary>
        /// Starts true for every instance unless it is set otherwise.
        /// </summary>
        public bool isExpedition = true;

        /// <summary>
        /// blood and hpValue read the same ResultHP.
        /// </summary>
        public float blood { get { return ResultHP; } }
        public float hpValue { get { return ResultHP; } }
        public float powerSave { get { return ResultSP; } }
    }
}
