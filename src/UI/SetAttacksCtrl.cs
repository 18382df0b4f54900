/*
 * Drives the mineral attack team screen on the UI page. DoOpen rebuilds the hero list from
 * StaticData.m_MGisAttack after dropping dead heroes, and adds a surviving hired hero to the ready
 * team. ToBattle checks the team and asks about hired friends. BeginToBattle sends the
 * begin-attack request, and ToBattleDone turns the reply into the battle lineup. _isBattleing
 * blocks repeat requests, and it is cleared again when the reply fails.
 */
using System.Collections.Generic;

using UnityEngine;

using Com.Cyvenex.H1.Communication;

using NetWork.Layer;

using System;

namespace UI
{
	public partial class SetAttacksCtrl : SelectHeroCtrl
	{

		public UILabel m_DesLabel;

		/// <summary>
		/// Set when ToBattle starts; cleared in DoOpen, when the team is empty and when the request
		/// fails.
		/// </summary>
		private bool _isBattleing = false;

		private List<int> mList = new List<int>();

		#region Override method

		/// <summary>
		/// Level inserted into the description label's localized text.
		/// </summary>
		public static int m_leveLimit = 35;

		protected override void DoOpen()
		{
			if (AppStoreCtrl.IS_AUDIT_VERSION)
			{
				curPage.HideEmployButton();
			}
            CleanHeroItem ();
			_isBattleing = false;

			// GetCurList returns StaticData.m_MGisAttack itself, so the removals below edit that
			// shared list directly.
			this.mList = this.GetCurList();
			// i-- after RemoveAt makes the loop check the entry that moved into index i. Example:
			// ids 5, 7, 9 with 5 and 7 dead: 5 is removed, then 7 at index 0 is checked and
			// removed, leaving 9.
			for (int i = 0; i < this.mList.Count; i++)
			{
				if (StaticData.d_mine_data.m_hero_check_info_dict.ContainsKey(this.mList[i]) && StaticData.d_mine_data.m_hero_check_info_dict[this.mList[i]].is_dead)
				{
					this.mList.RemoveAt(i);
					i--;
				}
			}

			StaticData.m_MGisAttack = this.mList;
			this.m_DesLabel.text = string.Format(LanguageTools.GetText(2501), m_leveLimit);

			SetAllHero();

			// The hired hero's member id is removed before AddItemToGrid, so it is not added to
			// the grid with the player's own heroes.
			if(curPage.curEmployItem != null && mList.Contains(curPage.curEmployItem.m_employ.member_id))
			{
				mList.Remove(curPage.curEmployItem.m_employ.member_id);
			}

			AddItemToGrid(mList);

			if (UIEmploy.m_SelectedFriendEmpData != null)
			{
				MineralAttackHero m_empHero = UIEmploy.GetMineraAttackEmployInst();
				if (m_empHero != null)
				{

					UIEmploy m_emp = m_empHero.m_employ;

					// The hired hero joins the ready team only if it isn't dead and has hero_live
					// above 0.
					if (m_emp != null && !m_emp.is_dead && m_emp.hero_live > 0)
					{
						AddToReadyFightingTeam(UIEmploy.GetMineralAttackEmployHeroInst());
					}
				}
			}

			employState = HeroUIType.none;

			ShowAll();

			curPage.ComScore();
		}
		private void AddToReadyFightingTeam(UIHero hero)
		{
			curPage.AddHero(hero);
		}

		protected override void DoClose()
		{
			StaticData.d_mine_data.is_refresh_attack = true;
			base.DoClose();
		}

		#endregion

		#region Tool method

		private void SetAllHero()
		{
			m_dictedHero.Clear();
			foreach (var item in StaticData.ActivedHeroList)
			{
				if(item.IsActive)
					m_dictedHero.Add(item);
			}
		}

		// 获取 自己的战斗小队
		protected override List<int> GetCurList()
		{
			return StaticData.m_MGisAttack;
		}

		#endregion

		#region Attack

		public void ToBattle()
		{
			// Ignores repeat presses while a request is pending.
			if(_isBattleing)
			{
				return;
			}
			
			_isBattleing = true;
			
			List<int> curUseRoles = GetCurList();
            int count = curPage.m_EmployeItemPerfab.Count;

			// Stops only when there are no own heroes and no employ items.
			if (curUseRoles.Count == 0 && count == 0)
			{
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(2021));
				_isBattleing = false;
				return;
			}
			
