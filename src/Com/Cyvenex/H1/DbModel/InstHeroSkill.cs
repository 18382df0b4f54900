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
        public int joj;
        public int jok;
        public int ࡸ;
        public int? ࢮ;
    }
}
