/*
 * Controller for choosing mineral attack heroes. It fills the top grid with every active hero and
 * the bottom team with the ids in kGetList. It keeps the clicked item in the cur_* fields and
 * flags the idle FSM state, so the select and unselect states act on that item. When the
 * bottom-right button is pressed, it runs checks and confirmations and then sends the begin-attack
 * request. The reply handler stores battle seeds and defender data, builds the attack lineup with
 * any employed hero, and switches to battle.
 */
using System.Collections.Generic;

using UnityEngine;

using Com.Cyvenex.H1.Communication;

using NetWork.Layer;

using UI;



/// <summary>
/// 矿场 进攻 挑选英雄本体
/// </summary>
public partial class MineralSelectAttackCtrl : SelectHeroCtrlBase
{

	/// <summary>
	/// Minimum level for a top hero to count as usable when deciding whether to ask for
	/// confirmation; it is also shown in the description label.
	/// </summary>
	public const int levelLimit = 35;//level限制

	/// <summary>
	/// Set by Select and UnSelect from the clicked item's type: true for Bottom_* types and false
	/// for Top_* types.
	/// </summary>
	public bool cur_is_employ;
	public bool cur_is_select;

	/// <summary>
	/// Data and GameObject of the last clicked item, handed over by Select or UnSelect for the FSM
	/// states to use.
	/// </summary>
	public object cur_item_info;
	public GameObject cur_item_obj;

	public MineralSelectAttackCtrl(MineralSelectAttackPage page) : base(page)
	{
		if (AppStoreCtrl.IS_AUDIT_VERSION)
		{
			page.HideEmployBtn();
		}
		curPage.ShowTypeBtn(kType);
		// GetHeroIDList returns StaticData.m_MGisAttack itself, so kGetList and the static list
		// are one object and edits to either show in both.
		kGetList = GetHeroIDList(0);
		//级别限制。
		page.m_DesLabel.text = string.Format(LanguageTools.GetText(2501), levelLimit);
	}

	#region 继承方法

	protected override void InitFSM()
	{
		SelectHeroCreateBase create = new SelectHeroCreateBase(StateID.UI_SELECT_HERO_CREATE, this);
		FSMController.AddState(create);
		// The create state runs first; the idle state later receives the select and unselect flags
		// raised by Select and UnSelect.
		FSMController.SetDefaultState(create);
		FSMController.AddState(new SelectHeroIdleBase(StateID.UI_SELECT_HERO_IDLE, this));
		FSMController.AddState(new MSAChangeType(StateID.UI_SELECT_HERO_CHANGETYPE, this));
		FSMController.AddState(new MSASelect(StateID.UI_SELECT_HERO_SELECT, this));
		FSMController.AddState(new MSAUnselect(StateID.UI_SELECT_HERO_UNSELECT, this));
	}

	public override List<int> GetHeroIDList(int type)
	{
		// Walks backward so removing an entry doesn't skip the next one. Heroes whose recorded
		// spare HP is 0 or less are dropped, heroes with no record stay, and type is not read.
		for (int i = StaticData.m_MGisAttack.Count - 1; i >= 0; --i)
		{
			int m_hero_id = StaticData.m_MGisAttack[i];
			if (StaticData.d_mine_data.m_hero_check_info_dict.ContainsKey(m_hero_id))
			{
				if (StaticData.d_mine_data.m_hero_check_info_dict[m_hero_id].m_spare_hp <= 0)
				{
					StaticData.m_MGisAttack.Remove(m_hero_id);
				}
			}
		}
		return StaticData.m_MGisAttack;
	}

	#endregion

	#region 继承接口，页面调用

