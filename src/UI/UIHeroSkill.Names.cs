/*
 * Adds alias properties to UIHeroSkill and SkillAddAttr, so that code using different names
 * reaches the same backing members declared in the other part of each class. Several aliases share
 * one source. PlayerSkillSlot backs index, cb_index, SkillIndexType and skill_master, and
 * IsGetSkill backs five names. A write through any setter is therefore seen by every reader of
 * that source. Each getter returns its backing member directly, so the list and dictionary aliases
 * hand out the same objects.
 */
using System.Collections.Generic;

namespace UI
{
    public partial class UIHeroSkill
    {
        public int cki { get { return SkillId; } }
        public bool ࠎ { get { return IsGetSkill; } set { IsGetSkill = value; } }
        public int ࢀ { get { return SLLevel; } set { SLLevel = value; } }
        public long ckn { get { return PlayerSkillId; } set { PlayerSkillId = value; } }
        public int ࢵ { get { return OpenLevel; } }
        public int ࠐ { get { return SLLevelUpGold; } set { SLLevelUpGold = value; } }
        public Battle.SkillClassId ࣄ { get { return SkillArttibute; } }
        public List<SkillAddDesc> ckm { get { return SkillDesc; } }
        public Dictionary<int, SkillAddAttr> ࠏ { get { return addAttr; } }
        /// <summary>
        /// Unlike the aliases around them, these two are fields of their own and are not tied to
        /// any other member.
        /// </summary>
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
        /// <summary>
        /// IsActive is the only writable name among these IsGetSkill aliases, and setting it has
        /// the same effect as setting ࠎ.
        /// </summary>
        public bool IsActive { get { return IsGetSkill; } set { IsGetSkill = value; } }
        public bool isOpen { get { return IsGetSkill; } }
        public bool isUnlocked { get { return IsGetSkill; } }
        public bool mIsFormalSkill { get { return IsGetSkill; } }
        public int level { get { return SLLevel; } }
        public int SkillLevel { get { return SLLevel; } }
        public int mCurrentSkillLevel { get { return SLLevel; } }
        public int maxLevel { get { return SLLevelMax; } }
        /// <summary>
        /// needGold and mUpgradeSkillPoint both read SLLevelUpGold, so a write through ࠐ changes
        /// both.
        /// </summary>
        public int needGold { get { return SLLevelUpGold; } }
        public int mUpgradeSkillPoint { get { return SLLevelUpGold; } }
        public long IHSId { get { return PlayerSkillId; } }
        /// <summary>
        /// Casts the Battle.SkillClassId enum to its underlying integer.
        /// </summary>
        public int skillType { get { return (int)SkillArttibute; } }
        public string desc { get { return SkillLevelDesc; } }
        public string changeDesc { get { return SLLevelDesc; } }
        public string disc { get { return SkillIntro; } }
        public float aspd { get { return AttackRate; } }
        public string tips { get { return ActionAniName; } }
        /// <summary>
        /// Returns the same dictionary object as ࠏ, so edits made through either name are shared.
        /// </summary>
        public Dictionary<int, SkillAddAttr> TotalAttrAdds { get { return addAttr; } }
    }

    public partial class SkillAddAttr
    {
        public float cla { get { return AtrrBase; } set { AtrrBase = value; } }
        public float ࡏ { get { return AttrPerLevel; } set { AttrPerLevel = value; } }
        public float clb { get { return AttrValue; } set { AttrValue = value; } }

        /// <summary>
        /// A read-only view of AttrValue; writes go through clb.
        /// </summary>
        public float PropValue { get { return AttrValue; } }
    }
}
