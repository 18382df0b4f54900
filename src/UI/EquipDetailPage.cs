/*
 * A page that shows one of three sub-window layouts, chosen by the "status" option. With 0 only
 * the detail window is shown. With 1 the detail window sits to the left and the craft window to
 * the right. With 2 only the soul stone window is shown. DoOpen reads the hero, equip and status
 * values and, for status 1, the craft tab ids from opt. SaveOptString writes them back in the same
 * keys, so reopening restores the same layout. SubWindowOut and SubWindowHide tween between
 * layouts 0 and 1 and keep status in step, and clicking the black mask closes the page.
 */
using UnityEngine;
using UI;
using NetWork.Layer;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;

namespace UI
{
public class EquipDetailPage : Page
{
	public GameObject equipDetailWindow;
	public GameObject equipCraftWindow;
    public GameObject soulStoneWindow;
	public GameObject blackMask;

    private float detailShowPositionX = 0;
	/// <summary>
	/// Offset used for layout 1: the detail window goes to -205 and the craft window to +205 on x.
	/// </summary>
	private float detailHidePositionX = 205;

	private float detailShowPositionY = 0;
	/// <summary>
	/// Set by DoOpen for each layout and flipped by OnSubWindowTweenDone.
	/// </summary>
	private bool isDetailHided = false;

	private int heroId = -1;
	private int equipIndex = -1;
	private int equipId = -1;

    /// <summary>
    /// Layout code 0, 1 or 2, the same values DoOpen reads from the "status" option and
    /// SaveOptString writes back.
    /// </summary>
    private int status;

    public TweenScale detailBGTween;
    public TweenScale craftBGTween;
    public TweenAlpha blackMaskTween;

    public void SetStatus(int s)
    {
        status = s;
    }

	public int GetHeroId()
	{
		return heroId;
	}

	void Start()
	{
		// Any click on the mask closes the whole page through OnCloseTrigged.
		UIEventListener.Get (blackMask).onClick = OnBGClick;
	}
	
	void Update()
	{
		
	}

	private void OnBGClick(GameObject go)
	{
        OnCloseTrigged(go);
	}

    public override void OnCoverPageRemove()
    {
        
    }

    protected override void SaveOptString()
    {
        // Tab ids are stored as "tabcount" plus "tab1".."tabN". For example, tabs [101, 205] give
        // tabcount=2, tab1=101, tab2=205, which DoOpen reads back in the same order.
        opt["status"] = status.ToString();
        opt["heroid"] = heroId.ToString();
        opt["equipindex"] = equipIndex.ToString();
        opt["equipid"] = equipId.ToString();
        if (status == 1)
        {
            List<int> list = equipCraftWindow.GetComponent<EquipCraftWindow>().GetCurrentTopBarIdList();
            opt["tabcount"] = list.Count.ToString();
            for (int i = 0; i < list.Count; i++)
            {
                string tabIndex = "tab" + (i + 1).ToString();
                opt[tabIndex] = list[i].ToString();
            }
        }
    }

    protected override void DoClose()
    {
        GuideManager.instance.HideGuide();
    }

	protected override void DoOpen ()
	{
		//获取英雄装备栏目的目标location
        foreach (KeyValuePair<string, string> kv in opt)
        {
            if (kv.Key == "heroid")
            {
                heroId = System.Convert.ToInt32(kv.Value);
            }
            else if (kv.Key == "equipindex")
            {
                equipIndex = System.Convert.ToInt32(kv.Value);
            }
            else if (kv.Key == "equipid")
            {
                equipId = System.Convert.ToInt32(kv.Value);
            }
        }

        // A status other than "0", "1" or "2" leaves the sub-windows as they already are.
        if (opt["status"] == "0")
        {
            status = 0;
            isDetailHided = false;
            equipDetailWindow.transform.localPosition = new Vector3(detailShowPositionX, detailShowPositionY, 0);
            equipCraftWindow.transform.localPosition = new Vector3(detailShowPositionX, detailShowPositionY, 0);
            equipDetailWindow.SetActive(true);
            equipCraftWindow.SetActive(false);
            soulStoneWindow.SetActive(false);
            equipDetailWindow.GetComponent<EquipDetailWindow>().Init(equipId, heroId, equipIndex);
        }
        else if (opt["status"] == "1")
        {
            status = 1;
            isDetailHided = true;
            // Positions are set directly with no tween; they match the end points that
            // SubWindowOut tweens to.
            equipDetailWindow.transform.localPosition = new Vector3(-detailHidePositionX, detailShowPositionY, 0);
            equipCraftWindow.transform.localPosition = new Vector3(detailHidePositionX, detailShowPositionY, 0);
            equipDetailWindow.SetActive(true);
            equipCraftWindow.SetActive(true);
            soulStoneWindow.SetActive(false);

            equipDetailWindow.GetComponent<EquipDetailWindow>().Init(equipId, heroId, equipIndex);

            // Reads the tabcount and tab1..tabN keys in the format SaveOptString writes; a missing
            // tab key fails the conversion here.
            int tabCount = System.Convert.ToInt32(opt["tabcount"]);
            List<int> list = new List<int>();
            for (int i = 0; i < tabCount; i++)
            {
                string tabIndex = "tab" + (i + 1).ToString();
                int tabEquipId = System.Convert.ToInt32(opt[tabIndex]);
                list.Add(tabEquipId);
            }
            equipCraftWindow.GetComponent<EquipCraftWindow>().Init(list);
        }
        else if (opt["status"] == "2")
        {
            status = 2;
            isDetailHided = false;
            equipDetailWindow.SetActive(false);
            equipCraftWindow.SetActive(false);
            soulStoneWindow.SetActive(true);
            soulStoneWindow.transform.localPosition = new Vector3(detailShowPositionX, detailShowPositionY, 0);
            soulStoneWindow.transform.localPosition = new Vector3(detailShowPositionX, detailShowPositionY, 0);
            // The soul stone window is set up from the hero id only; the equip values are not used
            // in this layout.
            soulStoneWindow.GetComponent<SoulStoneDetailWindow>().Init(heroId);
        }

        //处理toolar和下封
        if (opt.ContainsKey("istopbarshow"))
        {
            if (opt["istopbarshow"] == "0")
            {
                PageManager.GetInstance().topBarPage.Hide();
            }
            else
            {
                PageManager.GetInstance().topBarPage.Show();
            }
        }
        else
        {
            PageManager.GetInstance().topBarPage.Hide();
        }

		if (opt.ContainsKey ("issildershow")) {
			if (opt["issildershow"] == "0") 
			{
				PageManager.GetInstance().bottomSlider.Hide();
			}
			else
			{
				PageManager.GetInstance().bottomSlider.Show();
			}
		}
		else
		{
			PageManager.GetInstance().bottomSlider.Hide();
		}
	}

