/*
 * The expedition hero selection page creates the expedition control when it opens and clears any
 * mercenary chosen earlier. It reads the selection limit from the copynum argument and forwards
 * the filter buttons and the mercenary battle start to the control.
 */
using UnityEngine;
using UI;

public partial class SelectHeroExpditionPage : SelectHeroPageBase {

	public UILabel labCanSelectNum;
	public int limitNum;
	public GameObject beginBtn;
	public SimpleGrid gGrid;
	public GameObject m_objViewTeamBtn;
	public GameObject m_EmployUISpr;
	public GameObject m_EmployUIBtn;

	protected override void DoOpen ()
	{
		m_Ctrl = new SelectHeroExpeditionCtrl(this);
		SelectHeroPageBase.m_EmploySelectedHero = null;
		Debug.Log("Enter");
		// Convert.ToInt32 throws if copynum is missing or not numeric, and a missing key also
		// throws from the indexer.
		limitNum = System.Convert.ToInt32(uiArgs["copynum"]);
	}

	protected override void DoClose ()
	{
		m_Ctrl.CleanAllItems();
		base.DoClose ();
	}

	void Start () {
		// Runs after DoOpen, so limitNum is already set when it is formatted into the label.
		labCanSelectNum.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4169),limitNum);
	}

	public void ShowAll () {
		this.m_Ctrl.ChangeType(SelectHeroType.SHT_All);
	}
	
	public void ShowQian () {
		this.m_Ctrl.ChangeType(SelectHeroType.SHT_Qian);
	}
	
	public void ShowZhong () {
		this.m_Ctrl.ChangeType(SelectHeroType.SHT_Zhong);
	}
	
	public void ShowHou () {
		this.m_Ctrl.ChangeType(SelectHeroType.SHT_Hou);
	}
	public void ShowEmploy(){
		this.m_Ctrl.ChangeType(SelectHeroType.SHT_Employ);
	}

	public void HideEmployBtn()
	{
		m_EmployUIBtn.SetActive(false);
		m_EmployUISpr.SetActive(false);
	}

	public void ShowEmployBtn()
	{
		// Shows only the sprite. The button hidden by HideEmployBtn stays hidden.
		m_EmployUISpr.SetActive(true);
	}

	/// <summary>
	/// Hands the leader's chosen hero to the expedition control. m_Ctrl must be the
	/// SelectHeroExpeditionCtrl created in DoOpen.
	/// </summary>
	public void BattleSetEmployBegin(UIHero leaderSelectedHero)
	{
		((SelectHeroExpeditionCtrl)m_Ctrl).EmployBattleBegin(leaderSelectedHero);
	}

	public override void ResetGridViewToTop ()
	{
		UIPanel tempPanel = this.m_givDetailsView.GetComponentInParent<UIPanel>();
		tempPanel.clipOffset = new Vector2(0,96);
		// Fixed clip offset and panel position that bring the details grid back to its top.
		tempPanel.transform.localPosition = new Vector3(-300,275,0);
	}
}
