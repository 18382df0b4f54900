using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.DbModel;
using NetWork.Layer;
using UI;
using UnityEngine;
using InstHeroSkill = Com.Cyvenex.H1.DbModel.InstHeroSkill;
using InstPlayerHero = Com.Cyvenex.H1.DbModel.InstPlayerHero;

/*
 * SignIn.cs
 * Purpose: Formats the Sign In page
 */

namespace UI {
	// SignIn class
	public partial class SignIn : Page
	{
		/** Variable Name: dictSignl
		  * Purpose: store signin info in local
		  * Type: <int, SignInIcon>
		  * Changed: false
		  */
		public Dictionary<int, SignInIcon> dictSignl = new Dictionary<int, SignInIcon> ();

		//SignIcon prefab
		public SignInIcon signIcon;
		//UI grid
		public UIGrid Grid_SignIn;

		//txt signin count
		public UILabel txt_sign_count;
		//description
		public UILabel txt_sign_description;
		//desc1
		public UILabel txt_askticket_desc1;
		//desc2
		public UILabel txt_askticket_desc2;
		//tweenalpha 
		public TweenAlpha tweenalpha_introduce;
		//tweenscale
		public TweenScale tweenscale_introduce;
		//introduce witget;
		public GameObject introduceWitget;

		//ten enhane mask
		public TweenAlpha tweenalpha_dialog;
		//ten enhance tween
		public TweenScale tweenscale_dialog;
		//ten enhan gameobject
		public GameObject tenMask;
		//ten txt
		public UILabel txt_title;
		//txt msg
		public UILabel txt_msg;
		//txt vip
		public UILabel txt_vip;

		//signitem tips scale
		public TweenScale tweenscale_item;
		//signitem tips
		public GameObject signitemTips;
		//ruby tips tween scale component
		public TweenScale tweenscale_RubyTips;
		//ruby desktop go
		public GameObject rubyMask;
		//ask get dialog 
		public TweenAlpha tween_SignTips;
		public TweenScale tweenscale_SignTips;
		//GameObject
		public GameObject askGetWitget;
		//content widget
		public GameObject tweenWidget_content;
		public TweenScale tweenscale_content;

		/** Variable Name: lastSign
		  * Purpose: record signin 
		  * Type: int
		  * Changed: false
		  */
		public int lastSign = 0;
		//record signin state 
		public int signState = 0;
		//record vip level
		public int vip = 0;
		//selected item
		public UISign selectItem;
		//heroSkill
		public List<InstHeroSkill> newSkill;
		//player hero
		public InstPlayerHero newPlayerHero = null;
	
		//On open handle function
		protected override void DoOpen()
		{
			// The server reply fills signState and lastSign, which every later check in
			// OpenAskGetDialog reads; until it arrives both stay at their previous values.
			GetCurrentMonthCount();
			//record vip level
			vip = StaticData.playerInfo.VipLV;

			txt_askticket_desc1.text = LanguageTools.GetText(1055);

			// The content fades in 0.2 seconds after opening rather than immediately.
			Invoke("DelayDisplayContent", 0.2f);
		}

		private void DelayDisplayContent ()
		{
			tweenWidget_content.SetActive(true);
			tweenWidget_content.GetComponent<TweenAlpha>().PlayForward();
		}
		
		//close function invoke
		public void  OnCloseDelay()
		{
			// Children are destroyed first; Destroy only takes effect at frame end, so the close
			// is deferred by a tiny Invoke to let the grid empty before the page goes.
			foreach (Transform item in Grid_SignIn.GetChildList()) {
				Destroy (item.gameObject);
			}
			Grid_SignIn.GetChildList().Clear();
			Invoke("CloseSignIn",0.001f);
		}

		public void CloseSignIn()
		{
			Close ();
		}

		// close function
		protected override void DoClose()
		{
		}

		//openTip
		public void OnClickItem(GameObject target)
		{
			// The icon id doubles as the key into StaticData.signData, so icons and sign data must
			// share the same numbering.
			int id = target.GetComponent<SignInIcon>().id;
			selectItem = StaticData.signData[id];
			OpenAskGetDialog ();
			askGetWitget.GetComponent<SignAskGet> ().Init (selectItem,signState);
		}

