/*
 * Shows one equipment item's name, level requirement, enchant state, description and attributes,
 * and drives a single action button whose label text doubles as its state. Init stores the item
 * id, hero id and slot index and then refreshes. A hero id of -1 means the item is viewed without
 * a hero; any other value makes the view read that hero's slot. ForceRefresh picks the button
 * label, OnButtonClick acts on whichever label is showing, and Update keeps the equip label's
 * button enabled only while the re-enchant level is positive. Equipping sends a request, and the
 * reply writes the returned slot into the hero and closes the page.
 */
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.DbModel;
using NetWork.Layer;
using System;
using System.Collections.Generic;
using UnityEngine;
using InstHeroEquip = Com.Cyvenex.H1.DbModel.InstHeroEquip;

namespace UI
{
    /// <summary>
    /// Refresh simply forwards to ForceRefresh, so any caller that refreshes this window rebuilds
    /// every label from the current item and hero data.
    /// </summary>
    public class EquipDetailWindow : MonoBehaviour, IRefreshable
    {
        private const float BASIC_HEIGHT = -125f;
        private const float EFFECT_HEIGHT = 110f;
        public GameObject mEquipDetailPage;
        public GameObject mEquipCraftWindow;
        public GameObject mEquipIconRoot;
        public UILabel equipmentName;
        public UILabel enchantStateLabel;
        public GameObject mBasicInfo;
        public GameObject basicInfo;
        public GameObject attrContent;
        public UILabel equipRank;
        public UIButton btn;
        private int equipId;
        /// <summary>
        /// -1 means no hero; ForceRefresh, Update and OnButtonClick all branch on this value.
        /// </summary>
        private int heroId;
        /// <summary>
        /// Slot on the hero; when it is -1 the quality lookup for the description is skipped and
        /// Desc[0] is shown.
        /// </summary>
        private int equipIndex;

        private void Start()
        {
        }

        private void Update()
        {
            // Runs every frame, but only acts while a hero is set and the button shows the 0xfb7
            // text. That is the label ForceRefresh and the craft branch of OnButtonClick leave for
            // the equip action; every other label keeps the enabled state ForceRefresh gave it.
            if (heroId != -1 && btn.transform.FindChild("Label").GetComponent<UILabel>().text == LanguageTools.GetText(0xfb7))
            {
                UIEquipment equipById = UIEquipment.GetEquipById(equipId);
                // A re-enchant level of 0 or below disables the button, so the equip action
                // becomes clickable only once the item reports a positive level.
                if (equipById.ReEnchantLevel <= 0)
                {
                    btn.GetComponent<UIButton>().enabled = false;
                }
                else
                {
                    btn.GetComponent<UIButton>().enabled = true;
                }
            }
        }

        /// <summary>
        /// Must be called before the window is used, since ForceRefresh looks up the item, and also
        /// the hero when heroId is not -1, by these ids.
        /// </summary>
        public void Init(int itemId, int heroId, int equipIndex)
        {
            this.equipId = itemId;
            this.heroId = heroId;
            this.equipIndex = equipIndex;
            this.Refresh();
        }

        public void Refresh()
        {
            this.ForceRefresh();
        }

