/*
 * Page for choosing PVP defending heroes. Opening creates a new PVPSetDefendCtrl and clears the
 * shared static hero data before the base open runs. Closing cleans the controller's items before
 * the base close. The Show methods switch the controller's hero type filter.
 */
using UnityEngine;
using Script.Controller.UI.SelectHeroController;
using Script.Controller.UI.SelectHeroController.SelectHeroState;
using UI;

/// <summary>
/// PVP防守英雄选择界面
/// </summary>
public class PVPSetDefendPage : SelectHeroPageBase {

	public PVPSetDefendPage() : base()
	{
	}

	protected override void DoOpen()
	{
        // 创建英雄选择页面的控制器
        this.m_SelectHeroCtrl = new PVPSetDefendCtrl(this);
        SelectHeroPageBase.sHeroData = null;

        base.DoOpen();
        Debug.Log("Enter");
	}

	protected override void DoClose()
	{
        // Items are cleaned first, before the base close runs.
        this.m_SelectHeroCtrl.CleanAllItems();

		base.DoClose();
	}
    /// <summary>
    /// 全部
    /// </summary>
    public void ShowAll()
    {
        this.m_SelectHeroCtrl.ChangeType(SelectHeroType.SHT_All);
    }
    /// <summary>
    /// 骑兵
    /// </summary>
    public void ShowQian()
    {
        this.m_SelectHeroCtrl.ChangeType(SelectHeroType.SHT_Qian);
    }
    /// <summary>
    /// 步兵
    /// </summary>
    public void ShowZhong()
    {
        this.m_SelectHeroCtrl.ChangeType(SelectHeroType.SHT_Zhong);
    }
    /// <summary>
    /// 弓兵
    /// </summary>
    public void ShowHou()
    {
        this.m_SelectHeroCtrl.ChangeType(SelectHeroType.SHT_Hou);
    }
    public override void ResetGridViewToTop()
    {
        UIPanel panel = GridViewHero.GetComponentInParent<UIPanel>();
        // Fixed clip offset and panel position scroll the hero grid back to its top.
        panel.clipOffset = new Vector2(0, 96);
        panel.transform.localPosition = new Vector3(-300f, 275f, 0);
    }
}
