/*
 * Draws one row of the hero list. Init stores only the hero id; Refresh looks up the UIHero by
 * that id and draws either an owned layout (equipment slots and blood) or an unowned one (a summon
 * progress bar). OnEnable reruns Refresh once an id is set. A click opens the detail page, opens
 * the equipment page, or asks to summon, depending on ownership and fragment count. A confirmed
 * summon sends request 10026, and the reply updates the UIHero and opens GetNewHeroPage.
 */
using UnityEngine;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.DbModel;
using NetWork.Layer;
using System.Collections.Generic;
using UI;
using InstHeroSkill = Com.Cyvenex.H1.DbModel.InstHeroSkill;
using InstPlayerHero = Com.Cyvenex.H1.DbModel.InstPlayerHero;

/// <summary>
/// HeroListItem
/// </summary>
namespace UI
{
public class HeroListItem : MonoBehaviour
{

		/// <summary>
		/// 召唤按钮
		/// </summary>
		public GameObject goSummonButton;

		/// <summary>
		/// 宠物头像
		/// </summary>
		public HeroHeadIcon headIcon;

		/// <summary>
		/// 宠物姓名
		/// </summary>
		public HeroNameFrame nameFrame;

		/// <summary>
		/// 装备栏
		/// </summary>
		public GameObject listEquipments;

		/// <summary>
		/// 列表项中小物品
		/// </summary>
		public List<GameObject> listEquipmentIcons;

		/// 召唤进度条
		public GameObject goSummonProgress;

		/// <summary>
		/// Receives bloodNum for an owned hero. For an unowned hero it receives a percentage: 100
		/// when the hero is summonable, otherwise the fragment progress.
		/// </summary>
		public HeroListCell bloodPointListCell;
	
		/// <summary>
		/// 红点报点图标，有可装备的装备时显示出来
		/// </summary>
		/// <remarks>HeroListItem只需取出SetActive属性为true就表示需要报点了，不用直接操作这个物体</remarks>
		public GameObject goImportant;
	
		/// <summary>
		/// -1 means Init has not run yet; OnEnable skips Refresh in that case.
		/// </summary>
		private int
				pHeroID = -1;

		/// <summary>
		/// Reports the red dot that Refresh and SetHeroEquipIcons set, so callers can read it
		/// without touching goImportant.
		/// </summary>
		public bool importantShow {
				get {
						return goImportant.activeSelf;
				}
		}
	
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
		}
	
		void OnEnable ()
		{
				// Redraws on every re-enable, so data that changed while the row was hidden shows
				// up.
				if (pHeroID != -1) {
						Refresh ();
				}
		}

		/// <summary>
		/// 获取英雄ID
		/// </summary>
		/// <returns>The hero ID.</returns>
		public int GetHeroID ()
		{
				return pHeroID;
		}

		/// <summary>
		/// 刷新已有英雄数据展示界面
		/// </summary>
		public void Refresh ()
		{
				// Assumes the lookup finds a hero for pHeroID; the members are read without a null
				// check.
				UIHero tempHero = UIHero.GetHeroById (pHeroID);
				//如果是已有宠物
				if (tempHero.isGetTo == true) {
						//Hero头像
						headIcon.Init (tempHero, true, true, false);
						// An owned hero shows its real quality frame and attribute icon.
						nameFrame.Init (tempHero.roleName, tempHero.attrType, tempHero.roleQuality);

						//显示装备栏
						listEquipments.SetActive (true);
						//隐藏召唤按钮
						goSummonProgress.SetActive (false);
						// Also sets goImportant from the equipment states.
						SetHeroEquipIcons (tempHero);
						bloodPointListCell.Init (tempHero.bloodNum);
				} else {

						//召唤
						nameFrame.Init (tempHero.roleName, tempHero.attrType, 0);
				
						//影藏装备栏
						listEquipments.SetActive (false);
				
						//隐藏可装备报点图标
						goImportant.SetActive (false);
						//显示召唤按钮
						goSummonProgress.SetActive (true);
						// Enough fragments mean the hero can be summoned, so text 4003 replaces
						// the numeric progress.
						if (tempHero.skillSutraNum >= tempHero.skillSutraNeedNum) {
								//不显示进度条
								goSummonProgress.GetComponent<ProgressBarWithLabel> ().Init (LanguageTools.GetText (4003));//可召唤
								bloodPointListCell.Init (100);
								headIcon.Init (tempHero, false, false, false);
						} else {
								List<float> listValues = new List<float>();
								listValues.Add (tempHero.skillSutraNeedNum);
								// The bar value is the fraction of fragments held. For example, 30
								// of 50 gives 0.6.
								goSummonProgress.GetComponent<ProgressBarWithLabel> ().Init (1, listValues, (float)tempHero.skillSutraNum / (float)tempHero.skillSutraNeedNum);
								// The same ratio as a percentage: 30 * 100 / 50 = 60.
								bloodPointListCell.Init ((float)tempHero.skillSutraNum * 100f / (float)tempHero.skillSutraNeedNum);
								headIcon.Init (tempHero, false, false, true);
						}
				}
		}

		/// <summary>
		/// 初始化英雄列表项
		/// </summary>
		/// <param name="heroId">Hero identifier.</param>
		/// <param name="heroEquips">Hero equips.</param>
		public virtual void Init (int heroId, UIHero heroEquips)
		{
				// Only the id is stored, taken from heroEquips.tableId. No redraw happens here;
				// the display updates on the next OnEnable or an explicit Refresh.
				pHeroID = heroEquips.tableId;
		}

