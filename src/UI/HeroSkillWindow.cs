/*
 * Fills the four skill upgrade items for one hero, keeps a skill point counter current by checking
 * player data each frame, and points newbie guide step 5 at the first skill the player can afford
 * to upgrade. The counter and the guide are hidden while the current page's HeroInfoWindow is out
 * of its pic-info status, and while the player is below level 7. Buying extra skill points runs as
 * a chain of callbacks. BuySkillButtonClick requests the discount, and activityhandle stores it
 * and opens a confirmation box. BuySkill then sends the purchase, and SkillBuyCallBack applies it
 * to local data with the stored discount.
 */
using UnityEngine;
using System.Collections;
using Com.Cyvenex.H1.Communication;
namespace UI
{

    public class HeroSkillWindow : MonoBehaviour
    {
        public GameObject _mSkillPointCountLabel;
        public GameObject _mSkillPointCountMaxObj;
        public GameObject _mSkillPointCountMaxLabel;
        #region 技能的ItemGo
        public GameObject _mSkill0Item;
        public GameObject _mSkill2Item;
        public GameObject _mSkill3Item;
        public GameObject _mSkill4Item;
        #endregion
        /// <summary>
        /// Set by Init; an instance id of -1 makes SetSkillInfo look the hero up by id instead of
        /// in the employ cache.
        /// </summary>
        private int _mHeroId;
        private long _mInstanceId;
        /// <summary>
        /// Discount factor from the last discount reply. It is 0 until activityhandle runs and is
        /// reused by SkillBuyCallBack, so a purchase must go through activityhandle first.
        /// </summary>
        private double _mActivityDiscount = 0;

