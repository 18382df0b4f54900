/*
 * A row in a hero's skill list that shows the skill icon, name and level, the upgrade cost and an
 * add button. Init fills the row in one of three layouts. A display-only layout is used when the
 * current page has a HeroInfoWindow whose isHeroHasEpicBeSelected is false; otherwise open skills
 * get an upgradeable layout and closed skills a locked one. Pressing the hot area shows a
 * description tooltip, and releasing it hides the tooltip. The add button either sends an upgrade
 * request or sends the player to buy skill points or gold. A successful reply updates the hero,
 * refreshes the page, rebuilds the row and plays an effect for one second.
 */
using UnityEngine;
using System;
using CommunicationProtocol;
using NetWork.Layer;
using Com.Cyvenex.H1.Communication;


namespace UI
{
    public partial class SkillUpgradeItem : MonoBehaviour
    {
        /// <summary>
        /// Sprite for the enabled add button; pressBT is used together with a disabled collider.
        /// </summary>
        private const string normalBT = "UI_button_jia_liang";
        private const string pressBT = "UI_button_jia_an";

        public GameObject hotArea;
        public GameObject skillName;
        public GameObject skillLevelTitle;
        public GameObject skillLevel;
        public GameObject skillLevelUpLabel;
        public GameObject skillIcon;
        public GameObject addButton;
        public GameObject effect;

        private int heroId;
        private int skillIndex;
        private string skillDesc;
        private string changeDesc;

        public GameObject mySkillWindowComponent;

        /// <summary>
        /// Set when a request is sent and cleared by Update after 500 ms, not by the reply.
        /// </summary>
        private bool isUpgrading = false;

        /// <summary>
        /// Time of the last upgrade send; Update measures the 500 ms lock from it.
        /// </summary>
        private DateTime clickTime;

        private void Start()
        {
            // Adds to onPress, so both press-down and release reach OnItemPress.
            UIEventListener.Get(hotArea).onPress += OnItemPress;
        }

        public void Init(UIHeroSkill uiSkill)
        {
            heroId = uiSkill.heroId;
            skillIndex = uiSkill.index;
			// 判断当前是否是史诗角色
			if(PageManager.GetInstance().currentPage.GetComponent<HeroInfoWindow>() != null && PageManager.GetInstance().currentPage.GetComponent<HeroInfoWindow>().isHeroHasEpicBeSelected == false)
			{
				skillIcon.GetComponent<UISprite>().spriteName = uiSkill.iconId;
                skillName.GetComponent<UILabel>().text = uiSkill.name;

                if (uiSkill.isOpen)
                {
                    skillIcon.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
                    skillLevel.GetComponent<UILabel>().text = "lv." + uiSkill.level.ToString();
                }
                else
                {
                    // Closed skills get a dimmed tint instead of plain white.
                    skillIcon.GetComponent<UISprite>().color = new Color((float)0x43 / 255, (float)0x59 / 255, (float)0x5C / 255);
                    // Only indices 2 to 4 get a lock text; any other index keeps whatever
                    // skillLevel showed before.
                    if (uiSkill.index == 2)
                    {//Lance
                        skillLevel.GetComponent<UILabel>().text = LanguageTools.GetText(4054);
                    }
                    else if (uiSkill.index == 3)
                    {//Tower
                        skillLevel.GetComponent<UILabel>().text = LanguageTools.GetText(4055);
                    }
                    else if (uiSkill.index == 4)
                    {//Island
                        skillLevel.GetComponent<UILabel>().text = LanguageTools.GetText(4056);
                    }

                }

                // In this layout the cost and add button are hidden whether or not the skill is
                // open.
                skillLevelUpLabel.SetActive(false);
                skillLevelTitle.SetActive(false);
                skillLevelUpLabel.SetActive(false);
                addButton.SetActive(false);

			}
            else if (uiSkill.isOpen)
            {
                skillIcon.GetComponent<UISprite>().spriteName = uiSkill.iconId;
                skillIcon.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
                skillName.GetComponent<UILabel>().text = uiSkill.name;
                skillLevel.GetComponent<UILabel>().text = "lv." + uiSkill.level.ToString();

                // The check is strictly greater: with gold 100 and cost 100 the cost shows in red,
                // while OnSkillAddButtonClick uses >= and still allows the upgrade.
                if (StaticData.player.gold > uiSkill.needGold)
                {//金币大于升级所需金币
                    skillLevelUpLabel.GetComponent<UILabel>().text = uiSkill.needGold.ToString();
                }
                else
                {
                    skillLevelUpLabel.GetComponent<UILabel>().text = RichTextColorData.GetColoredRichText(uiSkill.needGold.ToString(), RichTextColorData.colorRed);
                }

                skillLevelTitle.SetActive(true);
                skillLevelUpLabel.SetActive(true);
                addButton.SetActive(true);

                // At max level the button keeps its disabled sprite and ignores clicks.
                if (uiSkill.level >= uiSkill.maxLevel)
                {
                    addButton.GetComponent<UISprite>().spriteName = pressBT;
                    addButton.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    addButton.GetComponent<UISprite>().spriteName = normalBT;
                    addButton.GetComponent<BoxCollider>().enabled = true;
                }
            }
            else
            {
                skillIcon.GetComponent<UISprite>().spriteName = uiSkill.iconId;
                skillIcon.GetComponent<UISprite>().color = new Color((float)0x43 / 255, (float)0x59 / 255, (float)0x5C / 255);
                skillName.GetComponent<UILabel>().text = uiSkill.name;

                if (uiSkill.index == 2)
                {//Lance
                    skillLevel.GetComponent<UILabel>().text = LanguageTools.GetText(4054);
                }
                else if (uiSkill.index == 3)
                {//Tower
                    skillLevel.GetComponent<UILabel>().text = LanguageTools.GetText(4055);
                }
                else if (uiSkill.index == 4)
                {//Island
                    skillLevel.GetComponent<UILabel>().text = LanguageTools.GetText(4056);
                }

                skillLevelTitle.SetActive(false);
                skillLevelUpLabel.SetActive(false);
                addButton.SetActive(false);
            }

            skillDesc = uiSkill.desc;
            changeDesc = uiSkill.changeDesc;
            // Applied after every layout, so while unlockId is below 7 the button always looks and
            // acts disabled.
            if (StaticData.player.unlockId < 7)
            {
                addButton.GetComponent<UISprite>().spriteName = pressBT;
                addButton.GetComponent<BoxCollider>().enabled = false;
            }
		}

