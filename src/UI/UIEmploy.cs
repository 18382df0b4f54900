/*
 * Each instance is one hire row, and static fields hold the state the screens share: the stage
 * hire list and its id list, the friend picked for a mineral attack, the expedition hire, and a
 * lookup cache keyed by player and hero. Many properties are extra names over a few fields, so
 * writing through HeroId, heroId, ObjId or a can-employ setter changes what every alias of that
 * field returns. SetHeroExpeditionInst builds the hero instance from a fight record, the static
 * getters hand that instance to battle code, and the clear methods drop a hire once it is spent.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.Blo;

namespace UI
{
    // A friend's hero that can be hired for one battle, and the hire lists and current hires of
    // the battle screens.
    public class UIEmploy
    {
        /// <summary>
        /// CurBattleType holds one of these values; only YuanZheng makes isExpedition true.
        /// </summary>
        public enum BattleType { Normal, YuanZheng, Mineral }

        public class EmployPlayer
        {
            public int? headPhotoId;
            public int level;
        }

        /// <summary>
        /// The field is static, so every screen shares one list. BattleEmployList and cmp return
        /// this same object, and ClearNormalLevelEmploy removes entries from it.
        /// </summary>
        public static List<UIEmploy> mDictEmployHeroList = new List<UIEmploy>();
        public static List<UIEmploy> cmp { get { return mDictEmployHeroList; } }
        /// <summary>
        /// Kept apart from mDictEmployHeroList: removing a hire from that list leaves this one as
        /// it was.
        /// </summary>
        public static List<int> lisEmployHeroID = new List<int>();
        /// <summary>
        /// The mineral-attack getters return null while this is null.
        /// </summary>
        public static UIEmploy m_SelectedFriendEmpData;
        public static UIHero eHeroInfo;
        public static bool isEmployHero;
        /// <summary>
        /// Only FillExpeditonEmploy and ClearExpeditonEmploy write this field; the expedition
        /// getters read it.
        /// </summary>
        private static UIEmploy expeditionEmploy;
        /// <summary>
        /// The key joins the player id and hero id with an underscore: player 1001 and hero 25 give
        /// "1001_25".
        /// </summary>
        private static Dictionary<string, UIEmploy> glanceCache = new Dictionary<string, UIEmploy>();

        public int mHeroId;
        public long mArchieveId;
        /// <summary>
        /// Starts true. CanBeEmploy, bCanBeEmployed, isCanUse and IsCanSelect all write this one
        /// flag.
        /// </summary>
        public bool mCouldBeEmploy = true;
        public int mLevel;
        public string mName;
        public int mCamp;
        public int mQuality;
        public int mMaxPower;
        /// <summary>
        /// Starts at 100 and anger at 0, until SetHeroExpeditionInst copies the remaining values
        /// from a fight record.
        /// </summary>
        public float hp = 100f;
        public float anger;
        public int mRemainTimes;
        public int needYinCeng;
        public bool is_dead;
        public int hero_live = 1;
        public int cur_use_count;
        public float score;
        public int index;
        public bool isCantOpen;
        public bool isError;
        public bool IsLeftMonster;
        public BattleType CurBattleType;
        public List<int> skins = new List<int>();
        public List<UIEmploy> m_member_data = new List<UIEmploy>();
        public EmployPlayer player = new EmployPlayer();
        public UIHero heroInst;
        public bool heroIsSeat;
        public int currentStage;
        public int cloudLevel;
        public float mLockTime;
        public int jza;
        public long ࡗ;
        public int cme { get { return mHeroId; } }
        public float cmk { get { return hp; } }
        public float ࢭ { get { return anger; } }

        public bool isExpedition { get { return CurBattleType == BattleType.YuanZheng; } }
        public static List<UIEmploy> BattleEmployList { get { return mDictEmployHeroList; } }
        public static List<int> m_BattleIDS { get { return lisEmployHeroID; } }

        /// <summary>
        /// HeroId and heroId both write mHeroId, so every id alias below reads back the new value.
        /// </summary>
        public int HeroId { get { return mHeroId; } set { mHeroId = value; } }
        public int heroId { get { return mHeroId; } set { mHeroId = value; } }
        public int heroID { get { return mHeroId; } }
        public int member_id { get { return mHeroId; } }
        public int id { get { return mHeroId; } }
        public int hid { get { return mHeroId; } }
        public int ID { get { return mHeroId; } }
        public int instPlayerHeroId { get { return mHeroId; } }
        public long queueIndex { get { return mArchieveId; } }
        public bool isEmployed { get { return mCouldBeEmploy; } }
        public int heroLvl { get { return mLevel; } }
        public int heroQual { get { return mQuality; } }
        public string heroType { get { return mName; } }
        /// <summary>
        /// heroPrestige and successSum both read mRemainTimes.
        /// </summary>
        public int heroPrestige { get { return mRemainTimes; } }
        public int successSum { get { return mRemainTimes; } }
        public long ObjId { get { return mArchieveId; } set { mArchieveId = value; } }
        public long emperId { get { return mArchieveId; } }
        public long p_id { get { return mArchieveId; } }
        public bool CanBeEmploy { get { return mCouldBeEmploy; } set { mCouldBeEmploy = value; } }
        public bool bCanBeEmployed { get { return mCouldBeEmploy; } set { mCouldBeEmploy = value; } }
        public bool is_employ { get { return mCouldBeEmploy; } }
        public bool isCanUse { get { return mCouldBeEmploy; } set { mCouldBeEmploy = value; } }
        public bool IsCanSelect { get { return mCouldBeEmploy; } set { mCouldBeEmploy = value; } }
        public int Level { get { return mLevel; } }
        public int level { get { return mLevel; } }
        public string EmployerName { get { return mName; } }
        public string name { get { return mName; } }
        public string playerName { get { return mName; } }
        public float HpPer { get { return hp; } }
        public float heroHP { get { return hp; } }
        public float Anger { get { return anger; } }
        public float heroAnger { get { return anger; } }

        /// <summary>
        /// Builds a new list of zero or one item on each call, so callers can change that list
        /// without touching heroInst.
        /// </summary>
        public List<UIHero> GetHerosInst()
        {
            List<UIHero> list = new List<UIHero>();
            if (heroInst != null)
                list.Add(heroInst);
            return list;
        }

        // Takes the hired hero, its owner and its remaining HP and anger (percent) from the
        // expedition's hire record.
        public void SetHeroExpeditionInst(PlayerFightingObj obj)
        {
            // The owner fields are taken only when instPlayers is present. Otherwise mArchieveId
            // and mName keep their earlier values.
            if (obj.instPlayers != null)
            {
                mArchieveId = obj.instPlayers.PId;
                mName = obj.instPlayers.NickName;
            }
            // Only the first hero info is used. With none, heroInst and the hero fields stay as
            // they were.
            if (obj.heroInfos != null && obj.heroInfos.Count > 0)
            {
                HeroInfo info = obj.heroInfos[0];
                // The hero starts from its dictionary entry for this hero id. The instance data,
                // each equip and each skill are then laid on top.
                UIHero hero = new UIHero(DictHeroDataBlo.GetDictHeroByHeroId(info.instPlayerHeros.HeroId));
                hero.SetHeroData(ProtoToModel.toInstPlayerHero(info.instPlayerHeros));
                foreach (var equip in ProtoToModel.toInstHeroEquips(info.instHeroEquips))
                    hero.SetEquip(equip);
                foreach (var skill in ProtoToModel.toInstHeroSkills(info.instHeroSkills))
                    hero.SetSkill(skill);
                // Runs after every equip and skill is set, so the refresh sees all of them.
                hero.RefreshHeroAttribute();
                heroInst = hero;
                mHeroId = info.instPlayerHeros.HeroId;
                mLevel = info.instPlayerHeros.LevelId;
                mQuality = info.instPlayerHeros.HQId;
                // The remaining HP and anger from the fight record replace the starting values of
                // 100 and 0.
                hp = info.spareHP;
                anger = info.sparePower;
            }
        }

        /// <summary>
        /// A linear search that needs both ids to match. The first match wins, and null means that
        /// player has no hire row for that hero.
        /// </summary>
        public static UIEmploy GetBattleEmployById(long playerId, int heroId)
        {
            foreach (UIEmploy employ in mDictEmployHeroList)
            {
                if (employ.mArchieveId == playerId && employ.mHeroId == heroId)
                    return employ;
            }
            return null;
        }

        public static int GetBattleEmployCount()
        {
            return mDictEmployHeroList.Count;
        }

        // The hired hero of a stage team (chosen on the selection page), as a hero instance.
        public static UIHero GetEmployHeroInst()
        {
            // Reads the hire held by the hero selection page, not mDictEmployHeroList.
            UIEmploy employ = SelectHeroPageBase.mEmployHero;
            return employ == null ? null : employ.heroInst;
        }

        public static UIHero GetMineralAttackEmployHeroInst()
        {
            return m_SelectedFriendEmpData == null ? null : m_SelectedFriendEmpData.heroInst;
        }

        public static MineralAttackHero GetMineraAttackEmployInst()
        {
            // Builds a new MineralAttackHero on each call.
            return m_SelectedFriendEmpData == null ? null : new MineralAttackHero(m_SelectedFriendEmpData);
        }

        // A hired hero is used once: after a stage battle it leaves the hire list.
        public static void ClearNormalLevelEmploy(int heroId)
        {
            // Removes every row with this hero id, whichever player owns it. If the selection page
            // holds that hero, its hire is dropped too, so a later GetEmployHeroInst returns null.
            mDictEmployHeroList.RemoveAll(e => e.mHeroId == heroId);
            if (SelectHeroPageBase.mEmployHero != null && SelectHeroPageBase.mEmployHero.mHeroId == heroId)
                SelectHeroPageBase.mEmployHero = null;
        }

        public static void FillExpeditonEmploy(UIEmploy employ)
        {
            expeditionEmploy = employ;
        }

        public static void ClearExpeditonEmploy()
        {
            expeditionEmploy = null;
        }

        public static UIEmploy GetEmpeditionEmploy()
        {
            return expeditionEmploy;
        }

        public static UIHero GetExpeditionEmployHero()
        {
            return expeditionEmploy == null ? null : expeditionEmploy.heroInst;
        }

        /// <summary>
        /// Returns null when there is no expedition hire or the hire has no hero instance.
        /// Otherwise it builds a new info from the hire's hero, id, HP and anger.
        /// </summary>
        public static ExpeditionHeroInfo GetEmployExpeditionHeroInfo()
        {
            if (expeditionEmploy == null || expeditionEmploy.heroInst == null)
                return null;
            ExpeditionHeroInfo info = new ExpeditionHeroInfo();
            info.Hero = expeditionEmploy.heroInst;
            info.HeroId = expeditionEmploy.mHeroId;
            info.SpareHP = expeditionEmploy.hp;
            info.SparePower = expeditionEmploy.anger;
            return info;
        }

        public static void ClearEmployExpeditionHeroInfo()
        {
            // Resets only eHeroInfo and isEmployHero; ClearExpeditonEmploy clears
            // expeditionEmploy.
            eHeroInfo = null;
            isEmployHero = false;
        }

        public static UIEmploy GetGlanceEmployInfoFromCache(long playerId, int heroId)
        {
            UIEmploy employ;
            // TryGetValue leaves employ null when the key is missing, so the method returns null
            // in that case.
            glanceCache.TryGetValue(playerId + "_" + heroId, out employ);
            return employ;
        }

        public static UIHero GetGlanceEmployHeroInfoFromCache(long playerId, int heroId)
        {
            UIEmploy employ = GetGlanceEmployInfoFromCache(playerId, heroId);
            return employ == null ? null : employ.heroInst;
        }
    }
}
