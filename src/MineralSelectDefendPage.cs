/*
 * Page for choosing mineral defenders. Each open builds a new MineralSelectDefendCtrl, each close
 * clears its items and sets StaticData.MineralData.IsMineralInvoked, and the Show buttons switch
 * the hero type filter.
 */
using UnityEngine;
using UI;

public class MineralSelectDefendPage : SelectHeroPageBase
{

    #region Var

    public UILabel hintLabel;

    #endregion

    #region functions

    public MineralSelectDefendPage()
        : base()
    {

    }

    protected override void DoOpen()
    {
        selectCtrl = new MineralSelectDefendCtrl(this);
    }

    protected override void DoClose()
    {
        Debug.Log("Close");
        selectCtrl.CleanAllItems();
        StaticData.MineralData.IsMineralInvoked = true;
    }

    public void ShowAll()
    {
        selectCtrl.ChangeType(SelectHeroType.SHT_All);
    }

    public void ShowQian()
    {
        selectCtrl.ChangeType(SelectHeroType.SHT_Qian);
    }

    public void ShowZhong()
    {

        selectCtrl.ChangeType(SelectHeroType.SHT_Zhong);
    }

    public void ShowHou()
    {
        selectCtrl.ChangeType(SelectHeroType.SHT_Hou);
    }

    public override void ResetGridViewToTop()
    {
        UIPanel pan = topHeroGrid.GetComponentInParent<UIPanel>();
        // Puts the top grid's scroll panel back at a fixed clip offset and position.
        pan.clipOffset = new Vector2(0, 96);
        pan.gameObject.transform.localPosition = new Vector3(-300, 275, 0);
    }

    #endregion
}
