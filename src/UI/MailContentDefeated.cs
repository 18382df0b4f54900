/*
 * Shows a system mail whose content is a comma-separated list of fields, filling fixed text slots
 * from localized strings and those fields. Init finds the mail by the "id" option, splits its
 * content, and fills the sender, title, body lines and three award icons. PutHero then adds one
 * portrait for each hero id from field 6 onward. Claiming works like the general mail page: a
 * request, then local crediting and removal of the mail on success. Every close reports the mail
 * as read.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;

namespace UI
{
    public class MailContentDefeated : Page
    {

        public enum MailType
        {
            CUSTTOM,            // 自定义
            TREASURE_DEFEATED,  // 宝箱被抢
            TREASURE_SUCCESS,   // 宝箱抢到
        }

        public MailContentDefeated.MailType type = MailContentDefeated.MailType.TREASURE_DEFEATED;

        /*--宝箱被抢--*/
        public AwardIcon goldGet;
        public AwardIcon rubyGet;
        public AwardIcon silverChestGet;
        public MailText title;
        public MailText content;
        public MailText addition;
        public MailText report;
        public MailText details;
        public UILabel sender;
        public UIGrid grid;
        public PortraitIcon Portrait;
        UIMail mail;
        /// <summary>
        /// Content fields after splitting on commas: 0 is the award type, 1 is text placed in the
        /// title, 3 to 5 are award amounts, and 6 onward are hero ids.
        /// </summary>
        public string[] accessory;
        /// <summary>
        /// Field count, used by PutHero as its loop bound.
        /// </summary>
        int length;

        public MailItem mailItem;

        protected override void DoOpen()
        {
            Init();
        }

        void Init()
        {
            // The content needs at least six fields, or the reads of indexes up to 5 throw.
            mail = StaticData.mail_box[int.Parse(optString["id"])];
            accessory = ParseMailContent(mail.content);
            length = accessory.Length;

            sender.text = LanguageTools.GetText(4021);
            // Text uses NGUI color markup: [rrggbb] opens a color and [-] closes it. Field 1 sits
            // between two localized pieces in its own color.
            title.InitData("[000000]" + LanguageTools.GetText(1045) + "[-]" + "[dd9900]" + accessory[1] + "[-]" + "[000000]" + LanguageTools.GetText(1050) + "[-]");
            content.InitData("[010101]" + LanguageTools.GetText(1046) + "[-]");
            addition.InitData("[010101]" + LanguageTools.GetText(1047) + "[-]");
            report.InitData("[010101]" + LanguageTools.GetText(1048) + "[-]");
            details.InitData("[000000]" + LanguageTools.GetText(1049) + "[-]");
            Debug.Log(mail.content);
            // All three icons use the award type from field 0. The amounts are parsed as floats
            // and truncated, so "12.9" gives 12.
            goldGet.InitData((AwardIcon.AwardType)int.Parse(accessory[0]), (int)float.Parse(accessory[3]));
            rubyGet.InitData((AwardIcon.AwardType)int.Parse(accessory[0]), (int)float.Parse(accessory[4]));
            silverChestGet.InitData((AwardIcon.AwardType)int.Parse(accessory[0]), (int)float.Parse(accessory[5]));
            PutHero();
        }

        string[] ParseMailContent(string content)
        {
            return content.Split(',');
        }

        public void PutHero()
        {
            // Hero ids start at field 6, so content with exactly six fields adds no portrait.
            for (int i = 6; i < length; i++)
            {
                int id = int.Parse(accessory[i]);
                UIHero temp = UIHero.GetHeroById(id);
                PortraitIcon GridItem = Instantiate(Portrait) as PortraitIcon;
                SimpleHeroInfo heroinfo = new SimpleHeroInfo();
                heroinfo.icon = temp.Portrait_icon;
                heroinfo.key = temp.Key;
                heroinfo.name = temp.DisplayName;
                heroinfo.isNeedSetStar = true;
                GridItem.Init(heroinfo);
                grid.AddChild(GridItem.gameObject.transform);
                // Portraits are scaled to 0.55 of the prefab size.
                GridItem.gameObject.transform.localScale = Vector3.one * 0.55f;
            }
        }

        /// <summary>
        /// 发送阅读消息的状态
        /// </summary>
        public void SendOpenState()
        {
            CSMailReadState b = new CSMailReadState();
            b.PMId = mail.id;
            // Reports the mail as read with request 10072, and ReadStateCallback handles the
            // reply.
            NetManager.httpInstance.SendHttp(10072, b, ReadStateCallback, true);
        }

        public void ReadStateCallback(Packet packet, bool isSucceed)
        {
            if (isSucceed == true)
            {
                // On success, clears the red marker and refreshes mailItem for this mail.
                StaticData.mail_box[mail.id].isShowUINewRed = false;
                mailItem.Init(mail.id);
            }
        }

        public void OnClickSubmit()
        {
            Close();
        }

        public void OnGetAnnex()
        {
            GetMailAnnex();
        }

        public void GetMailAnnex()
        {
            CSGetMailAccessory c = new CSGetMailAccessory();
            c.PMId = mail.id;
            NetManager.httpInstance.SendHttp(10074, c, GetAnnexCallback, true);
        }

        public void GetAnnexCallback(Packet packet, bool isSucceed)
        {
            if (isSucceed == true)
            {
                // Only item types 1, 24, 2 and 0 are credited here. Other currency types change
                // nothing locally.
                StaticData.mail_box[mail.id].isHaveAnnex = false;
                for (int i = 0; i < mail.accessory.Count; i++)
                {
                    if (StaticData.mail_box[mail.id].accessory[i].annextype == 0)
                    {
                        switch (StaticData.mail_box[mail.id].accessory[i].itemType)
                        {
                            case 1:
                                StaticData.playerinfo.AddMoney(StaticData.mail_box[mail.id].accessory[i].num);
                                break;
                            case 24:
                                StaticData.playerinfo.AddPower(StaticData.mail_box[mail.id].accessory[i].num);
                                break;
                            case 2:
                                StaticData.playerinfo.AddRuby(StaticData.mail_box[mail.id].accessory[i].num);
                                break;
                            case 0:
                                StaticData.playerinfo.AddExp(StaticData.mail_box[mail.id].accessory[i].num);
                                break;
                        }
                    }
                }
                // Sums equipment attachments per itemCode before one AddEquipment call, so
                // duplicate codes merge.
                Dictionary<int, int> temp = new Dictionary<int, int>();
                {
                    for (int i = 0; i < mail.accessory.Count; i++)
                    {
                        UIAnnex annex = StaticData.mail_box[mail.id].accessory[i];
                        if (annex.annextype == 2)
                        {
                            if (temp.ContainsKey(annex.itemCode))
                            {
                                temp[annex.itemCode] += annex.num;
                            }
                            else
                            {
                                temp.Add(annex.itemCode, annex.num);
                            }
                        }
                    }
                    StaticData.AddEquipment(temp);
                }

                // The mail is removed from the list found by GameObject name. No hero rewards are
                // processed before closing.
                GameObject tmp = GameObject.Find("MailBox");
                tmp.GetComponent<MailBox>().DeleteMail(mail.id);
                Close();
            }
        }

        protected override void DoClose()
        {
            // Every close reports the mail as read.
            SendOpenState();
        }

        protected override void SaveOptString()
        {
            base.SaveOptString();
        }
    }
}