        public int GetSkillIndex()
        {
            return skillIndex;
        }

        /// <summary>
        /// Keeps the add button's collider off for 500 ms after a send, then turns it back on and
        /// clears the lock.
        /// </summary>
        void Update()
        {
            if (isUpgrading)
            {
                if ((DateTime.Now - clickTime).TotalMilliseconds > 500)
                {//大于半秒
                    isUpgrading = false;
                    addButton.GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    addButton.GetComponent<BoxCollider>().enabled = false;
                }
            }
        }

        private void OnItemPress(GameObject obj, bool isDown)
        {
            if (isDown == true)
            {
                // Puts the tooltip at the hot area's right edge. width/2 is integer division, so
                // with x 0 and width 201 the tooltip goes at 100.
                Vector3 descPos = new Vector3(hotArea.transform.localPosition.x + hotArea.GetComponent<UISprite>().width / 2, hotArea.transform.localPosition.y, 0);
                string text = skillDesc + "\n"
                    + RichTextColorData.GetColoredRichText(changeDesc, new Color(255, 240, 0));
                DescManager.instance.CallSkillDesc(transform, descPos, text);
            }
            else
            {
                DescManager.instance.HideDesc();
            }
        }

        public void OnSkillAddButtonClick()
        {
            // Ignores clicks while the previous request is still inside its 500 ms lock.
            if (isUpgrading)
            {//点击过快的保护
                return;
            }

            // Skill points are checked before gold in the else branch, so with no points and too
            // little gold the buy-points window opens, not the gold prompt.
            if (StaticData.player.leftSkillLevel > 0 && StaticData.player.gold >= UIHero.GetHeroById(heroId).heroSkillList[skillIndex].needGold)
            {//等级符合 金币符合，升级
                CSUpgradeHeroSkill proto = new CSUpgradeHeroSkill();
                proto.IHSId = UIHero.GetHeroById(heroId).heroSkillList[skillIndex].id;
                NetManager.instance.SendHttp(10036, proto, SkillUpgradeCallback, true);
                // The lock starts as soon as the request is sent, before any reply arrives.
                isUpgrading = true;
                clickTime = DateTime.Now;
            }
            else
            {
                if (StaticData.player.leftSkillLevel <= 0)
                {//技能点不够，调出购买技能点界面
                    mySkillWindowComponent.GetComponent<HeroSkillWindow>().BuySkillButtonClick();
                }
                else if (StaticData.player.gold < UIHero.GetHeroById(heroId).heroSkillList[skillIndex].needGold)
                {//元宝不够, 调出充值界面
                    BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(4122), OnGoldHandCofirm);
                }
            }
        }

        /// <summary>
        /// Closes all message boxes, then, if the player confirmed, opens the "GoldHand" page with
        /// the top bar and bottom slider hidden through its options.
        /// </summary>
        private void OnGoldHandCofirm(bool isCofirm)
        {
            BoxManager.CleanAllBox();

            if (isCofirm)
            {//跳转到"充值"界面
                PageManager.GetInstance().OpenPage("GoldHand", "istopbarshow=0&issildershow=0");
            }
        }

        /// <summary>
        /// On failure nothing changes here; the button still unlocks through Update.
        /// </summary>
        private void SkillUpgradeCallback(Packet proto, bool isSuccess)
        {
            if (isSuccess)
            {
                // Guide step 5 is marked and reported to the server only the first time an upgrade
                // succeeds.
                if (StaticData.player.leadDataPack.isShowedId[5] == false)
                {
                    StaticData.player.leadDataPack.SetIsShowed(5);
                    GuideManager.instance.UpdateLevelIdToServer();
                }

                // The order matters: the hero data is updated first, so the page refresh and the
                // re-Init of this row both read the new level and cost.
                UIHero.GetHeroById(heroId).SkillLevelUp(skillIndex);

                PageManager.GetInstance().currentPage.GetComponent<HeroInfoWindow>().Refresh();

                Init(UIHero.GetHeroById(heroId).heroSkillList[skillIndex]);

                effect.SetActive(true);
                // Rewinding an effect that is already playing restarts it instead of leaving it
                // mid-play.
                if (effect.animation.isPlaying)
                {
                    effect.animation.Rewind();
                }
                else
                {
                    effect.animation.Play();
                }

                // Cancels the pending hide from an earlier upgrade so that it cannot cut this
                // effect short; CancelInvoke cancels all pending invokes on this component.
                if (IsInvoking())
                {
                    CancelInvoke();
                }

                Invoke("HideEffect", 1f);
            }
        }

        /// <summary>
        /// Called by name through Invoke, so renaming this method stops the effect from being
        /// hidden.
        /// </summary>
        private void HideEffect()
        {
            effect.SetActive(false);
        }
    }
}
