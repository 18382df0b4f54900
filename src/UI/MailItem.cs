/*
 * Draws one row of the mail list from StaticData.mail_back_List: the title, a read or unread
 * frame, the expiry text, a summary text and an icon. Init fills the labels and then calls
 * MailIcon, which picks the icon by mail type. Sprites that MailIcon adds are tracked in
 * equipsSprite so a later Init can destroy them before drawing new ones. The mail detail page
 * calls Init again to refresh the row after the mail's state changes.
 */
using UnityEngine;
using System.Collections.Generic;
using UI;
using ProtoBuf;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using System;
using Com.Cyvenex.H1.Blo;
namespace UI
{
    /// <summary>
    /// 邮件单条类
    /// </summary>
    public class MailItem : MonoBehaviour
    {
        public enum OpenState : int
        { 
         OPEN=0,
         CLOSE=1
        }
        public OpenState e_openstate = OpenState.CLOSE;
        public UISprite Frame;
        public UILabel Title;
        public UILabel Context;
        public UILabel Outtime;
        public UIAtlas EquipIconAtlas;
        public UIAtlas Rouleau;
        public UIAtlas Fragment;
        public UIAtlas Soul;
        public UIAtlas CardIconAtlas;
        public UISprite HaveMail;

        public int mail_data_id;
        /// <summary>
        /// Frame sprite for a read mail; mail_offpic is used while isOpenFalg is true.
        /// </summary>
        private const string mail_openpic = "UI_email_yidu";
        private const string mail_offpic = "UI_email_weidu";
        private UIMail mail_data;
        /// <summary>
        /// Sprites added by MailIcon under Frame or Herocard, kept so they can be destroyed when
        /// the icon is redrawn.
        /// </summary>
        private List<UISprite> equipsSprite = new List<UISprite>();
        public PortraitIcon Herocard;
        public UIAtlas ShengXing;
        public void Init(int MailID)
        {
            mail_data_id = MailID;
            mail_data = StaticData.mail_back_List[MailID];
            if (Title != null)
            {
                // The title can be written three times: title_param first, then text 1041 for
                // letters, then title_param again when it is non-empty. So a letter with an empty
                // title_param shows text 1041, and a non-empty title_param always wins.
                Title.text = LanguageTools.GetText(1250) + "[b23230]" + mail_data.title_param + "[-]";
            }
            if (mail_data.isLetter)
            {
                // isOpenFalg true means unread, with the unread frame and a white badge; otherwise
                // the row gets the read frame and a grey tint of 1.5 times Color.gray.
                if (mail_data.isOpenFalg == true)
                {
                    Frame.spriteName = mail_offpic;
                    HaveMail.color = Color.white;
                }
                else
                {
                    Frame.spriteName = mail_openpic;
                    HaveMail.color = Color.gray * 1.5f;
                }
                if (Title != null && Title.text != null)
                {
                    Title.text = LanguageTools.GetText(1250) + "[b23230]" + LanguageTools.GetText(1041) + "[-]";
                }
            }

            if (mail_data.title_param != null && mail_data.title_param.Length > 0)
            {
                Title.text = LanguageTools.GetText(1250) + "[b23230]" + mail_data.title_param + "[-]";
            }
            MailIcon();
            if (Outtime != null)
            {
                Outtime.text = mail_data.effective_day;
            }
            if (Context != null)
            {
                Context.text = mail_data.mail_content_param;
            }

            // Types 2 and 1 replace the summary with fixed texts 1044 and 1103; other types keep
            // mail_content_param.
            if (mail_data.type == 2)
            {
                Context.text = LanguageTools.GetText(1044);
            }
            else if (mail_data.type == 1)
            {
                Context.text = LanguageTools.GetText(1103);
            }
        }
        private void MailIcon()
        {

            // For type 0 only the first attachment of type 1 or 2 is drawn, because both branches
            // leave the loop; attachments of other types are skipped.
            if (mail_data.type == 0)
            {
                if (Herocard != null)
                {
                    Herocard.gameObject.SetActive(false);
                }
                foreach (UIAnnex element in mail_data.annex_list)
                {
                    if (element.type == 1)
                    {
                        // Old sprites are destroyed first so that repeated Init calls do not pile
                        // up icons.
                        if (equipsSprite.Count != 0)
                        {
                            foreach (UISprite sprite in equipsSprite)
                            {
                                if (sprite != null && sprite.gameObject != null)
                                {
                                    GameObject.Destroy(sprite.gameObject);
                                }
                            }
                            equipsSprite.Clear();
                        }
                        // Without a hero card there is nothing to draw on, so the loop stops.
                        if (Herocard == null || Herocard.gameObject == null)
                        {
                            break;
                        }
                        Herocard.gameObject.SetActive(true);
                        UIHero hero = UIHero.GetHeroById(element.id);
                        SimpleHeroInfo info_ = new SimpleHeroInfo();
                        info_.HeroId = hero.Id;
                        info_.quality = hero.quality;
                        info_.HeroLv = 1;
                        info_.isShowLv = true;
                        Herocard.Init(info_);

                        // A 150 by 150 light sprite turns from 0 to 90 degrees around z in a loop;
                        // its colour is blue for quality 3, green for 2 and yellow for any other
                        // quality.
                        UISprite turnUI = NGUITools.AddSprite(Herocard.gameObject, ShengXing, "UI_light_win");
                        TweenRotation turnTween = turnUI.gameObject.AddComponent<TweenRotation>();
                        turnTween.from = new Vector3(0f, 0f, 0f);
                        turnTween.to = new Vector3(0f, 0f, 90f);
                        turnTween.style = UITweener.Style.Loop;
                        turnUI.SetDimensions(150, 150);
                        turnUI.color = ((info_.quality == 3) ? Color.blue : ((info_.quality == 2) ? Color.green : Color.yellow));
                        turnUI.depth = 6;
                        equipsSprite.Add(turnUI);
                        Herocard.transform.localScale = Vector3.one;
                        break;
                    }
                    else if (element.type == 2)
                    {
                        // element.id is used directly as the key into StaticData.EquipList.
                        UIEquipment equip_ = StaticData.EquipList[element.id];
                        if (Frame != null)
                        {
                            if (equipsSprite.Count != 0)
                            {
                                foreach (UISprite sprite in equipsSprite)
                                {
                                    if (sprite != null && sprite.gameObject != null)
                                    {
                                        GameObject.Destroy(sprite.gameObject);
                                    }
                                }
                                equipsSprite.Clear();
                            }

                            // Soul stones take their icon from the Soul atlas in the branch below;
                            // every other type takes it from EquipIconAtlas here.
                            if (equip_.type != EquipmentType.SOUL_STONE)
                            {
                                UISprite cardUI = NGUITools.AddSprite(Frame.gameObject, EquipIconAtlas, equip_.iconStr);
                                cardUI.SetDimensions(108, 108);
                                equipsSprite.Add(cardUI);
                            }
                            string bottomPic = string.Empty;
                            // For fragments and normal items the frame name ends with the quality
                            // number, e.g. quality 3 gives UI_weapon_kuang_3; soul stones use one
                            // frame for every quality.
                            if (equip_.type == EquipmentType.ROULEAU_FRAGMEN || equip_.type == EquipmentType.EQUIP_FRAGMEN)
                            {

                                bottomPic = "UI_suipian_kuang_" + (int)equip_.quality;
                            }
                            else if (equip_.type == EquipmentType.SOUL_STONE)
                            {

                                bottomPic = "UI_hunpo_kuang";
                                UISprite cardUI = NGUITools.AddSprite(Frame.gameObject, Soul, equip_.iconStr);
                                cardUI.SetDimensions(108, 108);
                                equipsSprite.Add(cardUI);
                            }
                            else
                            {
                                bottomPic = "UI_weapon_kuang_" + (int)equip_.quality;
                            }
                            // The frame is added after the icon and tracked with it.
                            UISprite cardUI1 = NGUITools.AddSprite(Frame.gameObject, EquipIconAtlas, bottomPic);
                            cardUI1.SetDimensions(108, 108);
                            equipsSprite.Add(cardUI1);
                        }
                        break;
                    }
                }
            }
            else if (mail_data.type == 1)
            {
                string[] imformation = mail_data.mail_content_param.Split(',');
                // For type 1, the hero id is the seventh comma field (index 6); for type 2,
                // further down, it is index 3.
                UIHero hero = UIHero.GetHeroById(int.Parse(imformation[6]));
                // Unlike type 0 attachments, these hero cards show the hero's own level and form
                // from UIHero.
                if (Herocard != null)
                {
                    Herocard.gameObject.SetActive(true);
                    SimpleHeroInfo info_ = new SimpleHeroInfo();
                    info_.HeroForm = hero.HeroForm;
                    info_.HeroId = hero.Id;
                    info_.quality = hero.quality;
                    info_.HeroLv = hero.lv;
                    info_.isShowLv = true;
                    Herocard.Init(info_);
                }
            }
            else if (mail_data.type == 2)
            {
                string[] imformation = mail_data.mail_content_param.Split(',');
                UIHero hero = UIHero.GetHeroById(int.Parse(imformation[3]));
                if (Herocard != null)
                {
                    Herocard.gameObject.SetActive(true);
                    SimpleHeroInfo info_ = new SimpleHeroInfo();
                    {
                        info_.HeroForm = hero.HeroForm;
                        info_.HeroId = hero.Id;
                        info_.quality = hero.quality;
                        info_.HeroLv = hero.lv;
                        info_.isShowLv = true;
                        Herocard.Init(info_);
                    }

                }
            }
        }
    }
}
