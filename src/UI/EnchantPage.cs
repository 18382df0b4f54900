/*
 * Runs an equipment enchanting screen. The player picks a hero, then one of that hero's equipment
 * slots, then either feeds material items whose values add up toward higher enchant levels or pays
 * a single ruby price instead. Hero choice goes through OnChoseHeroDone into UpdateEquips, slot
 * choice through OnEquipIconClick into RefreshCurrentEquipInfo, and each material click or removal
 * changes itemChosed and addedExp before RefreshMatrials recomputes the preview level and costs.
 * Confirmed enchants are sent with SendHttp, and their callbacks apply the result locally, deduct
 * balances and inventory, and rebuild the view. Most methods index the hero's equipment with
 * currentHeroId and currentChosedEquipIdx, which hold -1 until a choice is made.
 */
using Com.Cyvenex.H1.Communication;

using NetWork.Layer;

using UnityEngine;


using System.Collections.Generic;



namespace UI

{
	public class EnchantPage : Page

	{

		public GameObject heroNameLabel;



		public GameObject heroFrame;



		public GameObject heroHeadIcon;



		public GameObject chooseHeroButton;



		public GameObject chooseHeroTips;



		public GameObject chooseHeroPanel;



		public GameObject equipPart;



		public List<GameObject> equipParts;



		public GameObject equipChosedMark;



		public GameObject enchantInfoPart;



		public UILabel equipNameLabel;



		public UILabel equipEnchantLabel;



		public GameObject attrGrid;



		public GameObject attrLabelTemplate;



		public GameObject enchantPart;



		public ProgressBarWithLabel expBar;



		public UILabel nextEnchantLabel;



		public UILabel previewEnchantLabel;



		public GameObject costMoneyPart;



		public GameObject costMoneyLabel;



		public GameObject costRubyPart;



		public GameObject costRubyLabel;



		public GameObject itemOpenBG;



		public GameObject itemPanel;



		public GameObject itemPanelBG;



		public GameObject itemPart;



		public GameObject itemIconTemplate;



		public GameObject guide;



		public GameObject guideLabel;



		public GameObject popupLabelTemplate;



		public GameObject advanceEnchantButton;



		public GameObject effectEnd;



		/// <summary>
		/// Index into both equipParts and the chosen hero's cof list. The field starts at 0, but
		/// Init sets it to -1, which the guards in OnCoverPageRemove and RefreshCurrentEquipInfo
		/// treat as no slot chosen.
		/// </summary>
		int currentChosedEquipIdx = 0;



		/// <summary>
		/// Sum of ࣃ over every material picked so far. OnMatrialIconClick raises it,
		/// OnMatrialIconRemoveClick lowers it, and RefreshCurrentEquipInfo resets it to 0.
		/// </summary>
		int addedExp = 0;



		/// <summary>
		/// Set by RefreshCurrentEquipInfo to levelUpExps summed from index ࣅ up to coi, minus ࡃ.
		/// Example: requirements 100, 200 and 300 with ࣅ = 1 and ࡃ = 50 give 200 + 300 - 50 = 450.
		/// </summary>
		int leftTotalExp = 0;



		/// <summary>
		/// Integer part of the fractional level from UpdateCurrentEnchantInfo; it picks the enchant
		/// names shown in the preview labels.
		/// </summary>
		int previewLevel = 0;



		/// <summary>
		/// Written only by RefreshMoney while materials are picked. OnEnchantButtonClick checks it
		/// against the balance, and OnEnchantCallBack subtracts it.
		/// </summary>
		int currentMoneyCost = 0;



		/// <summary>
		/// Set in RefreshMoney to leftTotalExp * 3; RubyCost scales it by discountRate.
		/// </summary>
		int rubyCostBase = 0;



		/// <summary>
		/// Filled from the discount reply in activityhandle. Until a reply succeeds it stays 0,
		/// which makes RubyCost 0.
		/// </summary>
		double discountRate = 0;



		/// <summary>
		/// Label clones built by EquipInfoInit. They are destroyed and rebuilt each time a slot's
		/// info is shown.
		/// </summary>
		private List<GameObject> attrLabels = new List<GameObject>();



		/// <summary>
		/// One icon per goods id, kept between refreshes so existing icons are refreshed rather
		/// than recreated. RefreshItemIcons adds and removes entries.
		/// </summary>
		private Dictionary<int, GameObject> itemObj = new Dictionary<int, GameObject>();



		/// <summary>
		/// -1 means no hero is chosen. Init resets it, and OnChoseHeroDone sets it.
		/// </summary>
		private int currentHeroId = -1;



		/// <summary>
		/// Goods id mapped to how many of that item are picked. An entry is removed when its count
		/// drops to 0, and the whole map is cleared whenever RefreshCurrentEquipInfo runs.
		/// </summary>
		private Dictionary<int,int> itemChosed = new Dictionary<int,int>();



		/// <summary>
		/// Index i holds GetEquipEnchantLevelUpExp(i, quality) for the selected equipment, for i
		/// from 0 to coi - 1. RefreshCurrentEquipInfo rebuilds it, and UpdateCurrentEnchantInfo
		/// reads it.
		/// </summary>
		private List<float> levelUpExps = new List<float>();