	public override void CleanAllItems()
	{
		SimpleGrid m_all_grid_2 = ((MineralSelectAttackPage)curPage).m_HerosGrid;
		m_dictedAllHeros.Clear();
		// Removes children from the end of the grid list while destroying them, then clears the
		// list again before the base cleanup.
		for (int i = m_all_grid_2.m_ListGridChild.Count - 1; i >= 0; --i)
		{
			GameObject m_child = m_all_grid_2.m_ListGridChild[i];
			m_all_grid_2.m_ListGridChild.Remove(m_child);
			UnityEngine.Object.Destroy(m_child);
		}
		m_all_grid_2.m_ListGridChild.Clear();
		base.CleanAllItems();
	}

	public override void CreateAllTopHeroItems()
	{
		List<UIHero> heroLsSort = new List<UIHero>();
		foreach (UIHero hero in StaticData.ActivedHeroList)
		{
			// 排除未开放的
			if(!hero.IsActive) continue;
			// The list is sorted with CompHeros before any card is made, so grid order follows
			// that sort.
			heroLsSort.Add(hero);
		}
		heroLsSort.Sort(CompHeros);
		foreach (UIHero item in heroLsSort)
		{
			GameObject m_item = UnityEngine.Object.Instantiate(curPage.m_HeroItemPerfab) as GameObject;
			//初始化
			MSAItem hero_item = m_item.GetComponent<MSAItem>();
			MineralAttackHero herodata = new MineralAttackHero(item.ID);
			if (hero_item != null)
			{
				// The first Init flag is true for heroes already in the attack list, marking them
				// as picked in the top grid.
				if (kGetList.Contains(item.ID))
				{
					hero_item.Init(this, herodata, true, false, false);
				}
				else
				{
					hero_item.Init(this, herodata, false, false, false);
				}
			}
			else
			{
			}
			curPage.m_ScrlGrid.AddChild(m_item);
			m_dictedTopHeros.Add(m_item);
			m_item.name = item.ID.ToString();
			// ShowGameObject applies the current type filter to the new card.
			ShowGameObject(kType, item.m_SortID, m_item);
		}
	}
	public override void CreateBottomTeamItems()
	{
		foreach (var m_hero_id in kGetList)
		{
			UIHero m_hero = UIHero.GetHeroById(m_hero_id);
			if (m_hero != null)
			{ 
				// Ids with no hero data, or with an inactive hero, get no bottom card.
				if (!m_hero.IsActive) continue;
				GameObject m_item = UnityEngine.Object.Instantiate(curPage.m_HeroItemPerfab) as GameObject;
				MSAItem m_hero_item = m_item.GetComponent<MSAItem>();
				var p_hero_item = new MineralAttackHero(m_hero.ID);
				if (m_hero_item != null)
				{
					m_item.transform.parent = curPage.grdMean.transform;
					m_item.transform.localScale = Vector3.one;
					// Bottom cards get the second flag set, unlike top cards.
					m_hero_item.Init(this, p_hero_item, false, true, false);
					m_dictedBottomTeamHeros.Add(m_item);
					m_item.name = m_hero.ID.ToString();
					m_item.SetActive(true);
				}
				else
				{
				}
			}
		}
		// Cards are sorted with CompItem and then placed at GetTeamPosition of their index, so
		// slot order follows the sort rather than kGetList order.
		m_dictedBottomTeamHeros.Sort(CompItem);
		int count = m_dictedBottomTeamHeros.Count;
		for (int x = 0; x < count; ++x)
		{
			m_dictedBottomTeamHeros[x].transform.localPosition = GetTeamPosition(x);
		}
	}
	public override void _RightBottomBtn()
	{
		List<int> m_UStore_Heros = kGetList;
		// A chosen employ hero counts as one extra team member.
		int m_curHerosCount = m_UStore_Heros.Count + (SelectHeroPageBase.m_SelectedEmploy == null ? 0 : 1);
		int empHerosCount = m_dictedTopHeros.Count;
		// empHerosCount starts at the number of top cards and loses one for each hero below
		// levelLimit or with bIsDependGuangLian set. Cards without hero data are not subtracted.
		// Example: 10 cards with 4 below level 35 give 6.
		foreach (GameObject item in m_dictedTopHeros)
		{
			if (item.GetComponent<SelectheroItemBase>().m_HeroData == null) continue;
			if (item.GetComponent<SelectheroItemBase>().m_HeroData.Level < levelLimit || item.GetComponent<MSAItem>().bIsDependGuangLian)
			{
				empHerosCount--;
			}
		}
		if (m_curHerosCount == 0)
		{
			BoxManager.CreatePopupTextBox(LanguageTools.GetText(2021));
			return;
		}
		// A team of 1 to 4 with more usable heroes than chosen ids asks for confirmation first,
		// and the dialog's answer goes to FindOutEmployAndTipToPlayer. Otherwise that method is
		// called as if confirmed. Example: 3 chosen and 6 usable, so the dialog is shown.
		if (m_curHerosCount > 0 && m_curHerosCount < 5 && empHerosCount > m_UStore_Heros.Count)
		{
			BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(4284), LanguageTools.GetText(2010), LanguageTools.GetText(4001), true, FindOutEmployAndTipToPlayer);
		}
		else
		{
			FindOutEmployAndTipToPlayer(true);
		}
	}

	private void FindOutEmployAndTipToPlayer(bool isconfirm)
	{
		// Closes any open box first, including the confirmation that may have called this.
		BoxManager.CleanAllBox();
		if (!isconfirm) return;
		//询问雇佣英雄
		if (SelectHeroPageBase.m_SelectedEmploy != null)
		{
			UIEmploy m_curEmploy = UIEmploy.GetBattleEmployById(SelectHeroPageBase.m_SelectedEmploy.p_id, SelectHeroPageBase.m_SelectedEmploy.member_id);
			// If the chosen employ hero is still marked as employed, the ask box is shown and the
			// battle does not start from here. EmployBattleBegin, reached through the page's
			// BattleSetEmployBegin, starts it.
			if (m_curEmploy != null && m_curEmploy.is_employ)
			{
				((MineralSelectAttackPage)curPage).m_EmployeeSure.SetActive(true);
				((MineralSelectAttackPage)curPage).m_EmployeeSure.GetComponent<EmployAskBox>().Init(SelectHeroPageBase.m_SelectedEmploy);
				return;
			}
		}
		BeginToBattle();
	}

	/// <summary>
	/// Gives each employ card in the bottom team the current mineral attack employ hero before
	/// sending the request; hero is not read.
	/// </summary>
	public void EmployBattleBegin(UIHero hero)
	{
		foreach (GameObject item in m_dictedBottomTeamHeros)
		{
			MSAItem m_sahi = item.GetComponent<MSAItem>();
			if (m_sahi.m_bIs_employ)
			{
				m_sahi.self = UIEmploy.GetMineraAttackEmployInst();
			}
		}
		BeginToBattle();
	}
	/// <summary>
	/// 开始战斗1
	/// </summary>
	private void BeginToBattle()
	{
		CSBeginAttackMineral m_cs = new CSBeginAttackMineral();
		// Heroes with recorded spare HP of 0 or less are left out of the request. Heroes with no
		// record go in with 100 HP and 0 power.
		foreach (var m_hero_id in kGetList)
		{
			HeroCheckInfo m_info = new HeroCheckInfo();
			m_info.heroId = m_hero_id;
			if (StaticData.d_mine_data.m_hero_check_info_dict.ContainsKey(m_hero_id))
			{
				if (StaticData.d_mine_data.m_hero_check_info_dict[m_hero_id].m_spare_hp <= 0)
					continue;
				m_info.spareHP = StaticData.d_mine_data.m_hero_check_info_dict[m_hero_id].m_spare_hp;
				m_info.sparePower = StaticData.d_mine_data.m_hero_check_info_dict[m_hero_id].m_spare_power;
			}
			else
			{
				m_info.spareHP = 100;
				m_info.sparePower = 0;
			}
			m_cs.heroCheckInfos.Add(m_info);
		}
		MineralAttackHero m_emperd = UIEmploy.GetMineraAttackEmployInst();
		if (m_emperd != null)
		{
			// The camp saved is the employ hero's id, or -1 when there is none.
			StaticData.SaveCamp(m_emperd.m_hero_id);
		}
		else
		{
			StaticData.SaveCamp(-1);
		}
		// The reply is handled by ToBattleDone.
		NetManager.kController.SendHttp(10134, m_cs, ToBattleDone, true);
	}

	private void ToBattleDone(Packet c, bool issuc)
	{
		// Nothing is done when the request fails.
		if (issuc)
		{
			SCBeginAttackMineral base_cs = (SCBeginAttackMineral)c.csb;
			StaticData.m_SeedRandom = base_cs.randomSeed;
			StaticData.m_RandomSeed = base_cs.seed;
			//设置矿场布阵信息本地化
			List<HeroInfo> defens_list = GumuPage.curInfo.heroList;
			// The defender lineup of the mine being attacked is stored before the attack lineup is
			// built.
			StaticData.m_mining.SetMineralData(defens_list, GumuPage.m_CurTeamData.m_curMineralName);

			List<MineralAttackHero> m_AttHeros = new List<MineralAttackHero>();
			List<int> chk_repet = new List<int>();
			foreach (var m_hero_id in kGetList)
			{
				if (chk_repet.Contains(m_hero_id)) continue;
				MineralAttackHero m_hero = new MineralAttackHero(m_hero_id);
				m_AttHeros.Add(m_hero);
			}
			//删除雇佣英雄
			if (SelectHeroPageBase.m_SelectedEmploy != null && StaticData.m_MGisAttack.Contains(SelectHeroPageBase.m_SelectedEmploy.member_id))
			{
				// Drops the hired member id from the shared attack list, which is also kGetList.
				StaticData.m_MGisAttack.Remove(SelectHeroPageBase.m_SelectedEmploy.member_id);
			}
			StaticData.SaveCamp(-1);
			MineralAttackHero m_empHero = UIEmploy.GetMineraAttackEmployInst();
			if (m_empHero != null)
			{
				// Only the first member data of the employ record is kept as the selected friend
				// employ data.
				UIEmploy.m_SelectedFriendEmpData = m_empHero.m_employ.m_member_data[0];
			}
			else
			{
				UIEmploy.m_SelectedFriendEmpData = null;
			}
			bool ishave = false;
			int index = 0;
			// Walks the bottom cards in slot order, and the first employ card ends the loop. Its
			// slot index decides where the employ hero is inserted, unless that hero is already in
			// the lineup. Example: cards A, E, B with E the employ card and lineup A, B give index
			// 1 and lineup A, E, B.
			foreach (var item_obj in m_dictedBottomTeamHeros)
			{
				MSAItem itembase = item_obj.GetComponent<MSAItem>();
				if (itembase != null)
				{
					if (itembase.m_bIs_employ)
					{
						ishave = true;
						//如果没有选择，那么不往服务器提交数据，不然会数据越界
						bool resave_index = false;
						foreach (MineralAttackHero item in m_AttHeros)
						{
							if (item.m_hero_id == itembase.self.m_hero_id)
							{
								resave_index = true;
								break;
							}
						}
						if (!resave_index)
						{
							m_AttHeros.Insert(index, m_empHero);
						}
						break;
					}
				}
				index++;
			}
			if (!ishave)
			{
				// With no employ card in the team, all three employ selections are cleared, so
				// none reaches PrepairPlayerHeros.
				SelectHeroPageBase.m_SelectedEmploy = null;
				m_empHero = null;
				UIEmploy.m_SelectedFriendEmpData = null;
			}
			StaticData.PrepairPlayerHeros(m_AttHeros, m_empHero);
			if (ishave)
			{
				if (StaticData.m_MGisAttack.Contains(m_empHero.m_hero_id))
				{
					StaticData.m_MGisAttack.Remove(m_empHero.m_hero_id);
				}
				StaticData.SaveCamp(-1);
			}
			// The energy level field is lowered by 6 each time an attack starts.
			StaticData.curPlayerEnergyData.m_level -= 6;
			ManagerController.Instance.UIToBattle();
			if (!GumuPage.m_CurTeamData.isPirate)
			{
				// Pirate teams skip this; other teams get AddAttackTime set to server time plus 10
				// minutes.
				GumuPage.m_CurTeamData.AddAttackTime = ServerTimerTool.serverTime.AddMinutes(10);
			}
		}
	}

	#endregion

	#region 按钮交互

	#region 选中操作

	/// <summary>
	/// 滚出去选择 有无雇佣英雄
	/// </summary>
	/// <param name="c"></param>
	/// <param name="b"></param>
	/// <param name="dat"></param>
	/// <param name="itemobj"></param>
	public override void Select(object c, object b, object dat, object itemobj)
	{
		// c arrives as a boxed int and is converted to the item type. Types not listed leave
		// cur_is_employ as it was.
		SelectHeroItemBaseType m_type = (SelectHeroItemBaseType)(int)c;
		switch (m_type)
		{
			case SelectHeroItemBaseType.Bottom_Select_Employ:
				cur_is_employ = true;
				break;
			case SelectHeroItemBaseType.Top_Select_Employ:
				cur_is_employ = false;
				break;
			case SelectHeroItemBaseType.Bottom_Select_No_Employ:
				cur_is_employ = true;
				break;
			case SelectHeroItemBaseType.Top_Select_No_Employ:
				cur_is_employ = false;
				break;
			case SelectHeroItemBaseType.Top_Unselect:
				cur_is_employ = false;
				break;
		}
		// The arguments are used by position, not by name: b is the item data, dat the GameObject
		// and itemobj a bool.
		cur_is_select = (bool)itemobj;
		cur_item_info = b;
		cur_item_obj = (GameObject)dat;
		// Selection is flagged only while the FSM is idle. In other states the fields are updated,
		// but no state is told.
		if (FSMController.GetCurrentStateID() == StateID.UI_SELECT_HERO_IDLE)
		{
			SelectHeroIdleBase ido = (SelectHeroIdleBase)FSMController.GetCurrentState();
			ido.m_select = true;
		}
		Debug.Log("State: " + c + "; " + itemobj);
	}
	/// <summary>
	/// 滚回去选择 有无雇佣英雄
	/// </summary>
	/// <param name="c"></param>
	/// <param name="b"></param>
	/// <param name="dat"></param>
	/// <param name="itemobj"></param>
	public override void UnSelect(object c, object b, object dat, object itemobj)
	{
		SelectHeroItemBaseType m_type = (SelectHeroItemBaseType)(int)c;
		switch (m_type)
		{
			case SelectHeroItemBaseType.Bottom_Select_Employ:
				cur_is_employ = true;
				break;
			case SelectHeroItemBaseType.Top_Select_Employ:
				cur_is_employ = false;
				break;
			case SelectHeroItemBaseType.Bottom_Select_No_Employ:
				cur_is_employ = true;
				break;
			case SelectHeroItemBaseType.Top_Select_No_Employ:
				cur_is_employ = false;
				break;
			case SelectHeroItemBaseType.Top_Unselect:
				cur_is_employ = false;
				break;
		}
		// Same argument handling as Select; the only difference is that the idle state's
		// m_unSelect flag is raised.
		cur_is_select = (bool)itemobj;
		cur_item_info = b;
		cur_item_obj = (GameObject)dat;
		if (FSMController.GetCurrentStateID() == StateID.UI_SELECT_HERO_IDLE)
		{
			SelectHeroIdleBase ido = (SelectHeroIdleBase)FSMController.GetCurrentState();
			ido.m_unSelect = true;
		}
		Debug.Log("State: " + c + "; " + itemobj);
	}

	#endregion


	#endregion
}
