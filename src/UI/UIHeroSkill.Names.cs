using System.Collections.Generic;

namespace UI
{
    public partial class UIHeroSkill
    {
        public int cki;
        public bool ࠎ;
        public int ࢀ;
        public long ckn;
        public int ࢵ;
        public int ࠐ;
        public Battle.SkillClassId ࣄ;
        public List<SkillAddDesc> ckm = new List<SkillAddDesc>();
        public Dictionary<int, SkillAddAttr> ࠏ = new Dictionary<int, SkillAddAttr>();
        public bool isMaxLevel;
        public bool isFriendHelp;

        public int heroId { get { return HeroId; } }
        public long id { get { return PlayerSkillId; } }
        public int index { get { return PlayerSkillSlot; } }
        public int cb_index { get { return PlayerSkillSlot; } }
        public int SkillIndexType { get { return PlayerSkillSlot; } }
        public int skill_master { get { return PlayerSkillSlot; } }
        public string name { get { return Name; } }
        public string iconId { get { return IconStr; } }
        public string mIcon { get { return IconStr; } }
        public string icon { get { return IconStr; } }
        public bool IsActive { get { return IsGetSkill; } set { IsGetSkill = value; } }
        public bool isOpen { get { return IsGetSkill; } }
        public bool isUnlocked { get { return IsGetSkill; } }
        public bool mIsFormalSkill { get { return IsGetSkill; } }
        public int level { get { return SLLevel; } }
        public int SkillLevel { get { return SLLevel; } }
        public int mCurrentSkillLevel { get { return SLLevel; } }
        public int maxLevel { get { return SLLevelMax; } }
        public int needGold { get { return SLLevelUpGold; } }
        public int mUpgradeSkillPoint { get { return SLLevelUpGold; } }
        public long IHSId { get { return PlayerSkillId; } }
        public int skillType { get { return (int)SkillArttibute; } }
        public string desc { get { return SkillLevelDesc; } }
        public string changeDesc { get { return SLLevelDesc; } }
        public string disc { get { return SkillIntro; } }
        public float aspd { get { return AttackRate; } }
        public string tips { get { return ActionAniName; } }
        public Dictionary<int, SkillAddAttr> TotalAttrAdds { get { return addAttr; } }
    }

    public partial class SkillAddAttr
    {
        public float cla;
        public float ࡏ;
        public float clb;

        public float PropValue { get { return AttrValue; } }
    }
}