		/// <summary>
		/// Besides storing the index, the setter moves the selection mark onto the matching slot.
		/// Assigning -1 stores the value but leaves the mark untouched, so UpdateEquips hides the
		/// mark itself.
		/// </summary>
		private int ChosedEquipIdx
		{
			get
			{
				return currentChosedEquipIdx;
			}
			set
			{
				currentChosedEquipIdx = value;

				if (currentChosedEquipIdx != -1)
				{
					equipChosedMark.SetActive(true);

					equipChosedMark.transform.localPosition = equipParts[currentChosedEquipIdx].transform.localPosition;
				}
			}
		}





		/// <summary>
		/// The int cast truncates toward zero. Example: a base of 1350 at rate 0.8 gives 1080; with
		/// rate 0 the cost is 0.
		/// </summary>
		private int RubyCost
		{
			get
			{
				return (int) (rubyCostBase * discountRate);
			}
		}



		private enum State

		{

			INIT = 0,



			HEROCHOSED = 1,



			EQUIPCHOSED = 2,



			ITEMCHOSED = 3

		}







		/// <summary>
		/// Shows the text and replays a fade on the guide; when the fade ends, its handler clears
		/// the text and hides the guide. The TweenAlpha is added on first use. Calling
		/// ResetToBeginning and then enabling the tween restarts the fade from the beginning, so a
		/// repeat call starts it over.
		/// </summary>
		private void ShowGuideOnce(string labelText)

		{

			guideLabel.GetComponent<UILabel>().ipn = labelText;

			guide.SetActive(true);

			if (guide.GetComponent<TweenAlpha>() == null)

			{

				guide.AddComponent<TweenAlpha>();

				guide.GetComponent<TweenAlpha>().enabled = true;

			}

			guide.GetComponent<TweenAlpha>().xv = 1f;

			guide.GetComponent<TweenAlpha>().xw = 0f;

			guide.GetComponent<TweenAlpha>().ࢌ = 1f;

			guide.GetComponent<TweenAlpha>().yz = 1f;

			EventDelegate.Add(guide.GetComponent<TweenAlpha>().ࠔ, delegate {
				guideLabel.GetComponent<UILabel>().ipn = string.Empty;
				guide.SetActive(false);
			});

			guide.GetComponent<TweenAlpha>().ResetToBeginning();
			guide.GetComponent<TweenAlpha>().enabled = true;

		}

		/// <summary>
		/// Keeps the guide on screen indefinitely. It sets the widget's ing to 1 and disables any
		/// TweenAlpha, so a fade started by ShowGuideOnce stops advancing and cannot reach its
		/// hiding handler.
		/// </summary>
		private void ShowGuideAlways(string labelText)
		{

			guideLabel.GetComponent<UILabel>().ipn = labelText;

			guide.SetActive(true);

			guide.GetComponent<UIWidget>().ing = 1f;

			if (guide.GetComponent<TweenAlpha>() != null)
			{
				guide.GetComponent<TweenAlpha>().enabled = false;
			}
		}


		private void HideGuide()

		{

			guide.SetActive(false);

		}



		/// <summary>
		/// The hero frame and the choose button share one handler, so either one opens the hero
		/// chooser.
		/// </summary>
		void Start()

		{

			UIEventListener.Get(heroFrame).ࢉ = OnChoseHeroClick;

			UIEventListener.Get(chooseHeroButton).ࢉ = OnChoseHeroClick;

			UIEventListener.Get(itemOpenBG).ࢉ = OnItemOpenBGClick;

		}



		void Update()

		{

		}



		/// <summary>
		/// Runs when a page covering this one closes, such as the pages opened by OnMoneyNotEnough
		/// and ToCharge. It recolors the costs against the current balances. The guard is needed
		/// because RefreshMoney indexes with the current selection.
		/// </summary>
		public override void OnCoverPageRemove()

		{

			if (currentHeroId == -1 || currentChosedEquipIdx == -1)
			{
				return;
			}

			RefreshMoney();

		}







		/// <summary>
		/// Opens the material panel and hides the opener, unless ࣅ has reached coi, in which case
		/// the click does nothing.
		/// </summary>
		public void OnItemOpenBGClick(GameObject go)

		{
			UIHeroEquipment hEquipment = UIHero.GetHeroById(currentHeroId).cof[currentChosedEquipIdx];

			if (hEquipment.ࣅ >= hEquipment.coi)

			{

				return;

			}

			go.SetActive(false);

			itemPanel.SetActive(true);

			RefreshItemIcons();

		}







		/// <summary>
		/// Init runs first, so every opening starts with no hero and no slot chosen.
		/// </summary>
		protected override void DoOpen()

		{

			base.DoOpen();



			Init();

			if (!StaticData.chj.ࠁ.cqi[10])
			{

				StaticData.chj.ࠁ.SetIsShowed(10);

			}

			// The reply arrives asynchronously in activityhandle. Until then, discountRate keeps
			// its earlier value.
			Com.Cyvenex.H1.Communication.CSGetDiscountState request = new Com.Cyvenex.H1.Communication.CSGetDiscountState();

			request.mid = 18;

			NetManager.ࡂ.SendHttp(10269, request, this.activityhandle, true);

		}







		/// <summary>
		/// Parses at most the first four characters of the discount's string form. Example: "0.875"
		/// becomes "0.87", which gives 0.87, and "1" gives 1. A failed reply leaves discountRate
		/// unchanged.
		/// </summary>
		private void activityhandle(Packet packet, bool success)