		/// <summary>
		/// 列表项的装备图标状态随着改变。
		/// </summary>
		/// <param name="uihero">Uihero.</param>
		private void SetHeroEquipIcons (UIHero uihero)
		{
				bool canEquip = false;
				// Slot i of heroEquipments drives icon i, so listEquipmentIcons must have at least
				// as many entries as the hero has slots.
				for (int i = 0; i < uihero.heroEquipments.Length; i++) {
						if (uihero.heroEquipments [i].equipState == EquipmentState.HAVE_CAN_DRESS_AND_SORT) {
								listEquipmentIcons [i].GetComponent<EquipSmallIcon> ().Init (UIItemHintState.EQUIPPED, uihero.heroEquipments [i].equipIcon);
						} else if (uihero.heroEquipments [i].equipState == EquipmentState.HAVE_CAN_DRESS) {
								listEquipmentIcons [i].GetComponent<EquipSmallIcon> ().Init (UIItemHintState.CAN_EQUIP, string.Empty);
								canEquip = true;
						} else if (uihero.heroEquipments [i].equipState == EquipmentState.HAVE_CANNOT_DRESS) {
								listEquipmentIcons [i].GetComponent<EquipSmallIcon> ().Init (UIItemHintState.CAN_NOT_EQUIP, string.Empty);
						} else if (uihero.heroEquipments [i].equipState == EquipmentState.NOT_HAVE) {
								listEquipmentIcons [i].GetComponent<EquipSmallIcon> ().Init (UIItemHintState.NO_ROOM, string.Empty);
						}
				}
		
				// A single slot in the can-dress state is enough to show the red dot.
				if (canEquip) {
						goImportant.SetActive (true);
				} else {
						goImportant.SetActive (false);
				}
		}
	
		/// <summary>
		/// Virtual so that derived rows can change what a click does.
		/// </summary>
		protected virtual void OnClick ()
		{
				//HeroDetailInfo
				if (UIHero.GetHeroById (pHeroID).isGetTo) {
						//打开到装备界面
						PageManager.GetInstance ().OpenPage ("HeroDetailInfo", string.Format ("status=3&heroId={0}&ismine=1", pHeroID));
				} else {
						// Unowned with enough fragments: ask to summon. Otherwise open the
						// equipment page with status 2 and both bars shown.
						if (UIHero.GetHeroById(pHeroID).skillSutraNum >= UIHero.GetHeroById(pHeroID).skillSutraNeedNum)
						{
								// Text 4002 is formatted with the hero's name.
								string content = string.Format (LanguageTools.GetText (4002), UIHero.GetHeroById (pHeroID).roleName);
								//弹出提示框，询问是否召唤
								BoxManager.CreateMessageBoxWithCofirmAndCancelButton (content, OnSummonNewHeroClick);
						}
						else
						{
								//打开到装备界面
								string param = "heroid=" + pHeroID + "&status=" + 2 + "&issildershow=1&istopbarshow=1";
								PageManager.GetInstance().OpenPage("EquipDetailPage", param);
						}
				}
		}

		protected virtual void OnPress (bool state)
		{
		}

		/// <summary>
		/// 执行召唤英雄
		/// </summary>
		/// <param name="isok">If set to <c>true</c> isok.</param>
		private void OnSummonNewHeroClick (bool isok)
		{
				// A confirmed dialog summons only if canSummon allows it; otherwise text 4005 pops
				// up. Cancelling closes every open box.
				if (isok) {
						if (UIHero.GetHeroById (pHeroID).canSummon) {
								SummonNewHero ();
						} else {
								BoxManager.CreatePopupTextBox (LanguageTools.GetText (4005));
						}
				} else {
						BoxManager.CleanAllBox ();
				}
		}

		/// <summary>
		/// 向服务器发送召唤新的英雄请求
		/// </summary>
		private void SummonNewHero ()
		{
				CSSummonHero summonRequest = new CSSummonHero ();
				summonRequest.heroId = pHeroID;
				// The reply goes to SummonNewHeroDone.
				NetManager.Instance.SendHttp (10026, summonRequest, new HttpHandler(SummonNewHeroDone), true);
		}

		/// <summary>
		/// 收到召唤新英雄服务器的相应事件
		/// </summary>
		/// <param name="msg">Message.</param>
		/// <param name="renewal">If set to <c>true</c> renewal.</param>
		private void SummonNewHeroDone (NetWork.Layer.Packet msg, bool renewal)
		{
				// When renewal is false, nothing happens; no error is shown.
				if (renewal) {
						//将服务器发来的信息解析成方便使用的结构
						SCSummonHero rsp = (SCSummonHero)msg.csb;
			
						// The protocol hero and skill lists are converted to model types before
						// UIHero takes them.
						InstPlayerHero phero = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerHero (rsp.hero);
			
						List<InstHeroSkill> sutras = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstHeroSkills (rsp.heroSkills);
			
						UIHero.GetHeroById (pHeroID).SummonHero (phero, sutras);
						System.String paramStr = "heroid=" + pHeroID + "&type=" + 0;
						// The new-hero page is opened with this id and type 0.
						PageManager.GetInstance ().OpenPage ("GetNewHeroPage", paramStr);
				} else {

				}
		}

}
}
