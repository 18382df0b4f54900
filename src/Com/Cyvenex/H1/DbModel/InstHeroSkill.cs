/*
 * Skill record whose properties all return a field under another name; Level, SkillId, hsId, jok
 * and ࢮ wrap non-nullable ints and are never null, while hid and joj return HeroId, which can be
 * null.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstHeroSkill
    {
        public long IHSId;
        public long PId;
        public int? HeroId;
        public int HSId;
        public int HSLevel;
        public int? Level { get { return HSLevel; } }
        public long PlayerSkillId { get { return IHSId; } }
        public int? SkillId { get { return HSId; } }
        public int? hsId { get { return HSId; } }
        public int? hid { get { return HeroId; } }
        public int? joj { get { return HeroId; } }
        public int jok { get { return HSId; } }
        public long ࡸ { get { return IHSId; } }
        public int? ࢮ { get { return HSLevel; } }
    }
}