		{

			if (success)

			{

				Com.Cyvenex.H1.Communication.SCGetDiscountState ret = (Com.Cyvenex.H1.Communication.SCGetDiscountState)packet.csb;

				string num = ret.discount.ToString();

				if (num.Length > 3)

				{

					discountRate = double.Parse(num.Substring(0, 4));

				}

				else if (num.Length == 3)

				{

					discountRate = double.Parse(num.Substring(0, 3));

				}

				else

				{

					discountRate = double.Parse(num.Substring(0, 1));

				}

			}

		}







		/// <summary>
		/// After the base close, the page calls GuideManager.ࡼ.UpdateLevelIdToServer only when
		/// StaticData.chj.ࠁ.ࡏ is set.
		/// </summary>
		protected override void DoClose()

		{

			base.DoClose();



			if (StaticData.chj.ࠁ.ࡏ)

			{

				GuideManager.ࡼ.UpdateLevelIdToServer();

			}

		}







		/// <summary>
		/// Resets the view to its choose-a-hero state: panels are hidden, the tip is shown, and
		/// both selection ids are set to -1. Picks and experience counters are not touched here;
		/// RefreshCurrentEquipInfo resets them once a slot is chosen.
		/// </summary>
		public void Init()

		{

			enchantPart.SetActive(false);

			equipPart.SetActive(false);

			enchantInfoPart.SetActive(false);

			itemOpenBG.SetActive(false);

			heroHeadIcon.SetActive(false);

			chooseHeroTips.SetActive(true);

			heroNameLabel.SetActive(false);



			ShowGuideAlways(LanguageTools.GetText(4068));



			currentHeroId = -1;



			currentChosedEquipIdx = -1;



			// The advance enchant button is shown only when StaticData.chj.ࣆ reaches the level
			// returned by GetAdvanceEnchantFunctionOpenVIPLevel.
			if (StaticData.chj.ࣆ >= Com.Cyvenex.H1.Blo.DictVIPDataBlo.GetAdvanceEnchantFunctionOpenVIPLevel())

			{

				advanceEnchantButton.SetActive(true);

			}

			else

			{

				advanceEnchantButton.SetActive(false);

			}

		}







		/// <summary>
		/// Needs at least one picked material. currentMoneyCost is the value RefreshMoney computed
		/// at the last pick or removal.
		/// </summary>
		public void OnEnchantButtonClick()

		{
			UIHeroEquipment hEquipment = UIHero.GetHeroById(currentHeroId).cof[currentChosedEquipIdx];

			if (itemChosed.Count == 0)
			{

				Debug.Log("没选东西");

				return;

			}

			int rouCount = currentMoneyCost;

			if (StaticData.chj.cqw < rouCount)

			{

				Debug.Log("金钱不足");

				BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(4122), OnMoneyNotEnough);

				return;

			}
			// Passes the live itemChosed map, not a copy. OnEnchantCallBack reads the same map to
			// deduct inventory, so it must not change between the send and the reply.
			Enchant(hEquipment.cog, itemChosed);



		}

		/// <summary>
		/// Clears the dialog, and on confirm opens the GoldHand page; OnCoverPageRemove recolors
		/// the costs when that page closes.
		/// </summary>
		private void OnMoneyNotEnough(bool state)
		{
			BoxManager.CleanAllBox();

			if (state)
			{
				PageManager.GetInstance().OpenPage("GoldHand", "istopbarshow=0&issildershow=0");
			}
		}



		/// <summary>
		/// The ruby path needs no materials. It stops at the top level, then checks
		/// StaticData.chj.ࡃ against RubyCost before asking for confirmation.
		/// </summary>
		public void OnRubyEnchantButtonClick()

		{

			UIHeroEquipment hEquipment = UIHero.GetHeroById(currentHeroId).cof[currentChosedEquipIdx];



			if (hEquipment.ࣅ >= hEquipment.coi)

			{

				Debug.Log("已到顶级");

				return;

			}



			if (StaticData.chj.ࡃ < RubyCost)

			{

				BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(2207), ToCharge);

				return;

			}





