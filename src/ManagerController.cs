using Battle;
using UnityEngine;

// Switches between the pages and the battle: the pages call UIToBattle once the battle data is
// set, and the battle's END state calls BattleToUI. The battle covers the page it starts from as a
// page does: hidden while it plays, shown and reopened after it.
public class ManagerController
{
    public const string BATTLE_PREFAB = "Battle/BattleManager";
    private static ManagerController instance;
    public BattleManager battleManager;
    public bool inBattle;
    private GameObject coveredPage;

    public static ManagerController Instance
    {
        get
        {
            if (instance == null)
                instance = new ManagerController();
            return instance;
        }
    }

    public static ManagerController managerView { get { return Instance; } }
    public static ManagerController defultControl { get { return Instance; } }

    // The battle root is the one object tagged "BattleManager"; it is made from its prefab the
    // first time.
    public void UIToBattle()
    {
        if (battleManager == null)
        {
            GameObject battleObject = GameObject.FindWithTag("BattleManager");
            if (battleObject == null)
            {
                battleObject = Object.Instantiate(Resources.Load(BATTLE_PREFAB)) as GameObject;
                battleObject.tag = "BattleManager";
                Object.DontDestroyOnLoad(battleObject);
            }
            battleManager = battleObject.GetComponent<BattleManager>();
        }
        inBattle = true;
        coveredPage = PageManager.GetInstance().m_currentPage;
        if (coveredPage != null) coveredPage.SetActive(false);
        battleManager.gameObject.SetActive(true);
        battleManager.StartBattle();
    }

    public void BattleToUI(bool again)
    {
        inBattle = false;
        if (battleManager != null)
        {
            battleManager.EndBattle();
            battleManager.gameObject.SetActive(false);
        }
        if (coveredPage != null)
        {
            coveredPage.SetActive(true);
            coveredPage.GetComponent<Page>().DoReopen();
            coveredPage = null;
        }
    }
}
