/*
 * A value type describing a hero for display, with extra names aliasing its id, quality and level
 * fields; the constructor fills the icon, name and quality from UIHero.GetHeroById.
 */
namespace UI
{
    public struct SimpleHeroInfo
    {
        public int HeroId;
        public int HeroLv;
        public int quality;
        public int HeroStarId;
        public int HeroHQId;
        public int HeroForm;
        public int key;
        public bool isShowLv;
        public bool isNeedSetStar;
        public bool isPvp;
        public bool IsDetail;
        public string icon;
        public string name;
        public string Name;
        public string num;
        public string mHeroName;
        public string mSelfScript;
        public bool mLive;
        public int mOem_camp;
        public int mAchievementLevel;
        public bool bEmploy;
        public int currentStage;
        public int cloudLevel;
        public string tableID;
        public bool isEmploy;
        public bool isSeat;
        public string iconType;

        /// <summary>
        /// Being a struct, a copy taken before setting heroId, id or mHeroId keeps the old HeroId.
        /// </summary>
        public int mHeroId { get { return HeroId; } set { HeroId = value; } }
        public int heroId { get { return HeroId; } set { HeroId = value; } }
        public int id { get { return HeroId; } set { HeroId = value; } }
        public int mQuality { get { return quality; } set { quality = value; } }
        public int heroLevel { get { return HeroLv; } set { HeroLv = value; } }
        public int level { get { return HeroLv; } set { HeroLv = value; } }

        public SimpleHeroInfo(int heroId)
        {
            // Zeroes every field first, since a struct constructor must assign all fields before
            // the rest of the body uses this.
            this = default(SimpleHeroInfo);
            HeroId = heroId;
            UIHero hero = UIHero.GetHeroById(heroId);
            // If no hero has this id, only HeroId is set and the rest stay at default: null
            // strings, quality 0.
            if (hero != null)
            {
                mSelfScript = hero.HeroIcon;
                mHeroName = hero.Name;
                quality = hero.QualityId;
            }
        }
    }
}