        void Start()
        {
        }
		void OnGUI()
        {
        }
        void Update()
        {
            // Stops early when the current page holds a HeroInfoWindow outside its pic-info status
            // or the player is below level 7, leaving the counters as the last refresh set them.
            if (PageManager.GetInstance()._mCurrentPage.GetComponent<HeroInfoWindow>() != null)
            {
                if (!PageManager.GetInstance()._mCurrentPage.GetComponent<HeroInfoWindow>()._mIsPicInfoStatus)
                {
                    return;
                }
            }
            if (StaticData._mPlayerKingInfoData._mLevel < 7)
            {
                return;
            }
            // With no skill points the max object replaces the counter label; the activeSelf
            // checks avoid calling SetActive every frame when nothing changes.
            if (StaticData._mPlayerKingInfoData._mSkillPoint == 0)
            {
                if (_mSkillPointCountLabel.activeSelf)
                {
                    _mSkillPointCountLabel.SetActive(false);
                }
                if (!_mSkillPointCountMaxObj.activeSelf)
                {
                    _mSkillPointCountMaxObj.SetActive(true);
                }
                this._mSkillPointCountMaxLabel.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4060), StaticData._mPlayerKingInfoData._mMaxSkillHeroCount);
            }
            else
            {
                if (!_mSkillPointCountLabel.activeSelf)
                {
                    _mSkillPointCountLabel.SetActive(true);
                }
                if (_mSkillPointCountMaxObj.activeSelf)
                {
                    _mSkillPointCountMaxObj.SetActive(false);
                }

                // At or above the maximum, the second format argument is the text from
                // GetText(4062) instead of the _mMaxSkillHeroCount number.
                if (StaticData._mPlayerKingInfoData._mSkillPoint >= StaticData._mPlayerKingInfoData._mMaxSkillPoint)
                {
                    _mSkillPointCountLabel.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4061), StaticData._mPlayerKingInfoData._mSkillPoint, LanguageTools.GetText(4062));
                }
                else
                {
                    _mSkillPointCountLabel.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4061), StaticData._mPlayerKingInfoData._mSkillPoint, StaticData._mPlayerKingInfoData._mMaxSkillHeroCount);
                }
            }
        }

        /// <summary>
        /// Refreshing on enable rebuilds the items and the guide each time the window is shown
        /// again.
        /// </summary>
        void OnEnable()
        {
            Refresh();
        }
        /// <summary>
        /// Only stores the ids; nothing is redrawn until OnEnable or Refresh runs.
        /// </summary>
        public void Init(long instanceId, int id)
        {
            _mHeroId = id;
            _mInstanceId = instanceId;
        }
        public void Reset()
        {
            _mHeroId = -1;
            _mInstanceId = -1;
        }

        /// <summary>
        /// Same steps as Refresh, except that SetSkillInfo runs one frame before the visibility and
        /// guide checks.
        /// </summary>
        IEnumerator _Refresh()
        {
            SetSkillInfo();
            yield return 1;
            if (PageManager.GetInstance()._mCurrentPage.GetComponent<HeroInfoWindow>() != null)
            {
                if (!PageManager.GetInstance()._mCurrentPage.GetComponent<HeroInfoWindow>()._mIsPicInfoStatus)
                {
                    _mSkillPointCountLabel.SetActive(false);
                    _mSkillPointCountMaxObj.SetActive(false);
                    yield break;
                }
            }
            if (StaticData._mPlayerKingInfoData._mLevel < 7 )
            {
                _mSkillPointCountLabel.SetActive(false);
                _mSkillPointCountMaxObj.SetActive(false);
            }
            //刷新技能提升引导
            if (StaticData._mPlayerKingInfoData._mNewbieGuideRecord._mArray[5] == false 
                && _mHeroId == GuideManager._mInstance._mGuildId  && StaticData._mPlayerKingInfoData._mLevel >=7)
            {//第5个新手引导还没做
                int skillIndex = -1;
                UIHero hero = UIHero.GetHeroById(_mHeroId);
                foreach (UIHeroSkill s in hero.mArrayHeroSkillInfo)
                {
                    if (s.mIsFormalSkill)//如果是正式技能
                    {
                        if (s.mCurrentSkillLevel < hero.cb_MaxSkillLevel)//技能没有满级
                        {
                            if(StaticData._mPlayerKingInfoData._mUsableSkillPoint >= s.mUpgradeSkillPoint)
                            {
                                skillIndex = s.cb_index;
                                break;
                            }
                            
                        }
                    }
                }
                GameObject go = null;
                if (skillIndex == 0)
                {
                    go = _mSkill0Item.GetComponent<SkillUpgradeItem>()._mBackgroundGo;
                }
                else if (skillIndex == 2)
                {
                    go = _mSkill2Item.GetComponent<SkillUpgradeItem>()._mBackgroundGo;
                }
                else if (skillIndex == 3)
                {
                    go = _mSkill3Item.GetComponent<SkillUpgradeItem>()._mBackgroundGo;
                }
                else if(skillIndex == 4)
                {
                    go = _mSkill4Item.GetComponent<SkillUpgradeItem>()._mBackgroundGo;
                }
                if (go != null)
                {
                    GuideManager._mInstance.RefreshGuildCoverPanel();
                    GuideManager._mInstance.ShowGuide(go.transform, LanguageTools.GetText(1225), new Vector3(-450f, -320f, 0f), false, true);
                }
                else
                {
                    GuideManager._mInstance.HideGuide();
                }
            }
            else
            {
                GuideManager._mInstance.HideGuide();
            }
              
           
          
        }
        /// <summary>
        /// SetSkillInfo runs first, so the items are filled even when the counters are then hidden.
        /// </summary>
        public void Refresh()
        {
            SetSkillInfo();
            if (PageManager.GetInstance()._mCurrentPage.GetComponent<HeroInfoWindow>() != null)
            {
                if (!PageManager.GetInstance()._mCurrentPage.GetComponent<HeroInfoWindow>()._mIsPicInfoStatus)
                {
                    _mSkillPointCountLabel.SetActive(false);
                    _mSkillPointCountMaxObj.SetActive(false);
                    return;
                }
            }

            // Below level 7 only the counters are hidden and execution continues; the guide check
            // that follows then fails its level test and hides the guide.
            if (StaticData._mPlayerKingInfoData._mLevel < 7)
            {
                _mSkillPointCountLabel.SetActive(false);
                _mSkillPointCountMaxObj.SetActive(false);
            }
            //刷新技能提升引导
            if (StaticData._mPlayerKingInfoData._mNewbieGuideRecord._mArray[5] == false
                && _mHeroId == GuideManager._mInstance._mGuildId && StaticData._mPlayerKingInfoData._mLevel >= 7)
            {//第5个新手引导还没做
                // Scans the hero's skills in order and picks the first formal skill below the
                // hero's max skill level whose upgrade cost fits the usable points. For example,
                // with 5 usable points, a maxed skill at index 0 and a skill at index 2 costing 3,
                // skillIndex becomes 2. This lookup always uses the hero id, never the employ
                // cache.
                int skillIndex = -1;
                UIHero hero = UIHero.GetHeroById(_mHeroId);
                foreach (UIHeroSkill s in hero.mArrayHeroSkillInfo)
                {
                    if (s.mIsFormalSkill)//如果是正式技能
                    {
                        if (s.mCurrentSkillLevel < hero.cb_MaxSkillLevel)//技能没有满级
                        {
                            if (StaticData._mPlayerKingInfoData._mUsableSkillPoint >= s.mUpgradeSkillPoint)
                            {
                                skillIndex = s.cb_index;
                                break;
                            }

                        }
                    }
                }
                // Only indexes 0, 2, 3 and 4 have items; index 1 or no match (-1) leaves go null,
                // and the guide is hidden.
                GameObject go = null;
                if (skillIndex == 0)
                {
                    go = _mSkill0Item.GetComponent<SkillUpgradeItem>()._mBackgroundGo;
                }
                else if (skillIndex == 2)
                {
                    go = _mSkill2Item.GetComponent<SkillUpgradeItem>()._mBackgroundGo;
                }
                else if (skillIndex == 3)
                {
                    go = _mSkill3Item.GetComponent<SkillUpgradeItem>()._mBackgroundGo;
                }
                else if (skillIndex == 4)
                {
                    go = _mSkill4Item.GetComponent<SkillUpgradeItem>()._mBackgroundGo;
                }
                if (go != null)
                {
                    GuideManager._mInstance.RefreshGuildCoverPanel();
                    GuideManager._mInstance.ShowGuide(go.transform, LanguageTools.GetText(1225), new Vector3(-450f, -320f, 0f), false, true);
                }
                else
                {
                    GuideManager._mInstance.HideGuide();
                }
            }
            else
            {
                GuideManager._mInstance.HideGuide();
            }
        }

        /// <summary>
        /// Public alias that runs the same Refresh.
        /// </summary>
        public void ForceRefresh()
        {
            this.Refresh();
        }

        /// <summary>
        /// 设置技能信息
        /// </summary>
        void SetSkillInfo()
        {
            // A null hero is logged and the method returns, leaving the items and counters as they
            // were.
            UIHero hero = null;
            if (_mInstanceId != -1)
            {
                hero = UIEmploy.GetGlanceEmployHeroInfoFromCache(_mInstanceId, _mHeroId);
            }
            else
            {
                hero = UIHero.GetHeroById(_mHeroId);
            }
            if (hero == null)
            {
                Debug.LogError("HeroData is Null!");
                return;
            }

            //基本技能
            if (_mSkill0Item != null)
            {
                // Items are bound to skill entries 0, 2, 3 and 4; entry 1 has no item, and a
                // missing item reference is skipped.
                _mSkill0Item.GetComponent<SkillUpgradeItem>().Init(hero.mArrayHeroSkillInfo[0]);
            }
            if (_mSkill2Item != null)
            {
                _mSkill2Item.GetComponent<SkillUpgradeItem>().Init(hero.mArrayHeroSkillInfo[2]);
            }
            if (_mSkill3Item != null)
            {
                _mSkill3Item.GetComponent<SkillUpgradeItem>().Init(hero.mArrayHeroSkillInfo[3]);
            }
            if (_mSkill4Item != null)
            {
                _mSkill4Item.GetComponent<SkillUpgradeItem>().Init(hero.mArrayHeroSkillInfo[4]);
            }

            if (StaticData._mPlayerKingInfoData._mLevel < 7)
            {
                _mSkillPointCountLabel.SetActive(false);
                _mSkillPointCountMaxObj.SetActive(false);
            }

        }
        #region 购买技能提升手牌
        public void BuySkillButtonClick()
        {
            // Asks the server for the discount state with mid 21 under message 10269; the reply
            // arrives in activityhandle, which opens the purchase box.
            CSGetDiscountState v = new CSGetDiscountState();
            v.mid = 21;
            NetManager.Instance.SendHttp(10269, v, new NetWork.Layer.HttpHandler(activityhandle), true);
        }
        /// <summary>
        /// 技能购买活动开启
        /// </summary>
        /// <param name="packet"></param>
        private void activityhandle(NetWork.Layer.Packet packet, bool wasSuccess)
        {
            SCGetDiscountState v = (SCGetDiscountState)packet.csb;
            // The discount's text is cut to at most four characters and parsed: a value printing
            // as 0.855 gives 0.85, and 0.9 stays 0.9. Text of one or two characters keeps only its
            // first character, so 1 gives 1.
            string str = v.discount.ToString();
            if(str.Length > 3){
                this._mActivityDiscount = double.Parse(str.Substring(0,4));
            }else if (str.Length == 3) {
                this._mActivityDiscount = double.Parse(str.Substring(0, 3));
            }
            else
            {
                this._mActivityDiscount = double.Parse(str.Substring(0, 1));
            }
            // VIP players under their purchase limit get a price confirmation that leads to
            // BuySkill. Non-VIP players and VIP players at the limit get a box whose confirm leads
            // to ToVip.
            if (StaticData._mPlayerKingInfoData._mHasVip && StaticData._mPlayerKingInfoData._mHasBuySkillTime < StaticData._mPlayerKingInfoData._mForSalAuthority)
            {

                int skillPrice = 0;
                // The price is indexed by the number of purchases already made and clamped to the
                // last entry: with prices 10, 20, 50 and 5 purchases made, 50 is used.
                if (StaticData._mPlayerKingInfoData._mArrayForSkillPrice.Length > StaticData._mPlayerKingInfoData._mHasBuySkillTime)
                {
                    skillPrice = StaticData._mPlayerKingInfoData._mArrayForSkillPrice[StaticData._mPlayerKingInfoData._mHasBuySkillTime];
                }
                else
                {
                    skillPrice = StaticData._mPlayerKingInfoData._mArrayForSkillPrice[StaticData._mPlayerKingInfoData._mArrayForSkillPrice.Length - 1];
                }
                // The cast truncates: 50 at a discount of 0.85 gives 42.5, and the price shown is
                // 42.
                skillPrice = (int)(skillPrice * this._mActivityDiscount);
                BoxManager.CreateMessageBoxWithCofirmAndCancelButton(string.Format(LanguageTools.GetText(4120), StaticData._mPlayerKingInfoData._mCD, skillPrice, StaticData._mPlayerKingInfoData._mHasBuySkillTime), BuySkill);
            }
            else if (!StaticData._mPlayerKingInfoData._mHasVip)
            {
                BoxManager.CreateMessageBoxWithCofirmAndCancelButton(
                    string.Format(LanguageTools.GetText(4121), StaticData._mPlayerKingInfoData._mBuySkillMinVipLevel),
                    LanguageTools.GetText(4270), LanguageTools.GetText(4001), ToVip);
            }
            else
            {
                BoxManager.CreateMessageBoxWithCofirmAndCancelButton(string.Format(LanguageTools.GetText(4078), StaticData._mPlayerKingInfoData._mUpVipLevel,StaticData._mPlayerKingInfoData._mHasBuySkillTime),
                    LanguageTools.GetText(4270), LanguageTools.GetText(4001), ToVip);
            }
        }
        /// <summary>
        /// 转到VIP购买界面
        /// </summary>
        /// <param name="isAffirm">确定？</param>
        void ToVip(bool isAffirm)
        {
            // Boxes are cleared on both answers; only a confirm opens the charge page.
            BoxManager.CleanAllBox();
            if (!isAffirm) return;
            PageManager.GetInstance().OpenPage("ChargePage","type=1&istopbarshow=0&issildershow=0");
        }

        /// <summary>
        /// Clears the boxes and, when confirmed, computes the undiscounted price the same way as
        /// activityhandle. With too few diamonds it shows a popup and stops; otherwise it opens the
        /// charge page.
        /// </summary>
        private void OnVipLevelNoEnoughMsg(bool wasSet)
        {
            BoxManager.CleanAllBox();
            if (wasSet)
            {
                int skillPrice = 0;
                if (StaticData._mPlayerKingInfoData._mArrayForSkillPrice.Length > StaticData._mPlayerKingInfoData._mHasBuySkillTime)
                {
                    skillPrice = StaticData._mPlayerKingInfoData._mArrayForSkillPrice[StaticData._mPlayerKingInfoData._mHasBuySkillTime];
                }
                else
                {
                    skillPrice = StaticData._mPlayerKingInfoData._mArrayForSkillPrice[StaticData._mPlayerKingInfoData._mArrayForSkillPrice.Length - 1];
                }

                if (StaticData._mPlayerKingInfoData._mKingDiamond < skillPrice)
                {
                    BoxManager.CreatePopupTextBox(LanguageTools.GetText(4120));//钻石不足通知
                    return;
                }
                PageManager.GetInstance().OpenPage("ChargePage", "type=1&istopbarshow=0&issildershow=0");
            }
        }
        /// <summary>
        /// 购买技能 发送购买技能追加
        /// </summary>
        /// <param name="isAffirm">是否确认？</param>
        void BuySkill(bool isAffirm)
        {
            // Confirming sends the purchase under message 10080; cancelling only clears the boxes.
            if (isAffirm)
            {
                CSBuySkillPoint v = new CSBuySkillPoint();
                NetManager.Instance.SendHttp(10080, v, new NetWork.Layer.HttpHandler(SkillBuyCallBack), true);
            }
            else
            {
                BoxManager.CleanAllBox();
            }
        }
        /// <summary>
        /// 购买技能 异步回调
        /// </summary>
        /// <param name="packet"></param>
        void SkillBuyCallBack(NetWork.Layer.Packet packet, bool wasSuccess)
        {
            // Only a successful reply updates local player data, using the discount stored by the
            // earlier activityhandle call; a failed reply changes nothing.
            if (wasSuccess)
            {
                StaticData._mPlayerKingInfoData.BuySkillUpgradeChance(_mActivityDiscount);
            }
            else
            {
                return;
            }
        }
        #endregion
    }
}