			// The dialog text shows RubyCost at this moment. The callback subtracts RubyCost
			// again, computed from the same base unless a refresh happens in between.
			BoxManager.CreateMessageBoxWithCofirmAndCancelButton(string.Format(LanguageTools.GetText(4750), RubyCost), OnRubyEnchantConfirm);

		}



		void OnRubyEnchantConfirm(bool state)
		{
			BoxManager.CleanAllBox();

			if (state)
			{

				UIHeroEquipment hEquipment = UIHero.GetHeroById(currentHeroId).cof[currentChosedEquipIdx];

				RubyEnchant(hEquipment.cog);
			}
		}



		/// <summary>
		/// Clears the dialog, and on confirm opens the ChargePage.
		/// </summary>
		void ToCharge(bool state)

		{

			BoxManager.CleanAllBox();



			if (state)

			{

				PageManager.GetInstance().OpenPage("ChargePage", "type=0&istopbarshow=0&issildershow=0");

			}

		}





		/// <summary>
		/// Only the equipment id is sent; the callback applies the experience locally.
		/// </summary>
		public void RubyEnchant(long equipId)

		{

			CSAutoEquipEnchanting request = new CSAutoEquipEnchanting();

			request.equipId = equipId;



			NetManager.ࡂ.SendHttp(10090, request, OnRubyEnchantCallback, true);

		}







		/// <summary>
		/// Applies leftTotalExp, the full amount RefreshCurrentEquipInfo counted as remaining.
		/// </summary>
		private void OnRubyEnchantCallback(Packet packet, bool success)

		{

			if (success)

			{

				Debug.Log("Ruby Enchant Succss");



				UIHeroEquipment hEquipment = UIHero.GetHeroById(currentHeroId).cof[currentChosedEquipIdx];



				hEquipment.EnchantEquip(leftTotalExp);



				// Must come before RefreshCurrentEquipInfo, because that call recomputes
				// rubyCostBase through RefreshMoney; subtracting first charges the cost that was
				// shown.
				StaticData.chj.ࡃ -= RubyCost;

				RefreshCurrentEquipInfo();

				Debug.Log("equip Icon Refresh");



				// The slot icon is rebuilt directly here, without the EnchantDoneEffect animation
				// used on the material path.
				equipParts[currentChosedEquipIdx].GetComponent<HeroEquipIcon>().Init(hEquipment, OnEquipIconClick, true);



				ShowGuideOnce(LanguageTools.GetText(4072));


			}

			else

			{

				Debug.Log("Ruby Enchant Failed");

			}



		}







		/// <summary>
		/// Builds one EquipEnchantingItem per map entry, and a negative count is sent as 0.
		/// </summary>
		public void Enchant(long equipId, Dictionary<int, int> itemChosed)

		{

			CSEquipEnchanting request = new CSEquipEnchanting();

			request.equipId = equipId;



			foreach (KeyValuePair<int, int> pair in itemChosed)

			{

				EquipEnchantingItem i = new EquipEnchantingItem();

				i.goodsId = pair.Key;

				i.goodsNum = pair.Value;

				if (i.goodsNum < 0)

				{

					i.goodsNum = 0;
				}

				request.item.Add(i);

			}



			NetManager.ࡂ.SendHttp(10088, request, OnEnchantCallBack, true);

			Debug.Log("Send Enchant Info");

		}







		/// <summary>
		/// Applies addedExp through EnchantEquip, whose result decides whether the slot plays the
		/// done effect.
		/// </summary>
		private void OnEnchantCallBack(Packet packet, bool success)

		{

			if (success)

			{

				Debug.Log("Enchant Succss");

				UIHeroEquipment hEquipment = UIHero.GetHeroById(currentHeroId).cof[currentChosedEquipIdx];



				bool done = hEquipment.EnchantEquip(addedExp);

				Dictionary<int, int> itemUpdate = new Dictionary<int, int>();



				// Negates each picked count so AddEquipment removes those items. Example: {501: 2}
				// becomes {501: -2}.
				foreach (KeyValuePair<int, int> pair in itemChosed)

				{

					itemUpdate.Add(pair.Key, -pair.Value);

				}

				StaticData.AddEquipment(itemUpdate);



				// Each of these steps must run before RefreshCurrentEquipInfo, which clears
				// itemChosed and resets addedExp to 0.
				StaticData.chj.cqw -= currentMoneyCost;

				Debug.Log("Cost Money: " + currentMoneyCost);







				RefreshCurrentEquipInfo();

				Debug.Log("equip Icon Refresh");



				if (done)

				{

					EnchantDoneEffect(currentChosedEquipIdx);

				}

				else

				{

					equipParts[currentChosedEquipIdx].GetComponent<HeroEquipIcon>().Init(hEquipment, OnEquipIconClick, true);



				}



				ShowGuideOnce(LanguageTools.GetText(4072));



			}

			else

			{

				Debug.Log("Enchant Failed!");

			}

		}







		/// <summary>
		/// Reuses the single effectEnd object by moving it onto the slot's parent and position,
		/// then plays its alpha and rotation tweens.
		/// </summary>
		private void EnchantDoneEffect(int equipIdx)

		{

			int idx = equipIdx;

			effectEnd.transform.parent = equipParts[idx].transform.parent;

			effectEnd.transform.localPosition = equipParts[idx].transform.localPosition;

			effectEnd.transform.localScale = Vector3.one;

			effectEnd.SetActive(true);

			effectEnd.GetComponent<TweenAlpha>().ResetToBeginning();

			effectEnd.GetComponent<TweenAlpha>().PlayForward();

			effectEnd.GetComponent<TweenRotation>().ResetToBeginning();

			effectEnd.GetComponent<TweenRotation>().PlayForward();

			// The slot index is copied into idx for the closure, but the hero is looked up through
			// currentHeroId only when the rotation finishes.
			effectEnd.GetComponent<TweenRotation>().SetOnFinished(delegate {

				equipParts[idx].GetComponent<HeroEquipIcon>().Init(UIHero.GetHeroById(currentHeroId).cof[idx], OnEquipIconClick, true);
				effectEnd.SetActive(false);
			});

		}







		//界面管理

		public void OnChoseHeroClick(GameObject go)

		{

			chooseHeroPanel.SetActive(true);

		}



		/// <summary>
		/// currentHeroId is set before UpdateEquips because UpdateEquips reads it.
		/// currentChosedEquipIdx keeps its old value, but the enchant parts are hidden so the old
		/// slot's details are not shown.
		/// </summary>
		public void OnChoseHeroDone(int heroId)

		{

			UIHero hero = UIHero.GetHeroById(heroId);



			heroHeadIcon.GetComponent<HeroHeadIcon>().Init(hero, true, false, false);

			heroHeadIcon.SetActive(true);

			chooseHeroTips.SetActive(false);



			chooseHeroPanel.SetActive(false);

			currentHeroId = heroId;



			heroNameLabel.SetActive(true);

			heroNameLabel.GetComponent<UILabel>().ipn = hero.jzb;



			UpdateEquips();



			ShowGuideAlways(LanguageTools.GetText(4069));



			enchantInfoPart.SetActive(false);

			enchantPart.SetActive(false);

		}



		/// <summary>
		/// Fills each slot from cof[i], so cof must hold at least as many entries as equipParts.
		/// Turning equipPart off and on makes Unity rerun OnDisable and OnEnable on it and its
		/// children.
		/// </summary>
		void UpdateEquips()

		{

			for (int i = 0; i < equipParts.Count; i++)

			{

				equipParts[i].GetComponent<HeroEquipIcon>().Init(UIHero.GetHeroById(currentHeroId).cof[i], OnEquipIconClick, true);

			}

			equipChosedMark.SetActive(false);

			equipPart.SetActive(false);

			equipPart.SetActive(true);

		}







		/// <summary>
		/// Syncs itemObj with StaticData.ࡄ: items whose ࢭ is 0 lose their icon, and items of the
		/// listed types get a new icon or a Refresh. The grid is then refilled in sorted order,
		/// with ENCHANTING items first.
		/// </summary>
		void RefreshItemIcons()
		{

			Debug.Log("refreshItemIcons");
			if (itemObj == null)
			{

				itemObj = new Dictionary<int, GameObject>();
			}



			// Only the grid's child list ࢴ is cleared; the icons stay alive in itemObj, and the
			// AddChild calls below set their order again.
			itemPart.GetComponent<SimpleGrid>().ࢴ.Clear();



			foreach (UIEquipment item in StaticData.ࡄ)
			{



				if (item.ࢭ == 0)
				{

					if (itemObj.ContainsKey(item.ࢥ))
					{

						Destroy(itemObj[item.ࢥ]);

						itemObj.Remove(item.ࢥ);
					}

				}

				else

				{



					// item.ࡓ == 0 compares against the EquipmentType value 0.
					if (item.ࡓ == EquipmentType.EQUIPMENT || item.ࡓ == 0 || item.ࡓ == EquipmentType.EQUIP_FRAGMEN || item.ࡓ == EquipmentType.ROULEAU_FRAGMEN || item.ࡓ == EquipmentType.ENCHANTING)
					{

						if (!itemObj.ContainsKey(item.ࢥ))
						{

							GameObject clone;

							clone = Instantiate(itemIconTemplate) as GameObject;



							clone.transform.parent = itemPart.transform;

							clone.transform.localScale = Vector3.one;

							clone.transform.localPosition = Vector3.zero;



							clone.GetComponent<EnchantItemIcon>().Init(item.ࢥ);

							clone.name = item.ࢥ.ToString();



							clone.SetActive(true);



							UIEventListener.Get(clone).ࢉ = OnMatrialIconClick;

							// The remove handler sits on the child named "Button";
							// OnMatrialIconRemoveClick reaches the icon through that child's
							// parent.
							UIEventListener.Get(clone.transform.FindChild("Button").gameObject).ࢉ = OnMatrialIconRemoveClick;



							itemObj.Add(item.ࢥ, clone);

						}

						else
						{
							itemObj[item.ࢥ].GetComponent<EnchantItemIcon>().Refresh();
						}

					}



				}



			}



			//排序


			List<GameObject> showList = new List<GameObject>();
			foreach (KeyValuePair<int, GameObject> k in itemObj)
			{

				showList.Add(k.Value);

			}



			// Sorts ascending by ࣃ by swapping whenever an earlier entry is larger. Example: [30,
			// 10, 20] becomes [10, 30, 20] and then [10, 20, 30].
			for (int i = 0; i < showList.Count; i++)

			{

				for (int j = i; j < showList.Count; j++)

				{

					if (UIEquipment.GetEquipById(showList[i].GetComponent<EnchantItemIcon>().kbq).ࣃ > UIEquipment.GetEquipById(showList[j].GetComponent<EnchantItemIcon>().kbq).ࣃ)

					{

						GameObject m = showList[i];

						showList[i] = showList[j];



						showList[j] = m;



					}



				}

			}





			// First pass adds only ENCHANTING items. The second pass adds everything not yet in ࢴ,
			// so each group keeps the sorted order.
			foreach (GameObject go in showList)
			{

				if (UIEquipment.GetEquipById(go.GetComponent<EnchantItemIcon>().kbq).ࡓ == EquipmentType.ENCHANTING)
				{

					itemPart.GetComponent<SimpleGrid>().AddChild(go);

				}

			}





			foreach (GameObject go in showList)
			{

				if (!itemPart.GetComponent<SimpleGrid>().ࢴ.Contains(go))
				{

					itemPart.GetComponent<SimpleGrid>().AddChild(go);

				}

			}

		}



		/// <summary>
		/// Two checks come first: picks of an item cannot exceed its ࢭ, and no pick is allowed once
		/// addedExp has reached leftTotalExp.
		/// </summary>
		private void OnMatrialIconClick(GameObject go)
		{

			int idx = go.GetComponent<EnchantItemIcon>().kbq;
			if (itemChosed.ContainsKey(idx) && itemChosed[idx] >= UIEquipment.GetEquipById(idx).ࢭ)
			{

				Debug.Log("No Item Left. Chosed: " + itemChosed[idx] + " Count:" + UIEquipment.GetEquipById(idx).ࢭ);

				return;
			}



			// The pick that crosses the limit is still allowed. Example: leftTotalExp 450 and
			// addedExp 400 leave 50, so a 100-point item is accepted and addedExp becomes 500;
			// RefreshMoney then caps the cost at leftTotalExp.
			if (leftTotalExp - addedExp <= 0)

			{

				Debug.Log("MAX RETURN " + leftTotalExp + " " + addedExp);



				ShowGuideOnce(LanguageTools.GetText(4067));

				return;

			}



			go.GetComponent<EnchantItemIcon>().OnItemClick(go);



			if (itemChosed.ContainsKey(idx))
			{

				itemChosed[idx]++;

			}

			else

			{

				itemChosed.Add(idx, 1);

			}



			addedExp += UIEquipment.GetEquipById(idx).ࣃ;

			CreatePopupLabel(" + " + UIEquipment.GetEquipById(idx).ࣃ.ToString(), enchantPart.transform, new Vector3(0, -25, 0), Vector3.one, 1, 0);



			HideGuide();



			RefreshMatrials();

		}



		/// <summary>
		/// Returns a fractional level: the level reached plus the share of that level's requirement
		/// already filled. It relies on levelUpExps having been built for the current equipment.
		/// </summary>
		float UpdateCurrentEnchantInfo()

		{

			//更新当前附魔数值信息

			//New and Old is all of the matrial exp

			UIHeroEquipment hEquipment = UIHero.GetHeroById(currentHeroId).cof[currentChosedEquipIdx];



			int oldValue = 0;

			for (int i = 0; i < hEquipment.ࣅ; i++)

			{

				oldValue += (int)levelUpExps[i];

			}



			oldValue += hEquipment.ࡃ;



			oldValue += addedExp;



			Debug.Log("Ival:" + oldValue + " = " + hEquipment.ࣃ + " " + addedExp + "...");



			int s = 0;

			bool isMax = false;

			// Example: requirements [100, 200, 300], ࣅ = 1, ࡃ = 50 and addedExp = 120 give a total
			// of 270. Subtracting 100 leaves 170, which is not above 200, so the result is 1 +
			// 170/200 = 1.85. The strict > means a total of exactly 100 returns 0 + 1.0.
			while (oldValue > (int)levelUpExps[s])

			{

				oldValue -= (int)levelUpExps[s];

				s++;



				if (s >= levelUpExps.Count)

				{

					isMax = true;

					break;



				}

			}

			if (!isMax)
			{

				float ifError = (float)oldValue / (float)levelUpExps[s];
				ifError += s;



				return ifError;

			}

			else

			{

				// Experience beyond every requirement returns levelUpExps.Count as a whole number,
				// such as 3.0.
				float ifError = (float)s;

				return ifError;



			}

		}



		private void OnMatrialIconRemoveClick(GameObject go)

		{

			// go is the "Button" child, so the EnchantItemIcon sits on its parent.
			go.transform.parent.GetComponent<EnchantItemIcon>().OnRemoveClick(go);



			int idx = go.transform.parent.GetComponent<EnchantItemIcon>().kbq;



			if (itemChosed.ContainsKey(idx))

			{

				itemChosed[idx]--;

				if (itemChosed[idx] == 0)

				{

					itemChosed.Remove(idx);

				}

			}

			else

			{

				Debug.Log("Opt Error");

			}



			addedExp -= UIEquipment.GetEquipById(idx).ࣃ;



			RefreshMatrials();



		}





		//附魔界面管理







		void RefreshCurrentEquipInfo()

		{

			// Rebuilds the enchant view for the chosen slot, and leaves the enchant part hidden
			// when no hero or slot is chosen.
			if (currentHeroId == -1 || currentChosedEquipIdx == -1)

			{

				enchantPart.SetActive(false);

				return;



			}



			UIHeroEquipment hEquipment = UIHero.GetHeroById(currentHeroId).cof[currentChosedEquipIdx];



			// Picks from a previous slot or enchant no longer apply, so they are cleared.
			itemChosed.Clear();



			enchantInfoPart.SetActive(false);

			enchantInfoPart.SetActive(true);



			EquipInfoInit(hEquipment);



			itemPanel.SetActive(false);

			itemOpenBG.SetActive(true);

			enchantPart.SetActive(false);

			enchantPart.SetActive(true);



			// At the top level the method zeroes both counters, shows the same name in both
			// labels, and returns before levelUpExps is rebuilt.
			if (hEquipment.ࣅ == hEquipment.coi)

			{

				expBar.Init(LanguageTools.GetText(4067));



				addedExp = leftTotalExp = 0;



				previewLevel = hEquipment.ࣅ;



				RefreshMoney();





				previewEnchantLabel.ipn = Com.Cyvenex.H1.Blo.DictEquipEnchantData.GetEnchantNameByLevelAndQuality((int)hEquipment.cmu, previewLevel);

				nextEnchantLabel.ipn = Com.Cyvenex.H1.Blo.DictEquipEnchantData.GetEnchantNameByLevelAndQuality((int)hEquipment.cmu, previewLevel);

				itemOpenBG.GetComponent<UILabel>().ipn = LanguageTools.GetText(4067);

				ShowGuideAlways(LanguageTools.GetText(4067));

				return;



			}





			// Requirements depend on the equipment's quality (cmu), so they are rebuilt for each
			// slot.
			levelUpExps.Clear();



			for (int i = 0; i < hEquipment.coi; i++)

			{

				int exp = Com.Cyvenex.H1.Blo.DictEquipEnchantData.GetEquipEnchantLevelUpExp(i, (int) hEquipment.cmu);

				levelUpExps.Add((float)exp);

				Debug.Log("Level: " + i + " MAXEXP: " + exp);



			}



			// The bar starts at ࡃ / coh + ࣅ, a fractional level like the value
			// UpdateCurrentEnchantInfo returns.
			expBar.Init(hEquipment.coi, levelUpExps, (float)hEquipment.ࡃ / (float)hEquipment.coh + hEquipment.ࣅ);



			leftTotalExp = addedExp = 0;



			for (int i = hEquipment.ࣅ; i < hEquipment.coi; i++)

			{

				leftTotalExp += (int)levelUpExps[i];



			}



			leftTotalExp -= hEquipment.ࡃ;



			Debug.Log("LeftTotalExp: " + leftTotalExp);





			// Called after levelUpExps and leftTotalExp are set, because RefreshMatrials reads
			// both through UpdateCurrentEnchantInfo and RefreshMoney.
			RefreshMatrials();



			ShowGuideAlways(LanguageTools.GetText(4070));

			itemOpenBG.GetComponent<UILabel>().ipn = LanguageTools.GetText(4101);

		}



		void OnEquipIconClick(GameObject go)

		{

			// The clicked object's parent holds the HeroEquipIcon that supplies the equipment
			// data.
			UIHeroEquipment equip = go.transform.parent.gameObject.GetComponent<HeroEquipIcon>().GetEquipData();



			Debug.Log(equip.cog + "equipData.enchantLevelMax " + equip.ࣅ);



			// Only equipment with coi above 0 becomes the selection. Otherwise the guide label is
			// set to text 4071 and the selection stays as it was.
			if (equip.coi > 0)

			{

				ChosedEquipIdx = equip.coj;



				RefreshCurrentEquipInfo();

			}

			else

			{

				guideLabel.GetComponent<UILabel>().ipn = LanguageTools.GetText(4071);



				return;

			}

		}







		void RefreshMatrials()

		{

			// Costs are refreshed first; the preview below then uses the fractional level.
			RefreshMoney();



			float oldvalue = UpdateCurrentEnchantInfo();

			expBar.kbo = oldvalue;

			previewLevel = (int)oldvalue;

			UIHeroEquipment hEquipment = UIHero.GetHeroById(currentHeroId).cof[currentChosedEquipIdx];

			previewEnchantLabel.ipn = Com.Cyvenex.H1.Blo.DictEquipEnchantData.GetEnchantNameByLevelAndQuality((int)hEquipment.cmu, previewLevel);

			// Once the preview reaches coi, both labels show the same name.
			if (previewLevel >= hEquipment.coi)

			{

				nextEnchantLabel.ipn = Com.Cyvenex.H1.Blo.DictEquipEnchantData.GetEnchantNameByLevelAndQuality((int)hEquipment.cmu, previewLevel);

			}

			else

			{

				nextEnchantLabel.ipn = Com.Cyvenex.H1.Blo.DictEquipEnchantData.GetEnchantNameByLevelAndQuality((int)hEquipment.cmu, previewLevel + 1);

			}



		}



		public void RefreshMoney()

		{

			// Expects a hero and an equipment slot to be selected already. With the -1 defaults
			// the lookup fails, so callers such as OnCoverPageRemove check for a selection first.
			UIHeroEquipment hEquipment = UIHero.GetHeroById(currentHeroId).cof[currentChosedEquipIdx];

			// When ࢇ is set, both cost labels show text 4067 and no cost is calculated.
			if (hEquipment.ࢇ)
			{

				costMoneyLabel.SetActive(true);

				costMoneyLabel.GetComponent<UILabel>().ipn = RichTextColorData.GetColoredRichText(LanguageTools.GetText(4067), RichTextColorData.cfn);

				costRubyLabel.SetActive(true);

				costRubyLabel.GetComponent<UILabel>().ipn = RichTextColorData.GetColoredRichText(LanguageTools.GetText(4067), RichTextColorData.cfn);

			}

			else
			{



				// With nothing picked, the money part is hidden and currentMoneyCost keeps its old
				// value.
				if (addedExp == 0)

				{

					costMoneyPart.SetActive(false);

					costMoneyLabel.GetComponent<UILabel>().ipn = RichTextColorData.GetColoredRichText(LanguageTools.GetText(4066), RichTextColorData.cfn);

				}

				else

				{

					costMoneyPart.SetActive(true);

					// Sets the money rate per experience point by quality: green 120, blue 150,
					// purple 180, orange 200. Any other quality leaves the rate at 0, which makes
					// the cost 0.
					int s = 0;



					if (hEquipment.cmu == global::GoodsQuality.GREEN)

					{

						s = 120;

					}

					else if (hEquipment.cmu == global::GoodsQuality.BLUE)

					{

						s = 150;

					}

					else if (hEquipment.cmu == global::GoodsQuality.PURPLE)

					{

						s = 180;

					}

					else if (hEquipment.cmu == global::GoodsQuality.ORANGE)

					{

						s = 200;

					}



					// Experience beyond what is needed is not charged. Example: orange with
					// leftTotalExp 450 costs 90000 whether addedExp is 450 or 500, and addedExp
					// 120 costs 24000.
					if (addedExp >= leftTotalExp)

					{

						currentMoneyCost = leftTotalExp * s;

					}

					else

					{

						currentMoneyCost = addedExp * s;

					}





					// An unaffordable cost is shown in the cfm color and also fades in a guide
					// message.
					if (currentMoneyCost > StaticData.chj.cqw)

					{

						Debug.Log("No Enough Money");

						ShowGuideOnce(LanguageTools.GetText(4073));
						costMoneyLabel.GetComponent<UILabel>().ipn = RichTextColorData.GetColoredRichText(currentMoneyCost.ToString(), RichTextColorData.cfm);

					}

					else

					{

						costMoneyLabel.GetComponent<UILabel>().ipn = currentMoneyCost.ToString();

					}

				}

				costRubyLabel.SetActive(true);

				// The ruby price depends only on the remaining experience, not on the picks.
				// Example: 450 * 3 = 1350, and at rate 0.8 RubyCost is 1080.
				rubyCostBase = leftTotalExp * 3;



				if (RubyCost > StaticData.chj.ࡃ)

				{

					costRubyLabel.GetComponent<UILabel>().ipn = RichTextColorData.GetColoredRichText(RubyCost.ToString(), RichTextColorData.cfm);

				}

				else

				{

					costRubyLabel.GetComponent<UILabel>().ipn = RubyCost.ToString();

				}
			}
		}



		/// <summary>
		/// Clones the popup template under the given parent and passes the duration and random
		/// values to PopupLabel.
		/// </summary>
		private void CreatePopupLabel(string text, Transform parent, Vector3 pos, Vector3 size, float durationAll, float random)

		{

			GameObject clone;

			clone = Instantiate(popupLabelTemplate) as GameObject;



			clone.transform.parent = parent;



			clone.transform.localPosition = pos;

			clone.transform.localScale = size;



			clone.GetComponent<PopupLabel>().SetTotalDurationAnd(durationAll, random);



			clone.GetComponent<UILabel>().ipn = text;



		}



		/// <summary>
		/// Shows the base value in the cfn color and appends " + extra" in the ࢆ color when ࣂ holds
		/// a positive value for the same key. Example: a value of 12 with ࣂ[key] = 4 reads "12 +
		/// 4".
		/// </summary>
		private string CreateEquipAttrLabel(KeyValuePair<int, float> pair, UIHeroEquipment equpData)

		{

			float basickey;

			float extrKey;

			string attr = string.Empty;

			basickey = pair.Value;

			attr = RichTextColorData.GetColoredRichText(basickey.ToString(), RichTextColorData.cfn);





			extrKey = 0;



			Debug.Log("Enchant Add ATTR: " + equpData.ࣂ.Count);

			if (equpData.ࣂ.ContainsKey(pair.Key))

			{

				extrKey = equpData.ࣂ[pair.Key];

			}



			if (extrKey > 0)

			{

				attr += RichTextColorData.GetColoredRichText(" + " + extrKey.ToString(), RichTextColorData.ࢆ);

			}



			return attr;



		}







		/// <summary>
		/// Fills the name and current enchant labels, then rebuilds one attribute label per
		/// recognized key in col.
		/// </summary>
		private void EquipInfoInit(UIHeroEquipment equipItem)

		{

			equipNameLabel.ipn = equipItem.cmy;



			equipEnchantLabel.ipn = Com.Cyvenex.H1.Blo.DictEquipEnchantData.GetEnchantNameByLevelAndQuality((int)equipItem.cmu, equipItem.ࣅ);



			if (attrLabels == null)
			{

				attrLabels = new List<GameObject>();

				attrLabels.Clear();

			}

			else

			{

				foreach (GameObject go in attrLabels)
				{

					Destroy(go);

				}

				attrLabels.Clear();

			}



			// The template is active only while it is being cloned, so the clones start active,
			// and it is hidden again afterward.
			attrLabelTemplate.SetActive(true);

			Debug.Log("AttrCount: " + equipItem.col.Count);





			Dictionary<int, float> equipmentDict = equipItem.col;

			foreach (KeyValuePair<int, float> pair in equipmentDict)

			{

				GameObject attrObj;

				attrObj = Instantiate(attrLabelTemplate) as GameObject;

				attrObj.transform.parent = attrGrid.transform;

				attrObj.transform.localScale = Vector3.one;



				switch (pair.Key)
				{

					case 3:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4048), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_1STR";

						break;



					case 4:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4049), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_2AGI";

						break;

					case 5:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4050), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_3INT";

						break;

					case 6:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4034), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_5PHYATK";

						break;

					case 8:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4036), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_7PHYDEF";

						break;

					case 7:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4035), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_6MAGATK";

						break;

					case 9:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4037), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_8MAGDEF";

						break;

					case 10:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4033), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_4HP";

						break;

					case 14:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4040), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_11HPRESTORE";

						break;

					case 15:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4041), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_12MPRESTORE";

						break;

					case 11:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4038), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_9PHYCRIT";

						break;

					case 12:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4039), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_10MAGCRIT";

						break;

					case 18:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4043), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_14PHYDEFIGONRE";

						break;

					case 19:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4044), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_15MAGDEFIGNORE";

						break;

					case 23:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4046), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_17TREATUP";

						break;

					case 17:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4042), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_13EVA";

						break;

					case 20:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4045), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_16VAMPRIE";

						break;

					case 83:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4047), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_18ENERGYLESS";

						break;

					case 111:



						attrObj.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(4740), CreateEquipAttrLabel(pair, equipItem));

						attrObj.name = "_19HIT";

						break;

					// Keys without a case are destroyed, and continue skips adding them to
					// attrLabels.
					default:

						Destroy(attrObj);

						continue;



				}

				attrLabels.Add(attrObj);

			}

			attrLabelTemplate.SetActive(false);



			// Sets the grid's ilb flag after every label has been parented.
			attrGrid.GetComponent<UIGrid>().ilb = true;



		}



	}



}
