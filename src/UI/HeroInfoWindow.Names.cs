/*
 * Extra read-only names on HeroInfoWindow. isFormalHero is true when mEmployId is -1, and
 * isHeroHasEpicBeSelected returns that same test.
 */
namespace UI
{
    public partial class HeroInfoWindow
    {
        public bool isHeroHasEpicBeSelected { get { return isFormalHero; } }

        public HeroInfoWindowStatus _mStatus { get { return status; } }
        public bool _mIsPicInfoStatus { get { return status == HeroInfoWindowStatus.ENUM_SKILL; } }
        public bool isFormalHero { get { return mEmployId == -1; } }
        public long glanceUid { get { return mEmployId; } }
    }
}
