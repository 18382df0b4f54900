/*
 * Hero card in the mineral defend picker. Init stores the hero and turns four flags into one of
 * five MinermiraViodType states. UpdateSelectMask draws the mask, the freeze icon and the level
 * text for that state. On a click, OnClickMain either hands the hero to the select controller's
 * Select or UnSelect, or shows a popup saying why it can't be picked.
 */
using System;
using UnityEngine;

/// <summary>
/// select hero item
/// 需要选择的 英雄
/// </summary>
public class MSDItem : SelectheroItemBase
{
	/// <summary>
	/// 冻结标识
	/// </summary>
	public GameObject m_DongJieIcon;
	/// <summary>
	/// 携带英雄的id;
	/// </summary>
	public MinermiraViosHero m_DefendHero;
	/// <summary>
	/// select type
	/// </summary>
	public MinermiraViodType m_TypedSelect;
	/// <summary>
	/// 选择英雄初始化
	/// </summary>
	/// <param name="ctl"></param>
	/// <param name="dat"></param>
	/// <param name="b"></param>
	/// <param name="a"></param>
	/// <param name="g"></param>
	/// <param name="i"></param>
	public void Init(UI.SelectHeroCtrlBase ctl, object dat, bool b, bool a, bool g, bool i)
	{
		// Defend cards are never marked as employ items.
		m_bIs_employ = false;
		f_SelectCtl = ctl;
		// dat must be a MinermiraViosHero. Its id looks up the UIHero kept in m_HeroData, which
		// OnClickMain later reads for the id and level checks.
		m_DefendHero = (MinermiraViosHero)dat;
		// The flags go to SetItemType in a different order than Init takes them: a becomes
		// is_team_hero and b becomes isInReadyTeam. MSDSelect.CreateObject calls Init(..., true,
		// true, false, false), so a is true and the card becomes Bottom.
		SetItemType(a, b, g, i);
		m_HeroData = UI.UIHero.GetHeroById(m_DefendHero.id);
		InitBaseView();
	}
	/// <summary>
	/// 设置当前item类型
	/// </summary>
	/// <param name="is_team_hero">T 是否为需要选择的英雄</param>
	/// <param name="isInReadyTeam">F 该英雄是否在出征队伍里面</param>
	protected void SetItemType(bool is_team_hero, bool isInReadyTeam, bool isCurMineral, bool isEmployee)
	{
		// The base call always gets false as its third flag. The state is then picked by priority:
		// team card first, then employee, then ready-team membership split by isCurMineral, and
		// otherwise Top_Unselect.
		base.SetItemType(is_team_hero, isInReadyTeam, false);
		if (is_team_hero)
		{
			m_TypedSelect = MinermiraViodType.Bottom;
		}
		else
		{
			if (isEmployee)
			{
				m_TypedSelect = MinermiraViodType.Top_Employ;
			}
			else if (isInReadyTeam)
			{
				if (isCurMineral)
				{
					m_TypedSelect = MinermiraViodType.Top_Select_Cur;
				}
				else
				{
					m_TypedSelect = MinermiraViodType.Top_Select_No_Cur;
				}
			}
			else
			{
				m_TypedSelect = MinermiraViodType.Top_Unselect;
			}
		}
	}
	/// <summary>
	/// 更新CD类型
	/// </summary>
	protected override void UpdateSelectMask()
	{
		switch (m_TypedSelect)
		{
			case MinermiraViodType.Bottom:
				m_ItemMask.SetActive(false);
				m_DongJieIcon.SetActive(false);
				break;
			case MinermiraViodType.Top_Employ:
				m_ItemMask.SetActive(false);
				m_DongJieIcon.SetActive(true);
				// Top_Employ replaces the level number in m_Level with a localized status text.
				this.m_Level.text = LanguageTools.GetText(4623);
				break;
			case MinermiraViodType.Top_Select_Cur:
				// Only a hero picked for this mine gets the mask.
				m_ItemMask.SetActive(true);
				m_DongJieIcon.SetActive(false);
				break;
			case MinermiraViodType.Top_Select_No_Cur:
				m_ItemMask.SetActive(false);
				m_DongJieIcon.SetActive(true);
				//已被其他矿登记
				this.m_Level.text = LanguageTools.GetText(2538);
				break;
			case MinermiraViodType.Top_Unselect:
				m_ItemMask.SetActive(false);
				m_DongJieIcon.SetActive(false);
				break;
		}
	}
	/// <summary>
	/// 上面的英雄下阵
	/// </summary>
	public override void ForTopUnselect()
	{
		// Puts the card back to pickable and redraws it at once.
		m_TypedSelect = MinermiraViodType.Top_Unselect;
		UpdateSelectMask();
	}
	/// <summary>
	/// 主按钮按下
	/// </summary>
	protected override void OnClickMain()
	{
		// Bottom and Top_Select_Cur clicks unselect, Top_Employ does nothing, and
		// Top_Select_No_Cur only shows a popup. Top_Unselect runs its checks in order, and the
		// first match shows a popup and stops: five bottom cards already, hero already in kGetList
		// or chosen as the employ member, level under 35, or id in UIEmploy.m_BattleIDS.
		switch (m_TypedSelect)
		{
			//下部选中
			case MinermiraViodType.Bottom:
				f_SelectCtl.UnSelect(true, m_DefendHero, gameObject);
				break;
			//雇佣英雄 看看信息
			case MinermiraViodType.Top_Employ:
				break;
			//上部选中
			case MinermiraViodType.Top_Select_Cur:
				// The first argument is false for a top card, while a Bottom card passes true.
				f_SelectCtl.UnSelect(false, m_DefendHero, gameObject);
				// The state flips so the next click on this card takes the Top_Unselect branch.
				m_TypedSelect = MinermiraViodType.Top_Unselect;
				break;
			//上部未选中 被其他矿洞选择
			case MinermiraViodType.Top_Select_No_Cur:
				//该英雄已被其他矿松登记
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(2502));
				break;
			//上部未选中 可以被选择
			case MinermiraViodType.Top_Unselect:
				//判斷隊伍是否可以選擇
				if (f_SelectCtl.m_dictedBottomTeamHeros.Count >= 5)
				{
					BoxManager.CreatePopupTextBox(LanguageTools.GetText(2031));
				}
				else if (f_SelectCtl.kGetList.Contains(m_HeroData.ID) || (UI.SelectHeroPageBase.m_SelectedEmploy != null && UI.SelectHeroPageBase.m_SelectedEmploy.member_id == m_HeroData.ID))
				{
					BoxManager.CreatePopupTextBox(LanguageTools.GetText(4629));
				}
				else if (m_HeroData.Level < 35)
				{
					BoxManager.CreatePopupTextBox(string.Format(LanguageTools.GetText(2501), 35));
				}
				else if (UI.UIEmploy.m_BattleIDS.Contains(m_DefendHero.id))
				{
					BoxManager.CreatePopupTextBox(LanguageTools.GetText(4623));
				}
				else
				{
					// Reached only when no check matched. Example: a level 40 hero, 4 bottom cards
					// and no other match gets selected and counts as picked for this mine.
					f_SelectCtl.Select(m_DefendHero, gameObject);
					m_TypedSelect = MinermiraViodType.Top_Select_Cur;
				}
				break;
		}
	}
}
