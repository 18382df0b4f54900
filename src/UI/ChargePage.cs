/*
 * Recharge page with two views chosen by subMenu: 0 shows the purchasable charge items and 1 shows
 * VIP privileges level by level, both under a top area with the VIP level and progress bar. On
 * open, the page reads its settings from TableData and, on most platforms, asks the server for the
 * charge list. The static reply handler stores that list in StaticData and calls Init on the page
 * found on the page root. Clicking an item sends a recharge request (a test one when
 * SDKTools.isTest is set) and keeps the item id in index so the reply can update that item.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Hashtable = System.Collections.Hashtable;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Blo;
using InstPlayer = Com.Cyvenex.H1.DbModel.InstPlayer;
using InstPlayerEconomy = Com.Cyvenex.H1.DbModel.InstPlayerEconomy;
using InstPlayerExtendsProp = Com.Cyvenex.H1.DbModel.InstPlayerExtendsProp;

namespace UI
{
	public class ChargePage : Page 
	{

		public GameObject topRecharge;			// 充值百宝秘笈
		public UILabel type_Text;				// 充值类型
		public UILabel totalPriceText;			// 总金额

		public GameObject levelUpEffect;		// 等级提升效果
		public UILabel vip_0;					// VIP 等级
		public UILabel needPrice;				// 升级需要

		public GameObject topVIPTable;			// VIPTABLE页面
		public GameObject vipNextLevel;			// 满级文本提示
		public GameObject partSwitchBtn;		// 秘笈尊享切换按钮
		public ProgressBarWithLabel levelExpBar;// 升级条
        public GameObject LblTips;              //看到底了提示
        public GameObject preViewTips;          // 预览提示
        public GameObject header;               // 页面事件拦截
		public UnityEngine.GameObject SelectBackGround;// 选中背景

		public GameObject rechargeItemsGrid;
		public GameObject itemsLabel;
		public GameObject topVIPLevelLabel;
		public GameObject topVIPDesLabel;
		public GameObject PreVIPLevelLabel;
		public GameObject NextVIPLevelLabel;
		public GameObject preVIPBtn;
		public GameObject nextVIPBtn;
		public SimpleGrid simpleGrid;
		public TweenAlpha tipsAlpha;
		public TweenScale tipsScale;

		/// <summary>
		/// 0 selects the charge list and 1 the VIP privilege view; InitTop sets its labels only for
		/// these two values.
		/// </summary>
		private int subMenu;					// 子菜单

        /// <summary>
        /// Clones of frame-2 items, rebuilt by each InitChargeList and re-initialized when a test
        /// recharge changes MaxVip.
        /// </summary>
        private List<GameObject> time3Objs;
        /// <summary>
        /// Working list that InitChargeList fills in ChargeId order and then stores back into
        /// StaticData.rechargeItemsInfo.
        /// </summary>
        private List<RechargeItem> tempTime3ObjList;
        /// <summary>
        /// Every clone made for the current list, kept so the next rebuild can destroy them.
        /// </summary>
        private List<GameObject> items = new List<GameObject>();
		/// <summary>
		/// Start this instance.
		/// </summary>
		void Start () 
		{

		}
		
		/// <summary>
		/// Update this instance.
		/// </summary>
		void Update () 
		{

		}

		/// <summary>
		/// VIP level shown in the privilege view. RefreshVIPPart keeps it between 1 and MaxVipLevel
		/// by hiding the previous and next buttons at the ends.
		/// </summary>
		int _viewVIPLevel = 0;

        /// <summary>
        /// Id of the item whose recharge request is pending, or -1 when none is pending.
        /// </summary>
        int index = -1;
		protected override void DoOpen()
		{
			// TableData must hold a "type" entry that converts to an integer.
			subMenu = Convert.ToInt32( TableData["type"] );


			// Without the istopbarshow key the top bar is hidden. When the key is present, only
			// the value "0" hides the bar.
			if( TableData.ContainsKey("istopbarshow") )
			{
			    if ( TableData["istopbarshow"] == "0" )
			    	PageManager.GetInstance().TopBar.Hide();
			    else
			    	PageManager.GetInstance().TopBar.Show();
			}
			else
			{
			    PageManager.GetInstance().TopBar.Hide();
			}

			// The slider is left unchanged unless issildershow is given.
			if( TableData.ContainsKey("issildershow") )
			{
				if ( TableData["issildershow"] == "0" )
				   PageManager.GetInstance().Siler.Hide();
				else
				    PageManager.GetInstance().Siler.Show();
			}


			// On platforms 58 and 56, the charge list view closes at once and only the VIP view
			// opens; 57 and 55 also call the SDK's generateOrder before closing. Other platforms
			// wait for the server charge list, whose reply handler calls Init.
			if( SDKTools.PlatformID == 58 || SDKTools.PlatformID == 56)
			{
				if( subMenu == 0 )
				{
					Close();
				}
				else
				{
					Init();
				}
			}
			else if( SDKTools.PlatformID == 57 || SDKTools.PlatformID == 55 )
			{
				if( subMenu == 0 )
				{
					SDKTools.Call("generateOrder");
					Close();
				}
				else
				{
					Init();
				}
			}
			else
			{
	            AskChargeList();
			}

            
            // Preview tips show on platforms 61 and 62, but header is active only on 62.
            if (SDKTools.PlatformID == 61)
            {
                preViewTips.SetActive(true);
                header.SetActive(false);
            }
			else if (SDKTools.PlatformID == 62)
			{
				preViewTips.SetActive(true);
				header.SetActive(true);
			}
            else
            {
                preViewTips.SetActive(false);
                header.SetActive(false);
            }
		}


		protected override void DoClose()
        {
            // Runs the red point check every time the page closes.
            RedPointDisplay.InquiryDisplayRedPoint();
		}
		/// <summary>
		/// 初始化
		/// </summary>
		// -------------------------------------------------------------------------------------------
		public void Init()
		{
			// Any non-zero subMenu takes the VIP branch.
			if ( subMenu == 0)
			{

				InitTop();
				InitChargeList();

			}
			else
			{
				InitTop();
				InitVIPPart();
			}

            #region 苹果商城

            // With App Store charging on, the charge list is built regardless of subMenu. Because
            // InitChargeList hides topVIPTable, it replaces the VIP view.
            if (AppStoreCtrl.isAppStoreCharging)
            {
                topRecharge.SetActive(false);
                InitChargeList();
            }

            #endregion
		}

		/// <summary>
		/// 关闭按钮
		/// </summary>
		// -------------------------------------------------------------------------------------------
		public void OnCloseBtnClick() 
		{
			Close();
		}

		/// <summary>
		/// 网页充值
		/// </summary>
		// -------------------------------------------------------------------------------------------
		public void OnWebChargeBtnClick()
		{

            // Passes the server id, account id, an empty string, nickname and level to the web
            // charge call.
            SDKTools.webCharge( StaticData.m_curRole.ServerID.ToString(),Com.Cyvenex.H1.Login.LoginManager.instance.accountInfo.ID.ToString(),string.Empty,StaticData.m_curRole.NickName, StaticData.m_curRole.Level.ToString());

		}
		/// <summary>
		/// 秘笈尊享切换按钮
		/// </summary>
		// -------------------------------------------------------------------------------------------
		public void OnPartButtonClick()
		{
            // Flips between the two views, and any value other than 0 switches to 0. InitTop runs
            // again after the flip so the labels match the new view.
            InitTop();
		    if ( subMenu == 0)
			{
				subMenu = 1;

				InitTop();
				
				
				InitVIPPart();
			}
			else
			{
				subMenu = 0;

				InitTop();


				InitChargeList();

			}
		}

		public void OnPreVIPBtnClick()
		{
			// No bounds check here; RefreshVIPPart hides the buttons that call these at the ends
			// of the range.
			_viewVIPLevel--;
			RefreshVIPPart();
		}

		public void OnNextVIPBtnClick()
		{
			_viewVIPLevel++;
			RefreshVIPPart();
		}

        public void OnRefreshButtonClick()
        {
            UnityEngine.Debug.Log("OnRefreshButtonClick");
            CSRefreshData sendPro = new CSRefreshData();
            // The return value is not used; RefreshEcnomyDone does the work when the reply
            // arrives.
            bool ret = NetManager.instance.SendHttp(10196, sendPro, RefreshEcnomyDone, true);
        }
        void RefreshEcnomyDone(NetWork.Layer.Packet packe, bool ret)
        {
            UnityEngine.Debug.Log("RefreshEcnomyDone: " + ret);
            if (ret)
            {
                // Applies the player and economy data and corrects the local clock from server
                // time. It then asks for the charge list again, so the page is rebuilt through
                // OnAskChargeListDone, and posts a VIP level change message.
                SCRefreshData msg = (SCRefreshData)packe.csb;

                //更新Player
                InstPlayer player = ProtoToModel.toInstPlayer(msg.playerBaseInfo);
                StaticData.m_curRole.SetData(player);

                //更新Economy
                InstPlayerEconomy economy = ProtoToModel.toInstPlayerEconomy(msg.playerEconomy);
                StaticData.m_curRole.SetData(economy);

                ServerTimerTool.CorrectTime(msg.serverTime);

                AskChargeList();
                DataMessageTool.AddMessage(DataMessage.VIP_LEVLE_CHANGE, null);
            }
        }
		// -------------------------------------------------------------------------------------------
		public void InitTop()
		{
			// Labels are set only for subMenu 0 and 1; other values keep the previous text.
			if ( subMenu == 0)
			{
                type_Text.text = LanguageTools.GetText(4115);
                partSwitchBtn.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = LanguageTools.GetText(4117);
			}
			else if ( subMenu == 1)
			{
                type_Text.text = LanguageTools.GetText(4116);
                partSwitchBtn.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = LanguageTools.GetText(4115);
			}

            // Shows the current VIP level in totalPriceText.
            totalPriceText.text = StaticData.m_curRole.Vip.ToString();


            // At max VIP, the bar shows only a text and the next-level hint replaces the level-up
            // effect.
            if ( StaticData.m_curRole.IsMaxVip)
           {
                levelExpBar.Init(LanguageTools.GetText(4114));

               levelUpEffect.SetActive(false);
               vipNextLevel.SetActive(true);
                vipNextLevel.GetComponent<UILabel>().text = LanguageTools.GetText(4114);
           }
           else
           {
               // 创建经验列表
               List<float> expList = new List<float>();
               expList.Add((float)StaticData.m_curRole.OptionExp);

                // Bar fill is ExpVal / OptionExp. For example, 300 of 500 fills 0.6, vip_0 shows
                // Vip + 1 and needPrice shows 200.
                levelExpBar.Init(1, expList, (float)StaticData.m_curRole.ExpVal / (float)StaticData.m_curRole.OptionExp);
               levelUpEffect.SetActive(true);
               vipNextLevel.SetActive(false);

                vip_0.text = ( StaticData.m_curRole.Vip + 1).ToString();
                needPrice.text = (StaticData.m_curRole.OptionExp - StaticData.m_curRole.ExpVal).ToString();
           }

        }

		/// <summary>
		/// VIP特权
		/// </summary>
		// -------------------------------------------------------------------------------------------
		public void InitVIPPart()
		{
			SelectBackGround.SetActive(false);
			topVIPTable.SetActive(true);

            // A VIP 0 player starts the view at level 1.
            _viewVIPLevel = StaticData.m_curRole.Vip;
			if( _viewVIPLevel <= 0)
			{
				_viewVIPLevel = 1;
			}

			RefreshVIPPart();
		}

        private void RefreshVIPPart()
        {
            //VIP等级
            topVIPLevelLabel.GetComponent<UILabel>().text = _viewVIPLevel.ToString();

            // The descriptions for the viewed level are joined, one per line.
            List<DictVIPFuncDesc> funcDesc = DictVIPDataBlo.GetVIPDescById(_viewVIPLevel);
            StringBuilder innnerStr = new StringBuilder();
            foreach (DictVIPFuncDesc des in funcDesc)
            {
                innnerStr.AppendLine(des.FuncDesc);
            }
            topVIPDesLabel.GetComponent<UILabel>().text = innnerStr.ToString();

            // The previous button shows only above level 1 and the next button only below
            // MaxVipLevel, so stepping cannot leave that range.
            if (_viewVIPLevel > 1)
            {
                preVIPBtn.SetActive(true);
                PreVIPLevelLabel.GetComponent<UILabel>().text = (_viewVIPLevel - 1).ToString();
            }
            else
            {
                preVIPBtn.SetActive(false);
            }

            if (_viewVIPLevel < StaticData.m_curRole.MaxVipLevel)
            {
                nextVIPBtn.SetActive(true);
                NextVIPLevelLabel.GetComponent<UILabel>().text = (_viewVIPLevel + 1).ToString();
            }
            else
            {
                nextVIPBtn.SetActive(false);
            }
        }

        /// <summary>
        /// Static, with a static callback, so it needs no page instance. It sends the platform and
        /// channel ids, and the reply goes to OnAskChargeListDone.
        /// </summary>
        public static void AskChargeList()
        {
            CSAskReChargeList chargeList = new CSAskReChargeList();
            chargeList.platformId = SDKTools.PlatformID;
            chargeList.channelId = SDKTools.GetChanelID(false);
            NetManager.instance.SendHttp(10154, chargeList, OnAskChargeListDone , true);

            UnityEngine.Debug.Log("Ask Charge List Data");
        }

        public static void OnAskChargeListDone(NetWork.Layer.Packet packet , bool ret)
        {
            if (ret)
            {
                // The list is stored even when no ChargePage is on the page root; Init runs only
                // on a page found there.
                SCAskReChargeList chargeListPak = (SCAskReChargeList)packet.csb;
                StaticData.InitRechargeData(chargeListPak.chargeList);

                if (PageManager.GetInstance().pageRoot.GetComponent<ChargePage>() != null)
                    (PageManager.GetInstance().pageRoot.GetComponent<ChargePage>()).Init();
                UnityEngine.Debug.Log("Ask Charge List Data Success");
            }
        }

		/// <summary>
		/// 充值项目
		/// </summary>
		// -------------------------------------------------------------------------------------------
		public void InitChargeList()
		{
            

            SelectBackGround.SetActive(true);
			topVIPTable.SetActive(false);

            // Destroys the clones from the previous build and clears the grid's pending positions
            // before new clones are made.
            foreach (GameObject go in items)
            {
                Destroy(go);
            }
            items.Clear();

            simpleGrid.RepositionItems.Clear();

			itemsLabel.SetActive(true);

            int _timeCount2 = 0;
            time3Objs = new System.Collections.Generic.List<GameObject>();
            tempTime3ObjList = new System.Collections.Generic.List<RechargeItem>();
            // Takes only the first item with ChargeFrame "2", then every "1" item, with Order
            // keeping them ascending by ChargeId. The result replaces
            // StaticData.rechargeItemsInfo, so items with any other frame are no longer held.
            foreach (RechargeItem item in StaticData.rechargeItemsInfo)
            {
                if (item._info.ChargeFrame == "2")
                {
                    Order(item);
                    break;
                }
            }

            foreach (RechargeItem item in StaticData.rechargeItemsInfo)
            {
                if (item._info.ChargeFrame == "1")
                {
                    Order(item);
                }
            }

            StaticData.rechargeItemsInfo = tempTime3ObjList;
            // The template is active during cloning so the clones start active. One frame-2 item
            // gets list index 0 and is recorded in time3Objs, which makes _timeCount2 equal to 1.
            foreach (RechargeItem item in StaticData.rechargeItemsInfo)
            {

                if (int.Parse(item._info.ChargeFrame) == 2)
                {
                    GameObject cloneObj = Instantiate(itemsLabel) as GameObject;
                    cloneObj.GetComponent<ChargeListItem>().Init(item._info, item._useCount, 0);
                    cloneObj.transform.parent = rechargeItemsGrid.transform;
                    cloneObj.transform.localScale = Vector3.one;
                    cloneObj.transform.localPosition = Vector3.zero;
                    cloneObj.name = item._info.ChargeId.ToString();

                    items.Add(cloneObj);

                    time3Objs.Add(cloneObj);
                    _timeCount2++;
                    break;
                }
            }


            // The remaining items get indexes counting up from 1, in ChargeId order.
            int timeCount = 1;
            foreach (RechargeItem item in StaticData.rechargeItemsInfo)
            {
                if (int.Parse(item._info.ChargeFrame) == 2)
                {
                    continue;
                }
                else
                {
                    GameObject cloneObj = Instantiate(itemsLabel) as GameObject;
                    cloneObj.GetComponent<ChargeListItem>().Init(item._info, item._useCount, timeCount++);
                    cloneObj.transform.parent = rechargeItemsGrid.transform;
                    cloneObj.transform.localScale = Vector3.one;
                    cloneObj.transform.localPosition = Vector3.zero;
                    cloneObj.name = item._info.ChargeId.ToString();

                    items.Add(cloneObj);
                }
            }
			// Hides the template itself once cloning is done.
			itemsLabel.SetActive(false);
            // Leaves the frame-2 entry first and orders the rest by ListIndex from highest to
            // lowest; each pass swaps the largest remaining value into position i.
            for (int i = _timeCount2; i < items.Count; i++)
            {
                for (int j = i; j < items.Count; j++)
                {
                    if (items[i].GetComponent<ChargeListItem>().ListIndex < items[j].GetComponent<ChargeListItem>().ListIndex)
                    {
                        GameObject tempObj = items[i];
                        items[i] = items[j];
                        items[j] = tempObj;
                    }
                }
            }


            // Grid children are added in the final order.
            foreach (GameObject go in items)
            {
                simpleGrid.AddChild(go);
            }
		}
        
		/// <summary>
		/// 切换回调
		/// </summary>
		public void OnChargeListItemClick( GameObject _switch ){
			
			
			// Clicks from objects without a ChargeListItem are ignored.
			if (_switch.GetComponent<ChargeListItem>() == null)
			{
				return;
			}

            if (SDKTools.isTest)
            {
                RechargeTEST(_switch);
            }else
            {
               Recharge(_switch); 
            }
		}
        private void RechargeTEST(GameObject _switch)
        {
            ChargeListItem item = _switch.GetComponent<ChargeListItem>();
            // Items with a non-zero vip below the player's MaxVip are refused with a popup naming
            // that vip. Items with vip 0 always pass this check.
            if (item.vip != 0 && item.vip < StaticData.m_curRole.MaxVip)
            {
                //内购VIPGift
                BoxManager.CreatePopupTextBox(string.Format(LanguageTools.GetText(4108), item.vip)); 
                return;
            }

            int id = item.ChargeId;

            CSReChargeTest sendPro = new CSReChargeTest();
            sendPro.rechargeNum = id;

            NetManager.instance.SendHttp(10150, sendPro, RechargeTESTCallBack, true);
            // Kept so the reply can raise the use count of this item.
            index = id;

        }

        void RechargeTESTCallBack(NetWork.Layer.Packet packet, bool ret)
        {
            if (ret)
            {
                UnityEngine.Debug.Log("RechargeTEST Success");
                SCReChargeTest msg = (SCReChargeTest)packet.csb;

                InstPlayer player = ProtoToModel.toInstPlayer(msg.player);
                InstPlayerEconomy economy = ProtoToModel.toInstPlayerEconomy(msg.playerEconomy);
                InstPlayerExtendsProp extendsProp = null;
                if (msg.extProp != null)
                {
                    extendsProp = ProtoToModel.toInstPlayerExtendsProp(msg.extProp);

                    // Prop key "1" carries a new MaxVip. The frame-2 clones are then
                    // re-initialized from the stored data, and task 7 moves from state 0 to 1.
                    if (extendsProp.PropKey == "1")
                    {
                        StaticData.m_curRole.MaxVip = (int)extendsProp.PropValue;

                        if (time3Objs != null)
                        {
                            foreach (GameObject tempObj in time3Objs)
                            {
                                ChargeListItem itemInfo = tempObj.GetComponent<ChargeListItem>();

                                foreach (RechargeItem item in StaticData.rechargeItemsInfo)
                                {
                                    if (item._info.ChargeFrame == "2")
                                    {
                                        itemInfo.Init(item._info, item._useCount, 0);

                                        UITask task = UITask.GetPlayerTaskByTaskId(7);
                                        if (task.TaskState == 0)
                                        {
                                            task.TaskState = 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                StaticData.m_curRole.SetData(player);
                StaticData.m_curRole.SetData(economy);

                // Raises the use count of the pending item once, then clears index and rebuilds
                // the top area and the list so the new counts and VIP level show.
                foreach (RechargeItem item in StaticData.rechargeItemsInfo)
                {
                    if (item._info.ChargeId == index)
                    {
                        item._useCount++;
                        break;
                    }
                }
                index = -1;
                DataMessageTool.AddMessage(DataMessage.VIP_LEVLE_CHANGE, null);
                InitTop();
                InitChargeList();
            }
        }


        /// <summary>
        /// Inserts before the first entry with a larger ChargeId, so the list stays ascending. For
        /// example, ids 3 and 7 plus 5 give 3, 5, 7, and an equal id goes after the existing one.
        /// </summary>
        void Order(RechargeItem _listItem)
        {
            for (int i = 0; i < tempTime3ObjList.Count; i++)
            {
                if (tempTime3ObjList[i]._info.ChargeId > _listItem._info.ChargeId)
                {
                    tempTime3ObjList.Insert(i, _listItem);
                    return;
                }
            }

            tempTime3ObjList.Add(_listItem);
        }



        private void Recharge(GameObject _switch)
        {
            ChargeListItem item = _switch.GetComponent<ChargeListItem>();
            // Same vip gate as RechargeTEST.
            if (item.vip != 0 && item.vip < StaticData.m_curRole.MaxVip)
            {
                //内购VIPGift
                BoxManager.CreatePopupTextBox(string.Format(LanguageTools.GetText(4108), item.vip)); 
                return;
            }

            int id = item.ChargeId;

            CSReCharge sendPro = new CSReCharge();
            // Unlike the test request, this one also sends the platform id.
            sendPro.platformId = SDKTools.PlatformID;
            sendPro.rechargeNum = id;
            UnityEngine.Debug.Log("Recharge rechargeNum: " + sendPro.platformId + " : " + sendPro.rechargeNum);
            NetManager.instance.SendHttp(10152, sendPro, RechargeCallBack, true);
            index = id;
        }

        private void RechargeCallBack(NetWork.Layer.Packet packet, bool ret)
        {
            UnityEngine.Debug.Log("RechargeCallBack Done");
            if (ret)
            {
                UnityEngine.Debug.Log("RechargeCallBack Success");
                SCReCharge msg = (SCReCharge)packet.csb;
                // Converts the platform recharge log from the reply before the order goes to the
                // SDK.
                ProtoToModel.toPlatformRechargeLog(msg.platformRechargeLog);

                string rechargeJson = msg.rechargeJson;
                // Platform 18 also puts up a net mask.
                if (SDKTools.PlatformID == 18)
                {
                    BoxManager.CreateNetMask();
                }


                UnityEngine.Debug.Log("aaaaaaaaaaaaa rechargeJson = " + rechargeJson.ToString());

                // Hands the server's recharge JSON to the SDK's generateOrder call.
                SDKTools.Call("generateOrder", rechargeJson);

             
            }else
            {
                // A failed reply resets SDKTools.isChargeCanceled to false, and nothing else is
                // shown.
                SDKTools.isChargeCanceled = false;
            }

        }
	}
}
