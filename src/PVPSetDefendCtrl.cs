/*
 * Runs the PVP defending-hero selection screen: it wires up a selection state machine and builds
 * two hero grids. The constructor registers the create, idle, change-type, select and unselect
 * states, with create as the default. It then loads the deduplicated defend list from StaticData
 * into m_HeroIDList. The top grid shows every hero with IsHaveMercenary and marks those already in
 * that list; the bottom grid shows the listed heroes ordered by m_Pri_Order. Select and UnSelect
 * record the hero, the item and the show/hide flags, then set a flag on the idle state only when
 * idle is the current state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Script.Controller.UI.SelectHeroController;
using Script.Controller.UI.SelectHeroController.SelectHeroState;
using UI;

/// <summary>
/// 选英雄页面
/// </summary>
public class PVPSetDefendCtrl : UI.SelectHeroCtrlBase
{

    public int m_HeroIDForSelect = 0;
    
    public int m_HeroIDForName = 0;
    
    public int m_LastSelectHeroID = 0;

    public CopyData m_BossHeroCopyData = null;
    /// <summary>
    /// Set by Select and UnSelect: true for the two Employ item types.
    /// </summary>
    public bool m_Running_Show = false;
    /// <summary>
    /// Set by Select and UnSelect: true for the two Bottom item types.
    /// </summary>
    public bool m_Running_Hide = false;
    
    /// <summary>
    /// Hero and grid item from the most recent Select or UnSelect call.
    /// </summary>
    public UIHero m_UIHero = null;
    public GameObject m_SelectItem = null;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="page"></param>
    public PVPSetDefendCtrl(PVPSetDefendPage page) :
        base(page)
    {
		m_Page.ShowTypeBtn(m_GoShowTypeBtn);
		//进入状态机
		
		SelectHeroCreateBase selectHeroCreate = new SelectHeroCreateBase(
		StateID.UI_SELECT_HERO_CREATE,this);
		
		// The create state is added first and made the default, so the machine starts there.
		m_SelectHeroFsm.AddState(selectHeroCreate);
		m_SelectHeroFsm.SetDefaultState(selectHeroCreate);
		m_SelectHeroFsm.AddState(new SelectHeroIdleBase(StateID.UI_SELECT_HERO_IDLE,this));
		m_SelectHeroFsm.AddState(new SelectHeroChangeTypeBase(StateID.UI_SELECT_HERO_CHANGETYPE,this));
		m_SelectHeroFsm.AddState(new PVPSDSelect(StateID.UI_SELECT_HERO_SELECT,this));
		m_SelectHeroFsm.AddState(new PVPSDUnselect(StateID.UI_SELECT_HERO_UNSELECT,this));

        // This override ignores its type argument, so the 0 has no effect.
        m_HeroIDList = GetHeroIDList(0);
    }
    /// <summary>
    /// 防守英雄ID列表(去除重复)
    /// </summary>
    public override List<int> GetHeroIDList(int type)
    {
        // Keeps first occurrences in their order, so [3,5,3,7] becomes [3,5,7].
        List<int> list_id = new List<int>();
        foreach (int tmpHeroID in StaticData.PvpDefendHeroIDList)
        {
            if (!list_id.Contains(tmpHeroID))
            {
                list_id.Add(tmpHeroID);
            }
        }
        // Writes the deduplicated list back, so StaticData and m_HeroIDList end up holding the
        // same list instance.
        StaticData.PvpDefendHeroIDList = list_id;
        return StaticData.PvpDefendHeroIDList;
    }
    /// <summary>
    /// on Create all top hero items
    /// </summary>
    /// <returns></returns>
    public override void CreateAllTopHeroItems()
    {
        List<UIHero> list_hero = new List<UIHero>();
        foreach (UIHero tmpHero in StaticData.HeroDataList)
        {
            if (tmpHero.IsHaveMercenary)
            {
                list_hero.Add(tmpHero);
            }
        }
        // Sorting happens before instancing, so grid children are added in CompHeros order.
        list_hero.Sort(CompHeros);
        foreach (UIHero uiHero in list_hero)
        {
            GameObject tmpObj = GameObject.Instantiate(m_Page.PrefabHeroItem) as GameObject;

            PVPSDItem tmpItemCtrl = tmpObj.GetComponent<PVPSDItem>();
            // An object whose prefab lacks PVPSDItem is still added to the grid and to m_List,
            // just uninitialized.
            if (tmpItemCtrl != null)
            {

                // The third Init argument is true only for heroes already in the defend list; the
                // fourth is false here and true in CreateBottomTeamItems.
                if (m_HeroIDList.Contains(uiHero._Id))
                {
                    tmpItemCtrl.Init(this, uiHero, true, false);
                }
                else
                {
                    tmpItemCtrl.Init(this, uiHero, false, false);
                }

            }
            
            m_Page.GridViewHero.AddChild(tmpObj);
            m_List.Add(tmpObj);
            // The object name holds the hero ID, which CompItem parses back when sorting.
            tmpObj.name = uiHero._Id.ToString();
            ShowGameObject(m_GoShowTypeBtn,uiHero._Type,tmpObj);
        }

    }
    /// <summary>
    /// 下方表位置显示的列表
    /// </summary>
    public override void CreateBottomTeamItems()
    {
        foreach (int tmpHeroID in m_HeroIDList)
        {
            UIHero tmpHero = UIHero.GetHeroById(tmpHeroID);
            // IDs with no hero, or whose hero lacks IsHaveMercenary, are skipped, so the bottom
            // grid can be shorter than m_HeroIDList.
            if (tmpHero != null && tmpHero.IsHaveMercenary)
            {
                GameObject tmpObj = GameObject.Instantiate(m_Page.PrefabHeroItem) as GameObject;

                PVPSDItem tmpItemCtrl = tmpObj.GetComponent<PVPSDItem>();
                // Unlike the top grid, objects without PVPSDItem are neither parented nor tracked
                // here.
                if (tmpItemCtrl != null)
                {
                    tmpObj.transform.parent = m_Page.GridViewHero2;
                    // Assigning transform.parent keeps the world transform, so the local scale is
                    // reset after reparenting.
                    tmpObj.transform.localScale = Vector3.one;
                    tmpItemCtrl.Init(this, tmpHero, false, true);
                    m_BottomTeamList.Add(tmpObj);
                    tmpObj.name = tmpHero._Id.ToString();
                    tmpObj.SetActive(true);
                }
            }
        }
        // Sorting must come before placement, because slot i takes GetTeamPosition(i).
        m_BottomTeamList.Sort(CompItem);
        int tmp_count = m_BottomTeamList.Count;
        for (int i = 0; i < tmp_count; i++)
        {
            m_BottomTeamList[i].transform.localPosition = GetTeamPosition(i);
        }
    }

    //排序
    private int CompItem(GameObject objectA, GameObject objectB)
    {
        try
        {
            // A non-numeric name or an unknown ID throws; the exception is logged and the pair
            // compares as equal.
            int a = UIHero.GetHeroById(int.Parse(objectA.name)).m_Pri_Order;
            int b = UIHero.GetHeroById(int.Parse(objectB.name)).m_Pri_Order;
            return a.CompareTo(b);
        }
        catch (Exception e)
        {
            Debug.Log("[ERROR] " + e);
            return 0;
        }
    }
    public override void _RightBottomBtn()
    {
        UI.Pvp.IsForce = true;
        CleanAllItems();
        m_Page.Close();
    }

    public override void Select(object type, object uIHero, object obj)
    {
        // Bottom types set m_Running_Hide and Employ types set m_Running_Show; any unmatched value
        // leaves both flags unchanged.
        switch ((SelectHeroItemBaseType)(int)type)
        {
            case SelectHeroItemBaseType.Bottom_Select_Employ:
                m_Running_Hide = true;
                m_Running_Show = true;
                break;
            case SelectHeroItemBaseType.Bottom_Select_No_Employ:
                m_Running_Hide = true;
                m_Running_Show = false;
                break;
            case SelectHeroItemBaseType.Top_Select_Employ:
                m_Running_Hide = false;
                m_Running_Show = true;
                break;
            case SelectHeroItemBaseType.Top_Select_No_Employ:
                m_Running_Hide = false;
                m_Running_Show = false;
                break;
            case SelectHeroItemBaseType.Top_Unselect:
                m_Running_Hide = false;
                m_Running_Show = false;
                break;
            default:
                break;
        }
        m_UIHero = (UIHero)uIHero;
        m_SelectItem = (GameObject)obj;
        // Only the idle state receives the add flag; in any other state the call just records the
        // hero and item.
        if (m_SelectHeroFsm.GetCurrentStateID() == StateID.UI_SELECT_HERO_IDLE)
        {
            ((SelectHeroIdleBase)m_SelectHeroFsm.GetCurrentState()).m_AddFlag=true;
        }
    }
    public override void UnSelect(object type, object uIHero, object obj)
    {
        // Uses the same flag mapping as Select.
        switch ((SelectHeroItemBaseType)(int)type)
        {
            case SelectHeroItemBaseType.Bottom_Select_Employ:
                m_Running_Hide = true;
                m_Running_Show = true;
                break;
            case SelectHeroItemBaseType.Bottom_Select_No_Employ:
                m_Running_Hide = true;
                m_Running_Show = false;
                break;
            case SelectHeroItemBaseType.Top_Select_Employ:
                m_Running_Hide = false;
                m_Running_Show = true;
                break;
            case SelectHeroItemBaseType.Top_Select_No_Employ:
                m_Running_Hide = false;
                m_Running_Show = false;
                break;
            case SelectHeroItemBaseType.Top_Unselect:
                m_Running_Hide = false;
                m_Running_Show = false;
                break;
            default:
                break;
        }
        m_UIHero = (UIHero)uIHero;
        m_SelectItem = (GameObject)obj;
        // Sets m_RemoveFlag on the idle state instead of m_AddFlag.
        if (m_SelectHeroFsm.GetCurrentStateID() == StateID.UI_SELECT_HERO_IDLE)
        {
            ((SelectHeroIdleBase)m_SelectHeroFsm.GetCurrentState()).m_RemoveFlag = true;
        }
    }
}