		//send signin to server
		public void OnClickSendSignInToday()
		{
			//send signin date to server
			SendSignInToServer (selectItem.id);
		}

		//get signed days count
		public void GetCurrentMonthCount()
		{
			CSAskSignInPlayerInfo csSIPlayerInfo = new CSAskSignInPlayerInfo ();
			NetManager.Instance.SendHttp(10066,csSIPlayerInfo,GetCurrentMonthCountCallback,true);
		}

		// using this for initialization
		void Start () {
			txt_sign_description.text = LanguageTools.GetText(1053);
			txt_askticket_desc2.text = LanguageTools.GetText(1054).Replace("\\r", "\r").Replace("\\n","\n");
		}

		//open introduce handle
		public void OpenIntroduce()
		{   
			if(!introduceWitget.activeSelf)
			    introduceWitget.SetActive(true);
			tweenalpha_introduce.PlayForward ();
			tweenscale_introduce.PlayForward ();
		}

		//olose introduce handle
		public void CloseIntroduce ()
		{
			tweenalpha_introduce.PlayReverse ();
			tweenscale_introduce.PlayReverse ();
		}

		//open ten enhance mask
		public void OpenDialog(int vip)
		{
			if(!tenMask.activeSelf)
			    tenMask.SetActive(true);
			txt_title.text = LanguageTools.GetText(4001);
			txt_vip.text = LanguageTools.GetText(4021);
			txt_msg.text = string.Format (LanguageTools.GetText(1056).Replace("\\r","\r").Replace("\\n","\n"),vip);
			tweenscale_dialog.PlayForward ();
			tweenalpha_dialog.PlayForward ();
		}

		//close tensmask
		public void CloseDialog()
		{
			tweenscale_dialog.PlayReverse ();
			tweenalpha_dialog.PlayReverse ();
		}

		//on yellow tip buy vip button
		public void OnJumpToBuyVip()
		{
			PageManager.GetInstance ().OpenPage ("ChargePage","type=0&istopbarshow=1&issildershow=1");
		}

		//open ask get dialog handle
		public void OpenAskGetDialog()
		{
			// signState 0 means today is unclaimed, 1 means claimed once with a VIP extra still
			// possible, and 2 means fully claimed; in state 2 every item only shows its preview
			// tip.
			if (signState == 2) {
				OpenTipSwitcher ();
				return;
			}

			// In state 1 a player below the item's VIP level sees the buy-VIP dialog only for
			// today's item (lastSign); other days show the preview.
			if (signState == 1 && vip < DictVIPDataBlo.GetVIPLevelById (StaticData.signData [selectItem.id].award)) {
				if (lastSign == selectItem.id) {
					OpenDialog (DictVIPDataBlo.GetVIPLevelById (StaticData.signData[selectItem.id].award));
				} else {
					OpenTipSwitcher ();
				}
				return;
			}

			// Before claiming, only the day after the last claimed day (lastSign + 1) can be
			// claimed; e.g. lastSign 4 allows only item 5.
			if (signState == 0 && selectItem.id != lastSign + 1) {
				OpenTipSwitcher ();
				return;
			}

			// After a normal claim, only the same day can be claimed again, for its VIP extra.
			if (signState == 1 && selectItem.id != lastSign) {
				OpenTipSwitcher ();
				return;
			}

			if(!askGetWitget.activeSelf)
			    askGetWitget.SetActive(true);
			tween_SignTips.PlayForward ();
			tweenscale_SignTips.PlayForward ();
		}

		//close ask get dialog 
		public void CloseAskGetDialog()
		{
			tweenscale_SignTips.PlayReverse ();
			tween_SignTips.PlayReverse ();
		}
	