	void OnEnable()
	{

	}

    void OnDisable()
    {

    }

	public void OnCloseTrigged(GameObject go)
	{
		Close ();
	}

	/// <summary>
	/// Slides the detail window left and the craft window right from the centre, then sets status
	/// to 1.
	/// </summary>
	public void SubWindowOut()
	{
		// Both windows must be active first, or their tweens would not run.
		equipDetailWindow.SetActive (true);
		equipCraftWindow.SetActive (true);

		equipDetailWindow.GetComponent<TweenPosition> ().from = new Vector3 (detailShowPositionX, detailShowPositionY, 0);
		equipDetailWindow.GetComponent<TweenPosition> ().to = new Vector3 (-detailHidePositionX, detailShowPositionY, 0);
		equipDetailWindow.GetComponent<TweenPosition> ().duration = 0.3f;
        equipDetailWindow.GetComponent<TweenPosition>().ResetToBeginning();
		equipDetailWindow.GetComponent<TweenPosition> ().enabled = true;

		equipCraftWindow.GetComponent<TweenPosition> ().from = new Vector3 (detailShowPositionX, detailShowPositionY, 0);
		equipCraftWindow.GetComponent<TweenPosition> ().to = new Vector3 (detailHidePositionX, detailShowPositionY, 0);
		equipCraftWindow.GetComponent<TweenPosition> ().duration = 0.3f;
        // Drops the deactivate callback that SubWindowHide adds, so the craft window is not hidden
        // when this slide-out ends.
        equipCraftWindow.GetComponent<TweenPosition>().onFinished.Clear();
        equipCraftWindow.GetComponent<TweenPosition>().ResetToBeginning();
		equipCraftWindow.GetComponent<TweenPosition> ().enabled = true;

        status = 1;
	}

	/// <summary>
	/// The reverse of SubWindowOut: both windows return to the centre, status goes to 0, and the
	/// detail window is refreshed.
	/// </summary>
	public void SubWindowHide()
	{
		equipDetailWindow.GetComponent<TweenPosition> ().from = new Vector3 (-detailHidePositionX, detailShowPositionY, 0);
		equipDetailWindow.GetComponent<TweenPosition> ().to = new Vector3 (detailShowPositionX, detailShowPositionY, 0);
		equipDetailWindow.GetComponent<TweenPosition> ().duration = 0.3f;
        equipDetailWindow.GetComponent<TweenPosition>().ResetToBeginning();
		equipDetailWindow.GetComponent<TweenPosition> ().enabled = true;

		equipCraftWindow.GetComponent<TweenPosition> ().from = new Vector3 (detailHidePositionX, detailShowPositionY, 0);
		equipCraftWindow.GetComponent<TweenPosition> ().to = new Vector3 (detailShowPositionX, detailShowPositionY, 0);
		equipCraftWindow.GetComponent<TweenPosition> ().duration = 0.3f;
        // Deactivates the craft window only after its return tween finishes. SubWindowOut clears
        // this callback again.
        EventDelegate.Add(equipCraftWindow.GetComponent<TweenPosition>().onFinished, delegate()
            {
                equipCraftWindow.SetActive(false);                
            });
        // ResetToBeginning followed by enabling the tween restarts the tween from its new start
        // position.
        equipCraftWindow.GetComponent<TweenPosition>().ResetToBeginning();
        equipCraftWindow.GetComponent<TweenPosition>().enabled = true;
        

        status = 0;

        equipDetailWindow.GetComponent<EquipDetailWindow>().Refresh();
	}

	/// <summary>
	/// Flips isDetailHided on each call; the craft window is deactivated only when the flip lands
	/// on true.
	/// </summary>
	public void OnSubWindowTweenDone()
	{
		isDetailHided = !isDetailHided;

		if(isDetailHided)
		{
			equipCraftWindow.SetActive(false);
		}
	}
}
}