			foreach (GameObject item in curPage.m_EmployeItemPerfab)
			{
				MineralAttackHeroItem item_base = item.GetComponent<MineralAttackHeroItem>();
				if (item_base.m_bIs_employ)
				{
					SelectHeroItem itembase = (SelectHeroItem)item_base;
					long p_id = itembase.employeData.p_id;
					int employid = itembase.employeData.ID;
					UIEmploy m_friend = UIEmploy.GetBattleEmployById(p_id, employid);
					// A friend still marked as employed opens the ask box, and the battle is not
					// started from here on this path.
					if (m_friend != null && m_friend.is_employ)
					{
						curPage.m_EmployeeSure.SetActive(true);
						curPage.m_EmployeeSure.GetComponent<EmployAskBox>().Init(m_friend);
						return;
					}
				}
			}
			BeginToBattle ();
		}
		/// <summary>
		/// 雇佣请求过来，然后开始战斗
		/// </summary>
		/// <param name="hero">Hero.</param>
		public void BeforeStartGumu(UIHero hero)
		{
			foreach (GameObject item in curPage.m_EmployeItemPerfab)
			{
				MineralAttackHeroItem m_sahi = item.GetComponent<MineralAttackHeroItem>();
				if (m_sahi.m_bIs_employ)
				{
					// Each employ card gets the current mineral attack employ hero before the
					// request is built.
					m_sahi.m_mahero = UIEmploy.GetMineraAttackEmployInst();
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
			// Heroes with recorded spare HP of 0 or less are skipped. Heroes with no record are
			// sent with 100 HP and 0 power.
			foreach (var m_hero_id in GetCurList())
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
				StaticData.SaveCamp(m_emperd.m_hero_id);
			}
			else
			{
				StaticData.SaveCamp(-1);
			}
			// ToBattleDone handles the reply.
			NetManager.kController.SendHttp(10134, m_cs, ToBattleDone, true);
		}

		private void ToBattleDone(Packet c, bool issuc)
		{
			if (issuc)
			{
				SCBeginAttackMineral base_cs = (SCBeginAttackMineral)c.csb;
				StaticData.m_SeedRandom = base_cs.randomSeed;
				StaticData.m_RandomSeed = base_cs.seed;
				//设置矿场布阵信息本地化
				List<HeroInfo> defens_list = GumuPage.curInfo.heroList;
				StaticData.m_mining.SetMineralData(defens_list, GumuPage.m_CurTeamData.m_curMineralName);

				List<MineralAttackHero> m_AttHeros = new List<MineralAttackHero>();
				List<int> chk_repet = new List<int>();
				foreach (var m_hero_id in GetCurList())
				{
					if (chk_repet.Contains(m_hero_id)) continue;
					MineralAttackHero m_hero = new MineralAttackHero(m_hero_id);
					m_AttHeros.Add(m_hero);
				}
				//删除雇佣英雄
				if (curPage.curEmployItem != null && StaticData.m_MGisAttack.Contains(curPage.curEmployItem.m_employ.member_id))
				{
					StaticData.m_MGisAttack.Remove(curPage.curEmployItem.m_employ.member_id);
				}
				StaticData.SaveCamp(-1);
				MineralAttackHero m_empHero = UIEmploy.GetMineraAttackEmployInst();
				if (m_empHero != null)
				{
					UIEmploy.m_SelectedFriendEmpData = m_empHero.m_employ.m_member_data[0];
				}
				else
				{
					UIEmploy.m_SelectedFriendEmpData = null;
				}
				bool ishave = false;
				int index = 0;
				// The first employ card in m_EmployeItemPerfab order fixes the insert index for
				// the employ hero, unless that hero is already in the lineup.
				foreach (var item_obj in curPage.m_EmployeItemPerfab)
				{
					MineralAttackHeroItem itembase = item_obj.GetComponent<MineralAttackHeroItem>();
					if (itembase != null)
					{
						if (itembase.m_bIs_employ)
						{
							ishave = true;
							//如果没有选择，那么不往服务器提交数据，不然会数据越界
							bool resave_index = false;
							foreach (MineralAttackHero item in m_AttHeros)
							{
								if (item.m_hero_id == itembase.m_mahero.m_hero_id)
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
				// Without an employ card, the page's current employ item and the friend data are
				// cleared.
				if (!ishave)
				{
					curPage.curEmployItem = null;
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
				// The energy level field drops by 6 per attack; non-pirate teams also get
				// AddAttackTime set 10 minutes ahead of server time.
				StaticData.curPlayerEnergyData.m_level -= 6;
				ManagerController.Instance.UIToBattle();
				if (!GumuPage.m_CurTeamData.isPirate)
				{
					GumuPage.m_CurTeamData.AddAttackTime = ServerTimerTool.serverTime.AddMinutes(10);
				}
			}
			else
			{
				// Clearing the flag lets ToBattle send again after a failed request.
				_isBattleing = false;
			}
		}

		#endregion

		#region Interactive method

		/// <summary>
		/// The employ view is built here only when a mineral employ instance exists; otherwise the
		/// base toggle runs. A second call while already in employ mode does nothing.
		/// </summary>
		public override void ToggleEmpoly()
		{
			if (UIEmploy.GetMineraAttackEmployInst() != null)
			{
				if (employState == HeroUIType.employ)
				{
					return;
				}
				curPage.ShowToggle(4);
				curPage.m_ListEmployPosGrid.m_ListGridChild.Clear();
				GridIsEmployMode(true);
				foreach (GameObject item in curPage.m_CurEmployeItemPerfab)
				{
					item.SetActive(false);
				}
				curPage.m_CurrentItemEmployGrid.m_ListGridChild.Clear();
				curPage.m_CurrentItemEmployGrid.Reposition();
				// The grid is repositioned after its children are cleared, and again after
				// UpdateEmployData adds the employ card.
				UpdateEmployData();
				curPage.m_CurrentItemEmployGrid.Reposition();
				employState = HeroUIType.employ;
			}
			else
			{
				base.ToggleEmpoly();
			}
		}

		private void UpdateEmployData()
		{
			curPage.m_CurrentItemEmployGrid.m_ListGridChild.Clear();
			curPage.m_CurrentItemEmployGrid.Reposition();
			//-1时 显示全部 矿场自己的英雄
			int curEmployId = 0;
			if (curPage.curEmployItem != null)
			{
				curEmployId = curPage.curEmployItem.m_employ.member_id;
			}
			for (int i = 0; i < curPage.m_EmployHeros.Count; i++)
			{
				// Old employ cards are destroyed before a new one is made, so the grid ends up
				// holding one employ card.
				UnityEngine.Object.Destroy(curPage.m_EmployHeros[i]);
			}
			curPage.m_EmployHeros.Clear();
			// Callers must make sure an employ instance exists; ToggleEmpoly checks this before
			// calling.
			UIEmploy m_emp = UIEmploy.GetMineraAttackEmployInst().m_employ;
			// The use count resets to 0, and is_dead is derived from hero_live, so a hero with
			// hero_live 0 counts as dead.
			m_emp.cur_use_count = 0;
			m_emp.is_dead = m_emp.hero_live <= 0;
			GameObject m_emp2 = curPage.GetEmployInst(m_emp);
			curPage.m_CurrentItemEmployGrid.AddChild(m_emp2);
			curPage.m_EmployHeros.Add(m_emp2);
			bool issetemploy = false;
			if (UIEmploy.m_SelectedFriendEmpData != null && !m_emp.is_dead)
			{
				issetemploy = true;
			}
			EmployPerfab curem = null;
			// The card becomes the current employ item if friend employ data is set or its member
			// id matches the page's current one (0 when none), and only while the hero is alive.
			if (issetemploy || (m_emp.member_id == curEmployId && !m_emp.is_dead))
			{
				curem = m_emp2.GetComponent<EmployPerfab>();
				curem.m_curEmployData = m_emp.m_member_data[0];
				curPage.curEmployItem = curem;
				curem.UpdateUI(true);
			}
			//判断是否已经下阵 如果雇佣英雄使用了 那么不能选择雇佣兵的下阵
			if (curem != null)
			{
				bool isemploy = false;
				foreach (GameObject item in curPage.m_EmployeItemPerfab)
				{
					MineralAttackHeroItem itembase = item.GetComponent<MineralAttackHeroItem>();
					if (itembase != null)
					{
						if (itembase.m_bIs_employ)
						{
							isemploy = true;
							break;
						}
					}
				}
				// The card's UI flag is true only when some ready-team item is an employ item.
				if (isemploy)
				{
					curem.UpdateUI(true);
				}
				else
				{
					curem.UpdateUI(false);
				}
			}
			if (curPage.m_ScrollView != null)
			{
				// The scroll view is reset once the employ card is in place.
				curPage.m_ScrollView.GetComponent<UIScrollView>().ResetPosition();
			}
		}

		#endregion
	}
}
