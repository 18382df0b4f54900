using Com.Cyvenex.H1.Communication;

namespace Arena
{
    // A rival's hero on the ban page; a click bans it or lifts the ban.
    public class ArenaKillHeroItem : SelectheroItemBase
    {
        private ChatArenaHeroInfo mInfo;

        public override void Init(UI.SelectHeroCtrlBase ctrl, object item, bool isSelect, bool isSelectOrNo, bool isEmploy)
        {
            mSelectHeroCtrl = ctrl;
            mInfo = (ChatArenaHeroInfo)item;
            SetItemType(isSelectOrNo, isSelect, isEmploy);
            UI.SimpleHeroInfo hero = new UI.SimpleHeroInfo(mInfo.heroId);
            Init(UI.UIHero.HeroFrameName(mInfo.hqId), hero.mSelfScript);
            SetStar(mInfo.starId);
            SetName(hero.mHeroName);
            m_Power.text = mInfo.level.ToString();
            UpdateSelectMask();
        }

        // A sixth ban is refused by the ctrl, and the item then stays unselected.
        protected override void OnClickMain()
        {
            if (mItemType == SelectHeroItemBaseType.Top_Unselect)
            {
                mSelectHeroCtrl.Select(mInfo.heroId);
                if (ArenaData.KillHeroIds.Contains(mInfo.heroId))
                {
                    mItemType = SelectHeroItemBaseType.Top_Select_No_Employ;
                }
            }
            else
            {
                mSelectHeroCtrl.UnSelect(mInfo.heroId);
                mItemType = SelectHeroItemBaseType.Top_Unselect;
            }
        }
    }
}