		//get call back function
		public void GetCurrentMonthCountCallback(Packet pak,bool success)
		{
			if (success) {
				SCAskSignInPlayerInfo  sc = (pak.csb != null)? (SCAskSignInPlayerInfo)pak.csb : null;
				// State arrives as a string and int.Parse throws if it is not numeric.
				signState = int.Parse(sc.info.State);
				lastSign = sc.info.Times;
				string desc = LanguageTools.GetText(1052);
				txt_sign_count.text = "[febc27]"+string.Format (desc ," [ffffff]" + lastSign + "[-] ")+"[-]";

				//get server time
				DateTime dt = ServerTimerTool.Java2CSTime (sc.info.Time);
				// On the first of the month with nothing claimed yet, a new cycle is requested and
				// the grid is rebuilt in NewSignInCallback.
				if(dt.Day == 1 && signState == 0 &&  lastSign == 0)
				{
					//reclaculate the cycle of signin
					CSAskSignInInfo csSInInfo = new CSAskSignInInfo ();
					NetManager.Instance.SendHttp (10064, csSInInfo, NewSignInCallback, true);
				}

				ResourceManager.GetInstance().StartCoroutine(_CreateSignInfoAward());
			}
		}

		//send sign in
		public void SendSignInToServer(int no)
		{
			//send server todays info
			Debug.Log ("todayNo: " + no);
			CSSignIn csSInInfo = new CSSignIn ();
			csSInInfo.curNum = no;
			NetManager.Instance.SendHttp (10062, csSInInfo, SendSignInCallback, true);
		}

		//close ruby TIps
		public void CloseRubyTips()
		{
			tweenscale_RubyTips.PlayReverse ();
		}

		//open item tip
		public void OpenTip()
		{
			if(!signitemTips.activeSelf)
			    signitemTips.SetActive(true);
			SignItemTips signTips = signitemTips.GetComponent<SignItemTips>();
			signTips.Init (selectItem);
			if (!tweenscale_item.gameObject.activeSelf) {
				tweenscale_item.gameObject.SetActive (true);
				tweenscale_item.ResetToBeginning ();
			}
			tweenscale_item.PlayForward ();
		}

		//open tipswitcher handle
		public void OpenTipSwitcher()
		{
			if (selectItem.type == 0 && selectItem.RUid == 2) {
				OpenRubyTips ();
			} else {
				OpenTip ();
			}
		}

		//close tip
		public void CloseTip()
		{
			Debug.Log ("CLOSE TIP !!! ");
			tweenscale_item.PlayReverse ();
		}

		//open ruby tips
		public void OpenRubyTips()
		{
			if(!rubyMask.activeSelf)
			    rubyMask.SetActive(true);
			tweenscale_RubyTips.GetComponent<SignGetRuby> ().Init (selectItem.id);
			tweenscale_RubyTips.PlayForward ();
		}

		//send sign in callback func
		public void SendSignInCallback(Packet pak,bool success)
		{
			if (success) {
				if(signState == 0)
				{
					// The counter only advances on the first claim of the day; a VIP extra claim
					// in state 1 keeps the same day count.
					txt_sign_count.text ="[febc27]"+string.Format (LanguageTools.GetText(1052)," [ffffff]" + (++lastSign) + "[-] ")+"[-]";
				}
				// A player meeting the item's VIP level gets a blank mask, a player below it gets
				// purple to mark the extra still open, and an item with no VIP level gets blank.
				if (vip > 0 && vip >= DictVIPDataBlo.GetVIPLevelById (StaticData.signData[selectItem.id].award) && DictVIPDataBlo.GetVIPLevelById (StaticData.signData[selectItem.id].award) > 0) 
				{
					dictSignl [lastSign].SetMaskColor (SignInIcon.MaskType.BLANK);
				} else if(DictVIPDataBlo.GetVIPLevelById (StaticData.signData[selectItem.id].award) > 0){
					dictSignl[lastSign].SetMaskColor(SignInIcon.MaskType.PURPLE);
				}else if(DictVIPDataBlo.GetVIPLevelById (StaticData.signData[selectItem.id].award) == 0){
					dictSignl[lastSign].SetMaskColor(SignInIcon.MaskType.BLANK);
				}

				//record today signin id
				StaticData.todayId = selectItem.id;

				// Hero and skill data are read here because AddAwardToPlayer passes them to
				// UIHero.SignGetHero for hero rewards.
				SCSignIn scSignIn = (SCSignIn)pak.csb;
				if (scSignIn.heroSkills != null) {
					newSkill = ProtoToModel.toInstHeroSkills (scSignIn.heroSkills);
				}
				if (scSignIn.hero != null) {
					newPlayerHero = ProtoToModel.toInstPlayerHero (scSignIn.hero);
				}

				AddAwardToPlayer ();
				CloseAskGetDialog ();
			}
		}

