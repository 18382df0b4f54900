using UnityEngine;

using UI;
/// <summary>
/// 进攻页面
/// </summary>
public partial class MineralSelectAttackPage : SelectHeroPageBase
{
	/// <summary>
	/// 等级标签
	/// </summary>
	public GameObject m_LableLevel;
	/// <summary>
	/// 当前列表
	/// </summary>
	public SimpleGrid m_HerosGrid;
	/// <summary>
	/// 雇佣确认框
	/// </summary>
	public GameObject m_EmployeeSure;
	/// <summary>
	/// 刷新
	/// </summary>
	public GameObject m_BtnFlsh;
	/// <summary>
	/// 雇佣按钮
	/// </summary>
	public GameObject m_BtnEmploy;
	/// <summary>
	/// 说明标签
	/// </summary>
	public UILabel m_DesLabel;

	protected override void DoOpen()
	{
		ctl = new MineralSelectAttackCtrl(this);
		// The ally choice is cleared each time the page opens, so it never carries over from an
		// earlier visit.
		SelectHeroPageBase.m_SelectedEmploy = null;
	}

	protected override void DoClose()
	{
		// Marks the attack data to be refreshed on the next visit before the items are destroyed.
		StaticData.d_mine_data.is_refresh_attack = true;
		ctl.CleanAllItems();
		base.DoClose();
	}
	#region 接口调用

	public void BattleSetEmployBegin(UIHero hero)
	{
		(ctl as MineralSelectAttackCtrl).EmployBattleBegin(hero);
	}
	/// <summary>
	/// 打开所有英雄类型
	/// </summary>
	public void ShowAll()
	{
		ctl.ChangeType(SelectHeroType.SHT_All);
	}
	/// <summary>
	/// 打开前排英雄类型
	/// </summary>
	public void ShowQian()
	{
		ctl.ChangeType(SelectHeroType.SHT_Qian);
	}
	/// <summary>
	/// 打开中排英雄类型
	/// </summary>
	public void ShowZhong()
	{
		ctl.ChangeType(SelectHeroType.SHT_Zhong);
	}
	/// <summary>
	/// 打开后排英雄类型
	/// </summary>
	public void ShowHou()
	{
		ctl.ChangeType(SelectHeroType.SHT_Hou);
	}
	/// <summary>
	/// 打开雇佣英雄类型
	/// </summary>
	public void ShowEmploy()
	{
		ctl.ChangeType(SelectHeroType.SHT_Employ);
	}

	/// <summary>
	/// 隐藏 雇佣按钮
	/// </summary>
	public void HideEmployBtn()
	{
		m_BtnFlsh.SetActive(false);
		m_BtnEmploy.SetActive(false);
	}
	//ShowEmployBtn
	public void ShowEmployBtn()
	{
		m_BtnEmploy.SetActive(true);
	}
	//ResetGridViewToTop    
	public override void ResetGridViewToTop()
	{
		UIPanel m_panel = m_ScrlGrid.GetComponentInParent<UIPanel>();
		// Fixed offset and position that put the scroll grid back at its top.
		m_panel.clipOffset = new Vector2(0, 96);
		m_panel.transform.localPosition = new Vector3(-300, 275, 0);
	}

	#endregion
}
