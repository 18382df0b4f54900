namespace UI
{
    // The names the expedition picker cards read a hero by.
    public partial class UIHero
    {
        public string heroData { get { return CircleFrame; } }
        public string HeroSkin { get { return Avatar; } }
        public int state { get { return starLevel; } }
        public UIHero baseHeroData { get { return this; } }
        public bool circle { get { return IsUseLeadingRole; } }
        public long serverID { get { return InstId; } }
        public long idx { get { return UID; } }
    }
}