        public void ForceRefresh()
        {
            UIEquipment equipById = UIEquipment.GetEquipById(this.equipId);
            this.equipmentName.text = equipById.name;
            // The level requirement text is built once and coloured per branch below: always white
            // without a hero, and yellow when the hero's level is below the item's limit.
            string text = string.Format(LanguageTools.GetText(0xfaa), equipById.LevelLimit.ToString());
            if (this.heroId == -1)
            {
                this.equipRank.text = RichTextColorData.GetColoredRichText(text, RichTextColorData.WHITE);
                // Without a hero, the button offers 0xfb8 for an enchanted item and 0xfb9
                // otherwise; OnButtonClick sends both to the craft window.
                if (equipById.isEnchanted)
                {
                    this.btn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageTools.GetText(0xfb8);
                }
                else
                {
                    this.btn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageTools.GetText(0xfb9);
                }
                this.btn.GetComponent<UIButton>().enabled = true;
                UILabel label3 = this.enchantStateLabel;
                string enchantStr = LanguageTools.GetText(0xfb6);
                string param;
                // A re-enchant level of 0 is shown in green and any other value in yellow, filled
                // into the 0xfb6 format.
                if (equipById.ReEnchantLevel == 0)
                {
                    param = RichTextColorData.GetColoredRichText(equipById.ReEnchantLevel.ToString(), RichTextColorData.GREEN);
                }
                else
                {
                    param = RichTextColorData.GetColoredRichText(equipById.ReEnchantLevel.ToString(), RichTextColorData.YELLOW);
                }
                label3.text = string.Format(enchantStr, param);
            }
            else
            {
                UIHero heroById = UIHero.GetHeroById(this.heroId);
                // The hero's entry for this slot decides between the enchant-name view and the
                // re-enchant view below.
                UIHeroEquipment heroEquipByIndex = heroById.GetHeroEquipByIndex(this.equipIndex);
                UILabel label = this.equipRank;
                string str2;
                if (equipById.LevelLimit > heroById.Level)
                {
                    str2 = RichTextColorData.GetColoredRichText(text, RichTextColorData.YELLOW);
                }
                else
                {
                    str2 = RichTextColorData.GetColoredRichText(text, RichTextColorData.WHITE);
                }
                label.text = str2;
                // A worn item (EquipEnchantLevel 0) shows its enchant name for its quality and
                // level and offers the close action instead of equipping.
                if (heroEquipByIndex.EquipEnchantLevel == 0)
                {
                    this.enchantStateLabel.text = DictEquipEnchantData.GetEnchantNameByLevelAndQuality(heroEquipByIndex.Quality, heroEquipByIndex.equipEnchantLevel);
                    this.btn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageTools.GetText(0xfb5);
                    this.btn.GetComponent<UIButton>().enabled = true;
                }
                else
                {
                    UILabel label2 = this.enchantStateLabel;
                    string str3 = LanguageTools.GetText(0xfb6);
                    string str4;
                    if (equipById.ReEnchantLevel == 0)
                    {
                        str4 = RichTextColorData.GetColoredRichText(equipById.ReEnchantLevel.ToString(), RichTextColorData.GREEN);
                    }
                    else
                    {
                        str4 = RichTextColorData.GetColoredRichText(equipById.ReEnchantLevel.ToString(), RichTextColorData.YELLOW);
                    }
                    label2.text = string.Format(str3, str4);
                    // A positive re-enchant level offers the equip action (0xfb7). Its enabled
                    // state is left to Update, which tracks the same level.
                    if (equipById.ReEnchantLevel > 0)
                    {
                        this.btn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageTools.GetText(0xfb7);
                    }
                    else
                    {
                        if (equipById.isEnchanted)
                        {
                            this.btn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageTools.GetText(0xfb8);
                        }
                        else
                        {
                            this.btn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageTools.GetText(0xfb9);
                        }
                        this.btn.GetComponent<UIButton>().enabled = true;
                    }
                }
            }
            // The frame sprite name is built from the slot number; for example, slot 2 gives
            // UI_weapon_kuang_2.
            this.mEquipIconRoot.GetComponent<TemplateIcon>().Init("UI_weapon_kuang_" + ((int)equipById.Slot).ToString(), equipById.IconName);
            // The description index is the quality of the hero's equipment type at this slot, or 0
            // when there is no hero or no slot.
            int index = 0;
            if ((this.heroId != -1) && (this.equipIndex != -1))
            {
                index = UIHero.GetHeroById(this.heroId).HeroEquipType[this.equipIndex].Quality;
            }
            // The description text stores line breaks as the two-character sequences backslash-n
            // and backslash-r; these are turned into real control characters here.
            this.basicInfo.GetComponent<UILabel>().text = equipById.Desc[index].Replace(@"\n", "\n").Replace(@"\r", "\r");
            this.attrContent.GetComponent<UILabel>().text = equipById.Info;
            // While guide step 1 has not been shown and the guide's current step equals this slot
            // index, the guide points at the button; otherwise any guide is hidden.
            if (!StaticData.player.ForceGuild.isShowed[1] && (GuideManager.Instance.m_iCurGuildStep == this.equipIndex))
            {
                GuideManager.Instance.RefreshGuildCoverPanel();
                Vector3 zero = Vector3.zero;
                // Reparenting keeps the button's world position, so reading localPosition under
                // the cover panel gives its position in the panel's space. The original parent is
                // restored straight after, which leaves the layout unchanged.
                Transform parent = this.btn.transform.parent;
                this.btn.transform.parent = GuideManager.Instance.guildCoverPanel.transform;
                zero = this.btn.transform.localPosition;
                this.btn.transform.parent = parent;
                GuideManager.Instance.ShowGuide(zero, LanguageTools.GetText(0x4c5), new Vector3(-450f, -180f, 0f), false, true);
            }
            else
            {
                GuideManager.Instance.HideGuide();
            }
        }