		//On cover page remove handle
		public override void OnCoverPageRemove()
		{
			// The month info is re-read only when the VIP level changed while another page covered
			// this one, e.g. after buying VIP.
			if (vip != StaticData.playerInfo.VipLV) {
				GetCurrentMonthCount ();
				vip = StaticData.playerInfo.VipLV;
				txt_askticket_desc1.text = LanguageTools.GetText(1055);
			}
		}

		//add award to play
		public void AddAwardToPlayer()
		{
			int itemId = selectItem.itemId;
			int times = 1;
			if (signState == 0) 
			{
				// A qualifying VIP claiming first gets all vipMaxTimes copies at once; e.g.
				// itemCnt 5 with vipMaxTimes 2 gives 10.
				if (vip > 0 && vip >= DictVIPDataBlo.GetVIPLevelById (selectItem.award) && DictVIPDataBlo.GetVIPLevelById (StaticData.signData[selectItem.id].award) > 0) {
					times = selectItem.vipMaxTimes;
					signState = 2;
				} else if(DictVIPDataBlo.GetVIPLevelById (StaticData.signData[selectItem.id].award) > 0){
					times = 1;
					signState = 1;
				}else if(DictVIPDataBlo.GetVIPLevelById (StaticData.signData[selectItem.id].award) == 0){
					times = 1;
					signState = 2;
				}
			} else if (signState == 1) {
				//有VIP
				if (vip > 0 && vip >= DictVIPDataBlo.GetVIPLevelById (selectItem.award) && DictVIPDataBlo.GetVIPLevelById (StaticData.signData[selectItem.id].award) > 0) {
					// The extra claim gives vipMaxTimes minus the one copy already given; e.g.
					// vipMaxTimes 2 gives 1 more.
					times = selectItem.vipMaxTimes - 1;
					signState = 2;
				} else {
					//无VIP
					return;
				}
			} else {
				return;
			}

			if (selectItem.type == 1) {
				//hero
				UIHero hero = UIHero.GetHeroById (selectItem.itemId);
				// isexist is 1 when the hero was already owned before the grant, read before
				// SignGetHero changes it.
				int isexist = 0;
				if (hero.isSoulMaster) {
					isexist = 1;
				} else {
					isexist = 0;
				}
				UIHero.SignGetHero (selectItem.itemId, newPlayerHero, newSkill);
				PageManager.GetInstance().OpenPage("GetNewHeroPage","heroid=" + selectItem.itemId + "&type=" + isexist);
			} else if (selectItem.type == 2) {
				//equipmetn or material or SOUL STONE
				Dictionary<int,int> equipList = new Dictionary<int, int> ();
				equipList [itemId] = selectItem.itemCnt * times;
				StaticData.AddEquipment (equipList);
			} else if (selectItem.type == 0 && selectItem.RUid == 2) {
				//add ruby
				StaticData.playerInfo.AddRuby (selectItem.itemCnt * times);
			}

			StaticData.signState = signState;
		}

		//new signin call back
		public void NewSignInCallback(Packet pak,bool success)
		{
			//clear all
			foreach (Transform item in Grid_SignIn.GetChildList()) {
				Destroy (item.gameObject);
			}
			// The grid is rebuilt by the coroutine on ResourceManager, so it keeps running even if
			// this page object is disabled.
			Grid_SignIn.repositionNow = true;
			ResourceManager.GetInstance().StartCoroutine(_CreateSignInfoAward());
		}

		//sort signs
		private void SortSigns()
		{
		}
	}
}
