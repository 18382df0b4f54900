/*
 * Shows a reward mail's detail page. It takes the mail from StaticData.mail_back_List by the id
 * option and fills the award icon, the text and the hero portraits from the comma-separated
 * content parameters. Claiming the attachments sends a request; on success the reply credits
 * currencies and equipment, deletes the mail through the MailBox object and closes the page.
 * Closing sends the read-state request, and its reply marks the mail read and refreshes the linked
 * MailItem row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using Com.Cyvenex.H1.Blo;
namespace UI
{
    public class MailContentSuccess : Page
    {
        public enum MailType : int
        {
            CUSTTOM = 0,                                  //文本邮件
            TREASURE_DEFEATED = 1,                        //宝箱邮件怪物
            TREASURE_SUCCESS = 2,                         //宝箱邮件胜利
        }

        public UISprite icon;                               //icon
        public MailText mail_text;                          //邮件内容
        public UIGrid heroGrid;                             //grid  
        public PortraitIcon hero_prefab;                    //PREFETAB
        public CopyItem copyItem;                           //copyItem
        public EquipIcon equip_prefab;                      //equip
        public AwardIcon award_prefab;                      //奖励
        public UIMail mail_data;                            //当前邮件对象
        public UIButton buttok;                             //提交按钮
        public UILabel Annex;                               //奖励标题
        private UnityEngine.Vector3 topPos;
        public int listnum;                                 //奖励数目
        private String[] mailParam;                         //邮件参数
        public UILabel OkLabel;                             //提交按钮
        public int offset_y = 30;
        public MailItem mailItem;                           //邮件内容
        public MailContentSuccess.MailType e_type = MailContentSuccess.MailType.TREASURE_SUCCESS;
        protected override void DoOpen()
        {
            Init();
        }
        private void Init()
        {
            // The id option must parse as an int and exist in mail_back_List. Each call moves
            // mail_text down by offset_y from its current position.
            mail_data = StaticData.mail_back_List[int.Parse(mOptions["id"])];
            mail_text.gameObject.transform.localPosition += new UnityEngine.Vector3(0, -offset_y, 0);
            {
                // Field 0 is the award type, field 1 is the name shown in colour, and fields from
                // index 3 on are hero ids; the award amount comes from the first attachment.
                // Example: 2,Name,x,101,102 gives award type 2 and portraits for heroes 101 and
                // 102.
                mailParam = ParseMailContent(mail_data.mail_content_param);
                listnum = mailParam.Length;
                award_prefab.InitData((AwardIcon.AwardType)(int.Parse(mailParam[0])), mail_data.annex_list[0].num);
                mail_text.InitData("[994400]" + mailParam[1] + "[-][010101]" + LanguageTools.GetText(1044) + "[-]");
                 Annex.text = LanguageTools.GetText(4021);
                OkLabel.text = "[000000]" + LanguageTools.GetText(1049) + "[-]";
                PutHero();
            }


        }
        private string[] ParseMailContent(string mailcontent)
        {
            // Splits on commas with no trimming, so empty fields stay in the array as empty
            // strings.
            return mailcontent.Split(',');
        }
        public void PutHero()
        {
            // Starts at index 3; each hero id must parse and resolve through UIHero, and its
            // portrait shows the hero's level at a scale of 0.55 inside heroGrid.
            for (var i = 3; i < listnum; i++)
            {
                int def_id = int.Parse(mailParam[i]);

                var hero_data = UIHero.GetHeroById(def_id);


                PortraitIcon newCard = (PortraitIcon)GameObject.Instantiate(hero_prefab) as PortraitIcon;
                SimpleHeroInfo info = new SimpleHeroInfo();
                info.HeroId = hero_data.Id;
                info.HeroLv = hero_data.lv;
                info.quality = hero_data.quality;
                info.isShowLv = true;
                newCard.Init(info);
                heroGrid.AddChild(newCard.gameObject.transform);
                newCard.gameObject.transform.localScale = Vector3.one * 0.55f;
            }
        }
        public void SendOpenState()
        {
            CSMailReadState stRequest = new CSMailReadState();
            stRequest.PMId = mail_data.mail_id;
            NetManager.instance.SendHttp(10072, stRequest, new HttpHandler(ReadStateCallback), true);
        }
        public void ReadStateCallback(Packet _packet, bool Success)
        {
            if (Success)
            {
                // Clearing isOpenFalg marks the mail as read, and the row is redrawn to show it.
                StaticData.mail_back_List[mail_data.mail_id].isOpenFalg = false;
                mailItem.Init(mail_data.mail_id);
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
            CSGetMailAccessory stRequest = new CSGetMailAccessory();
            stRequest.PMId = mail_data.mail_id;
            NetManager.instance.SendHttp(10074, stRequest, new HttpHandler(GetAnnexCallback), true);
        }
        public void GetAnnexCallback(Packet _packet, bool Success)
        {
            if (Success)
            {
                // Attachments of type 0 are currencies chosen by id: 1 is money, 24 is power, 2 is
                // ruby and 0 is experience; other ids are ignored.
                StaticData.mail_back_List[mail_data.mail_id].isGetAnnex = false;
                //get annex
                for (int i = 0; i < mail_data.annex_list.Count; i++)
                {
                    if (StaticData.mail_back_List[mail_data.mail_id].annex_list[i].type == 0)
                    {
                        switch (StaticData.mail_back_List[mail_data.mail_id].annex_list[i].id)
                        {
                            case 1:
                                StaticData.player.AddMoney(StaticData.mail_back_List[mail_data.mail_id].annex_list[i].num);
                                break;
                            case 24:
                                StaticData.player.AddPower(StaticData.mail_back_List[mail_data.mail_id].annex_list[i].num);
                                break;
                            case 2:
                                StaticData.player.AddRuby(StaticData.mail_back_List[mail_data.mail_id].annex_list[i].num);
                                break;
                            case 0:
                                StaticData.player.AddExp(StaticData.mail_back_List[mail_data.mail_id].annex_list[i].num);
                                break;
                        }
                    }
                }
                // Type 2 attachments are summed by id before a single AddEquipment call, e.g. id 5
                // with 3 and id 5 with 2 give {5: 5}.
                Dictionary<int, int> can_add = new Dictionary<int, int>();
                for (int i = 0; i < mail_data.annex_list.Count; i++)
                {
                    UIAnnex annex = StaticData.mail_back_List[mail_data.mail_id].annex_list[i];
                    if (annex.type == 2)
                    {
                        if (can_add.ContainsKey(annex.id))
                        {
                            can_add[annex.id] += annex.num;
                        }
                        else
                        {
                            can_add.Add(annex.id, annex.num);
                        }

                    }
                }
                StaticData.AddEquipment(can_add);
                // The list is found by the object name MailBox, so that object must exist in the
                // scene when the reply arrives.
                GameObject.Find("MailBox").GetComponent<MailBox>().DeleteMail(mail_data.mail_id);
                Close();
            }


        }
        protected override void DoClose()
        {
            // The read state is sent every time this page closes.
            SendOpenState();
        }
        protected override void SaveOptString()
        {

            base.SaveOptString();
        }
    
    }
}
