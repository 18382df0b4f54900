/*
 * Shows one mail from StaticData.mail_box, picked by the "id" option, and lets the player claim
 * its attachments. Opening clears the attachment grid in a coroutine. OnFinishOpen then lays out
 * the title and body and places the attachment block below the body. InitData either lays out
 * currency rows (PutAward) and then hero and equipment icons (PutGoods), or, when the mail has no
 * attachments, hides that block and shows a plain close button. A claim sends a request; on
 * success it credits currencies and equipment to StaticData, removes the mail from the MailBox,
 * and passes hero rewards to a coroutine that opens the new-hero page. Every close reports the
 * mail as read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.DbModel;
using InstHeroSkill = Com.Cyvenex.H1.DbModel.InstHeroSkill;
using InstPlayerHero = Com.Cyvenex.H1.DbModel.InstPlayerHero;

namespace UI
{
    /// <summary>
    /// Page for a mail that can carry currency, hero and equipment attachments.
    /// </summary>
    public class MailContent : Page
    {
        public UISprite bg;
        public MailText mailContent;
        public MailAnnex annex;
        public Transform annex_container;
        public UIGrid grid;
        public PortraitIcon Portrait;
        public CopyItem scroll_item;
        public EquipIcon equip_item;
        public AwardIcon award_item;
        public MailHeroIcon mailhero;
        /// <summary>
        /// Extra downward gap added between the body text and the attachment block when Init
        /// computes annex_local.
        /// </summary>
        public int height;
        /// <summary>
        /// Vertical step of one currency row. PutAward multiplies it by the row index, and PutGoods
        /// and ResetSubmitButton reuse it as padding.
        /// </summary>
        public int gridoffset;
        /// <summary>
        /// Distance Init moves the body text down. It is added to the body's current position each
        /// time Init runs.
        /// </summary>
        public int annexHeight;
        public int awardNum;
        public UISprite back_ground;
        public GameObject top_left_container;
        public UILabel name;
        public UIMail mail;
        public GameObject send_part;
        /// <summary>
        /// Set by PutAward once it places at least one currency row. PutGoods and ResetSubmitButton
        /// read it to choose their spacing.
        /// </summary>
        public bool haveAnnex;
        /// <summary>
        /// Set by PutGoods once it adds at least one hero or equipment icon to the grid.
        /// </summary>
        public bool haveMaterial;
        public bool noAnnex;
        public bool isRead;
        public UIButton getbutton;
        public UIButton submitbutton;
        public UILabel getLabel;
        public UILabel submitLabel;
        /// <summary>
        /// Number of icon rows in the grid, starting at one. PutGoods raises it when more than four
        /// icons are added, and ResetSubmitButton multiplies it by the grid's vertical spacing.
        /// </summary>
        public int height_scroll = 1;
        /// <summary>
        /// Local position of the attachment block, computed in Init from the body's position and
        /// height.
        /// </summary>
        Vector3 annex_local;
        public MailBox mailBox;
        /// <summary>
        /// Lower bound for the button offsets computed in ResetSubmitButton.
        /// </summary>
        public int buttonHeight;
        public MailItem mailItem;
        public GameObject mail_container;
        public UIAtlas grid_atlas;

        protected override void DoOpen()
        {
            // Only clears the grid. The coroutine runs on the ResourceManager singleton's
            // MonoBehaviour, and layout happens later in OnFinishOpen.
            ResourceManager.GetInstance().StartCoroutine(_init());
        }

        public override void DoReopen()
        {
            // Clears the grid the same way as DoOpen, then also clears the new-mail red marker on
            // the mail loaded by the previous Init.
            ResourceManager.GetInstance().StartCoroutine(_init());
            mail.isShowUINewRed = false;
        }

        public void OnFinishOpen()
        {
            // Builds the whole layout, then sets the mail container to unit scale.
            Init();
            mail_container.transform.localScale = Vector3.one;
        }

        IEnumerator _init()
        {
            // Destroys every icon left in the grid from an earlier mail and asks the grid to
            // reposition. Unity's Destroy takes effect at the end of the frame, and the yield
            // waits one frame before the coroutine ends.
            List<Transform> list = grid.GetChildList();

            if (grid.GetChildList().Count != 0)
            {
                foreach (Transform t in list)
                    Destroy(t.gameObject);
            }
            grid.GetChildList().Clear();
            grid.repositionNow = true;

            yield return 1;
        }

        void Init()
        {
            // Looks up the mail by the integer in the "id" option. A missing or non-numeric id
            // throws from the option lookup, int.Parse or the mail_box index.
            mail = StaticData.mail_box[int.Parse(optString["id"])];

            // The shift is relative to the current position, so each call moves the body a further
            // annexHeight down.
            mailContent.transform.localPosition =mailContent.transform.localPosition + new Vector3(0, -annexHeight,0);

            //++ title
            name.text = mail.title;
            //-- title

            mailContent.InitData(mail.content);

            //==Reset Localpositon
            Vector3 pos = mailContent.transform.localPosition;
            // The attachment block starts below the body: the body's y minus its text height, the
            // bg sprite height and the extra gap. Example: body at y=-50, text height 200,
            // bg.height 30 and height 20 give y=-300.
            annex_local = pos + new Vector3(0, -mailContent.GetHeight(),0)+new Vector3(0,-bg.height,0)+new Vector3(0,-height,0);
            annex.transform.localPosition = annex_local;

            // InitData runs after annex is placed because PutGoods positions the grid from annex's
            // y.
            InitData();
        }

        void InitData()
        {
            // Picks the claim layout or the plain close layout from whether the mail has any
            // attachment entries.
            if (mail.accessory.Count != 0)
            {
                // PutAward returns the number of currency rows plus one, and PutGoods turns that
                // into a pixel offset for the icon grid.
                int awardoffset = PutAward();
                PutGoods(awardoffset);
                getbutton.gameObject.SetActive(true);
                submitbutton.gameObject.SetActive(false);
                getLabel.text = LanguageTools.GetText(1043);
            }
            else
            {
                submitbutton.gameObject.SetActive(true);
                getbutton.gameObject.SetActive(false);
                submitLabel.text = LanguageTools.GetText(1051);
                // With no attachments, the whole attachment block is hidden and only the close
                // button shows.
                annex.gameObject.SetActive(false);
            }
        }

        void ResetSubmitButton()
        {
            if (haveMaterial || haveAnnex)
            {
                // With attachments, the send part goes below the grid rows: rows times vertical
                // spacing, minus the grid's y. Example: 2 rows of 100 with the grid at y=-40 give
                // 240, so the part sits at y=-250 unless buttonHeight is larger.
                int height=Mathf.Max(buttonHeight, (int)(grid.verticalSpacing * height_scroll)-(int)grid.transform.localPosition.y);
                send_part.gameObject.transform.localPosition =new Vector3(0, -height-10, 0);
            }
            else
            {
                // Without attachments, the close button is placed from the body's y minus its text
                // height and gridoffset. This value is also clamped to at least buttonHeight and
                // moved 10 lower.
                int height=Mathf.Max(buttonHeight, (int)(mailContent.gameObject.transform.localPosition.y-mailContent.GetHeight()-gridoffset));
                submitbutton.gameObject.transform.localPosition = new Vector3(0, -height-10, 0);
            }
        }

        int PutAward()
        {
            // Places one AwardIcon row for each returned currency attachment (annextype 0) and
            // resizes back_ground to cover the rows. Rows are counted from 1, so the return value
            // is one more than the number placed. Item types 1, 2, 27, 24, 0 and 103 map to
            // GAME_MONEY, RMB_MONEY, PVP_MONEY, POWER, EXP and BOSS_MONEY. Any other item type
            // gets no row.
            int numIndex=1;
            for (int i = 0; i < mail.accessory.Count; i++)
            {
                UIAnnex annex = mail.accessory[i];
                // Only entries whose haveReturned flag is true are shown.
                if ((bool)annex.haveReturned && annex.annextype == 0)
                {
                    switch (annex.itemType)
                    {
                        case 1:
                            AwardIcon mygold = Instantiate(award_item) as AwardIcon;
                            mygold.transform.parent = annex_container;
                            mygold.transform.localScale = Vector3.one;
                            // x is fixed at -150 and y steps down one gridoffset per row. Example:
                            // top at 0 and gridoffset 40 put the rows at -40, -80 and so on.
                            mygold.transform.localPosition = Vector3.zero + new Vector3(-150, top_left_container.transform.localPosition.y - ( numIndex * gridoffset), 0);
                            mygold.InitData(AwardIcon.AwardType.GAME_MONEY, (int)annex.num);
                            mygold.gameObject.SetActive(true);
                            haveAnnex = true;
                            numIndex += 1;
                            break;
                        case 2:
                            AwardIcon myruby = Instantiate(award_item) as AwardIcon;
                            myruby.transform.parent = annex_container;
                            myruby.transform.localScale = Vector3.one;
                            myruby.transform.localPosition = Vector3.zero + new Vector3(-150, top_left_container.transform.localPosition.y - (numIndex * gridoffset), 0);
                            myruby.InitData(AwardIcon.AwardType.RMB_MONEY, (int)annex.num);
                            myruby.gameObject.SetActive(true);
                            numIndex += 1;
                            haveAnnex = true;
                            break;
                        case 27:
                            AwardIcon mypvpruby = Instantiate(award_item) as AwardIcon;
                            mypvpruby.transform.parent = annex_container;
                            mypvpruby.transform.localScale = Vector3.one;
                            mypvpruby.transform.localPosition = Vector3.zero + new Vector3(-150, top_left_container.transform.localPosition.y - (numIndex * gridoffset), 0);
                            mypvpruby.InitData(AwardIcon.AwardType.PVP_MONEY, (int)annex.num);
                            mypvpruby.gameObject.SetActive(true);
                            numIndex += 1;
                            haveAnnex = true;
                            break;
                        case 24:
                            AwardIcon mypower = Instantiate(award_item) as AwardIcon;
                            mypower.transform.parent = annex_container;
                            mypower.transform.localScale = Vector3.one;
                            mypower.transform.localPosition = Vector3.zero + new Vector3(-150, top_left_container.transform.localPosition.y - (numIndex * gridoffset), 0);
                            mypower.InitData(AwardIcon.AwardType.POWER, (int)annex.num);
                            mypower.gameObject.SetActive(true);
                            numIndex += 1;
                            haveAnnex = true;
                            break;
                        case 0:
                            AwardIcon myexp = Instantiate(award_item) as AwardIcon;
                            myexp.transform.parent = annex_container;
                            myexp.transform.localScale = Vector3.one;
                            myexp.transform.localPosition = Vector3.zero + new Vector3(-150, top_left_container.transform.localPosition.y - (numIndex * gridoffset), 0);
                            myexp.InitData(AwardIcon.AwardType.EXP, (int)annex.num);
                            myexp.gameObject.SetActive(true);
                            haveAnnex = true;
                            numIndex += 1;
                            break;
                        case 103:
                            AwardIcon bossmonet = Instantiate(award_item) as AwardIcon;
                            bossmonet.transform.parent = annex_container;
                            bossmonet.transform.localScale = Vector3.one;
                            bossmonet.transform.localPosition = Vector3.zero + new Vector3(-150, top_left_container.transform.localPosition.y - (numIndex * gridoffset), 0);
                            bossmonet.InitData(AwardIcon.AwardType.BOSS_MONEY, (int)annex.num);
                            bossmonet.gameObject.SetActive(true);
                            haveAnnex = true;
                            numIndex += 1;
                            break;
                    }
                }
            }
            // back_ground is rebuilt from zero: its height becomes numIndex times gridoffset, and
            // it is moved down by half that height from the top container. Example: two rows
            // (numIndex 3) with gridoffset 40 give a height of 120, moved 60 down.
            back_ground.height = 0;
            back_ground.transform.localPosition = new Vector3(0, top_left_container.transform.localPosition.y, 0);
            back_ground.height+=numIndex * gridoffset;
            back_ground.transform.localPosition += new Vector3(0, -numIndex * gridoffset *0.5f, 0);
            return numIndex;
        }
        void PutGoods(int height)
        {
            // Converts the row count into pixels. Example: numIndex 3 with gridoffset 40 gives
            // 120.
            height *= gridoffset;
            Vector3 tempPos = grid.gameObject.transform.localPosition;
            if (haveAnnex)
            {
                // After currency rows the grid starts one extra gridoffset lower. Example: annex y
                // -300, height 120 and gridoffset 40 give y -460.
                grid.gameObject.transform.localPosition = new Vector3(-127, annex.transform.localPosition.y - (height+gridoffset), 0);
            }
            else
            {
                grid.gameObject.transform.localPosition = new Vector3(-127, annex.transform.localPosition.y - height, 0);
            }
            int num=0;
            // Fills the grid with hero portraits (annextype 1) and equipment icons (annextype 2),
            // counting them in num. Only entries with haveReturned set are used.
            for (int i = 0; i < mail.accessory.Count; i++)
            {
                UIAnnex annex = mail.accessory[i];
                if ((bool)annex.haveReturned && annex.annextype == 1)
                {
                    PortraitIcon GridItem = Instantiate(Portrait) as PortraitIcon;
                    UIHero temp = UIHero.GetHeroById(annex.itemCode);

                    // An itemCode with no matching hero skips the entry, and nothing is added to
                    // the grid for it.
                    if (temp == null)
                    {
                        continue;
                    }
                    SimpleHeroInfo heroinfo = new SimpleHeroInfo();
                    heroinfo.icon = temp.Portrait_icon;
                    heroinfo.key = 1;
                    heroinfo.name = temp.Name;
                    heroinfo.isNeedSetStar = true;
                    GridItem.Init(heroinfo);

                    // Each portrait gets a 180x180 light sprite at depth 6, with a looping tween
                    // from 0 to 90 degrees about z.
                    UISprite light = NGUITools.AddSprite(GridItem.gameObject, grid_atlas, "UI_light_win");
                    TweenRotation tween = light.gameObject.AddComponent<TweenRotation>();

                    tween.from = new Vector3(0, 0, 0);
                    tween.to = new Vector3(0, 0, 90);
                    tween.style = UITweener.Style.Loop;
                    light.SetDimensions(180, 180);

                    // Random.Range with int bounds excludes the upper bound, so rand is 0, 1 or 2,
                    // giving red, blue or green.
                    int rand = Random.Range(0, 3);

                    light.color = rand == 0 ? Color.red : (rand == 1 ? Color.blue : Color.green);
                    light.depth = 6;
                    grid.AddChild(GridItem.transform);
                    // Portraits are scaled to 0.72; equipment icons stay at unit scale.
                    GridItem.transform.localScale = Vector3.one * 0.72f;
                    num++;
                    haveMaterial = true;
                }
                if ((bool)annex.haveReturned && annex.annextype == 2)
                {
                    // Equipment data is indexed by itemCode. Fragments and other equipment use
                    // EquipIcon with a frame sprite name plus the color level. Soul stones use
                    // MailHeroIcon instead.
                    UIEquipment equipment = StaticData.equipment_s[annex.itemCode];
                    string name = "";
                    if (equipment.Type == EquipmentType.EQUIP_FRAGMEN || equipment.Type == EquipmentType.ROULEAU_FRAGMEN)
                    {
                        name = "UI_suipian_kuang_";
                        EquipIcon init_equip = Instantiate(equip_item) as EquipIcon;
                        init_equip.Init(equipment.Icon, name + (int)equipment.iColorLv, annex.num);
                        init_equip.showNumFlag = equipment.Wake_up_type;
                        grid.AddChild(init_equip.transform);
                        init_equip.gameObject.transform.localScale = Vector3.one;
                        haveMaterial = true;
                        num++;
                    }
                    else if (equipment.Type == EquipmentType.SOUL_STONE)
                    {
                        name = "UI_hunpo_kuang";
                        MailHeroIcon myhero = Instantiate(mailhero) as MailHeroIcon;
                        myhero.Init(equipment.Wake_up_type, equipment.Icon, annex.num);
                        grid.AddChild(myhero.transform);
                        myhero.gameObject.transform.localScale = Vector3.one;
                        haveMaterial = true;
                        num++;
                    }
                    else
                    {
                        name = "UI_weapon_kuang_";
                        EquipIcon init_equip = Instantiate(equip_item) as EquipIcon;
                        init_equip.Init(equipment.Icon, name + (int)equipment.iColorLv, annex.num);
                        init_equip.showNumFlag = equipment.Wake_up_type;
                        grid.AddChild(init_equip.transform);
                        init_equip.gameObject.transform.localScale = Vector3.one;
                        haveMaterial = true;
                        num++;
                    }
                }
            }
            // If no icon was added, the grid goes back to where it was, and back_ground keeps the
            // size PutAward gave it.
            if (!haveMaterial)
            {
                grid.gameObject.transform.localPosition = tempPos;
                return;
            }
            // With no currency rows, the background sizing restarts at the top container instead
            // of growing PutAward's.
            if (!haveAnnex)
            {
                back_ground.height = 0;
                back_ground.transform.localPosition = new Vector3(0, top_left_container.transform.localPosition.y, 0);
            }
            // Adds one grid row plus one gridoffset of padding and moves the background down by
            // half a row.
            back_ground.height += (int)grid.verticalSpacing;
            back_ground.height += gridoffset;
            back_ground.transform.localPosition += new Vector3(0, -grid.verticalSpacing * 0.5f, 0);
            if (num > 4) //显示两行时
            {
                // Second row: the background grows by another row, and height_scroll becomes 2 for
                // ResetSubmitButton.
                back_ground.height += (int)grid.verticalSpacing;
                back_ground.transform.localPosition += new Vector3(0, -grid.verticalSpacing * 0.5f, 0);
                height_scroll += 1;
            }

            if (haveAnnex)
            {
                // With currency rows, the padding added above is removed and the background moves
                // back up by half of it. Without them, the padding stays, and both the background
                // and the grid move further down.
                back_ground.height -= gridoffset;
                back_ground.transform.localPosition -= new Vector3(0, -gridoffset * 0.5f, 0);
            }
            else if (haveMaterial)
            {
                back_ground.transform.localPosition += new Vector3(0, -gridoffset * 0.5f, 0);
                grid.transform.localPosition += new Vector3(0, -gridoffset, 0);
            }
        }

        /// <summary>
        /// 发送阅读消息的状态
        /// </summary>
        public void SendOpenState()
        {
            // Reports this mail as read with request 10072, and ReadStateCallback handles the
            // reply. Any exception while building or sending is caught and dropped.
            try
            {
                CSMailReadState b = new CSMailReadState();
                b.PMId = mail.id;
                NetManager.httpInstance.SendHttp(10072, b, ReadStateCallback, true);
            }
            catch (System.Exception exp)
            {

            }
        }

        public void ReadStateCallback(Packet packet, bool isSucceed)
        {
            // On success, clears the mail's red marker in StaticData and refreshes mailItem for
            // this mail id. On failure, nothing changes.
            if (isSucceed == true)
            {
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
            try
            {
                // Asks the server to release the attachments with request 10074. Local rewards are
                // applied only in GetAnnexCallback, after success.
                CSGetMailAccessory c = new CSGetMailAccessory();
                c.PMId = mail.id;
                NetManager.httpInstance.SendHttp(10074, c, GetAnnexCallback, true);
            }
            catch (System.Exception exp)
            {
            }
        }

        public void GetAnnexCallback(Packet packet, bool isSucceed)
        {
            if (isSucceed == true)
            {
                // The response is kept for its hero and skill lists, which _GetHeroAnnex reads.
                SCGetMailAccessory rsp = (SCGetMailAccessory)packet.csb;
                StaticData.mail_box[mail.id].isHaveAnnex = false;
                // Credits currency attachments by item type from the entry in StaticData.mail_box.
                // Power is added straight to the field, while the other types go through the
                // player's Add methods.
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
                                StaticData.playerinfo.power += StaticData.mail_box[mail.id].accessory[i].num;
                                break;
                            case 2:
                                StaticData.playerinfo.AddRuby(StaticData.mail_box[mail.id].accessory[i].num);
                                break;
                            case 0:
                                StaticData.playerinfo.AddExp(StaticData.mail_box[mail.id].accessory[i].num);
                                break;
                            case 27:
                                StaticData.playerinfo.AddPvpMoney(StaticData.mail_box[mail.id].accessory[i].num);
                                break;
                            case 103:
                                StaticData.playerinfo.AddWorldBossMoney(StaticData.mail_box[mail.id].accessory[i].num);
                                break;
                        }
                    }
                }
                // Equipment attachments are summed per itemCode, so duplicates merge before the
                // single AddEquipment call. Example: two entries for code 7 with 3 and 4 become
                // {7: 7}.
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

                // Finds the mail list by GameObject name and removes this mail from it.
                GameObject tmp = GameObject.Find("MailBox");
                tmp.GetComponent<MailBox>().DeleteMail(mail.id);
                // Hero rewards are handled in a coroutine started on PageManager, so it is not
                // tied to this page's GameObject, which closes on the next line.
                PageManager.GetInstance().StartCoroutine(_GetHeroAnnex(rsp));
                Close();
            }
        }

        IEnumerator _GetHeroAnnex(SCGetMailAccessory rsp)
        {
            // Waits one frame and converts the response's heroes and skills to model objects.
            // Then, for each hero attachment (annextype 1), it passes UIHero.TotalGetHero the
            // first hero record whose hid matches (or null if none does) and every skill with that
            // hid.
            yield return 1;
            List<InstPlayerHero> heros = ProtoToModel.toInstPlayerHeros(rsp.hero);
            List<InstHeroSkill> skills = ProtoToModel.toInstHeroSkills(rsp.heroSkills);
            int heroid = -1;
            int type = 0;
            bool flag = false;
            for (int i = 0; i < mail.accessory.Count; i++)
            {
                if (StaticData.mail_box[mail.id].accessory[i].annextype == 1)
                {
                    flag = true;
                    int id = StaticData.mail_box[mail.id].accessory[i].itemCode;
                    heroid = id;
                    // type is read before TotalGetHero is called, so it reflects IsFirstGet before
                    // this grant.
                    type = UIHero.GetHeroById(id).IsFirstGet ? 1 : 0;
                    InstPlayerHero myhero = null;
                    foreach (InstPlayerHero hero in heros)
                    {
                        if (id == hero.hid)
                        {
                            myhero = hero;
                            break;
                        }
                    }
                    List<InstHeroSkill> specificHeroSkills = new List<InstHeroSkill>();
                    foreach (var hero in skills)
                    {
                        if (id == hero.hid)
                        {
                            specificHeroSkills.Add(hero);
                        }
                    }

                    UIHero.TotalGetHero(id, myhero, specificHeroSkills);
                }
            }
            // With several hero attachments, heroid and type come from the last one, and the page
            // opens once with an option string such as heroid=12&type=1.
            if (flag)
            {
                PageManager.GetInstance().OpenPage("GetNewHeroPage", "heroid=" + heroid + "&type=" + type);
            }
            yield break;
        }
        protected override void DoClose()
        {
            // Every close reports the mail as read, whether or not attachments were claimed.
            SendOpenState();
        }

        protected override void SaveOptString()
        {
            base.SaveOptString();
        }
    }
}