        public void OnButtonClick()
        {
            // The action is chosen by the button's current label, so every label written by
            // ForceRefresh or the craft branch must match one of the texts tested here.
            string text = this.btn.transform.FindChild("Label").GetComponent<UILabel>().text;
            // 0xfb5 closes through the detail page that the page manager reports as current.
            if (text == LanguageTools.GetText(0xfb5))
            {
                PageManager.GetInstance().currentPage.GetComponent<EquipDetailPage>().OnCloseTrigged(this.btn.gameObject);
            }
            else if (text == LanguageTools.GetText(0xfb7))
            {
                // Nothing happens without a hero. If the hero's level is below the item's limit, a
                // popup repeats the level requirement instead of sending a request.
                if (this.heroId != -1)
                {
                    UIEquipment equipById = UIEquipment.GetEquipById(this.equipId);
                    UIHero heroById = UIHero.GetHeroById(this.heroId);
                    if (equipById.LevelLimit > heroById.Level)
                    {
                        BoxManager.CreatePopupTextBox(string.Format(LanguageTools.GetText(0xfaa), UIEquipment.GetEquipById(this.equipId).LevelLimit));
                    }
                    else
                    {
                        this.EquipToHero();
                    }
                }
            }
            else if ((text == LanguageTools.GetText(0xfb8)) || (text == LanguageTools.GetText(0xfb9)))
            {
                // The button is relabelled to the equip text first, so the next click on this
                // window is treated as an equip attempt. The craft window then receives a one-item
                // list holding this item id, and the detail page slides its sub window out.
                this.btn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageTools.GetText(0xfb7);
                List<int> item = new List<int>();
                item.Add(this.equipId);
                this.mEquipCraftWindow.GetComponent<EquipCraftWindow>().Init(item);
                this.mEquipDetailPage.GetComponent<EquipDetailPage>().SubWindowOut();
            }
        }

        private void EquipToHero()
        {
            // The request carries only the hero id and the slot index; message 0x2736 is answered
            // through EquipToHeroDone.
            CSEquipToHero obj2 = new CSEquipToHero();
            obj2.heroId = this.heroId;
            obj2.equipLocation = this.equipIndex;
            NetManager.Instance.SendHttp(0x2736, obj2, new HttpHandler(this.EquipToHeroDone), true);
        }

        private void EquipToHeroDone(Packet msg, bool byHttp)
        {
            // Only replies that arrived over HTTP are handled; any other reply changes nothing.
            if (byHttp)
            {
                SCEquipToHero hero = (SCEquipToHero)msg.csb;
                InstHeroEquip equip = ProtoToModel.toInstHeroEquip(hero.instHeroEquip);
                // Writes the returned slot data into the cached hero and adds the slot index to
                // the pending hero-equip patch list.
                UIHero.GetHeroById(this.heroId).EquipToHero(this.equipIndex, equip);
                StaticData.pendingPatchHeroEquip.Add(this.equipIndex);
                Debug.Log("Equip To Hero Success");
                // The first successful equip marks guide step 1 as shown, reports guide progress
                // and sets the hero-choice guide flag, so ForceRefresh stops pointing the guide at
                // this button.
                if (!StaticData.player.ForceGuild.isShowed[1])
                {
                    StaticData.player.ForceGuild.SetIsShowed(1);
                    GuideManager.Instance.UpdateLevelIdToServer();
                    GuideManager.Instance.forceChooseHeroGuildFlag = true;
                }
                // Closes through the detail page held by this window, not through the page
                // manager's current page as the 0xfb5 branch does.
                this.mEquipDetailPage.GetComponent<EquipDetailPage>().OnCloseTrigged(this.btn.gameObject);
            }
        }
    }
}
