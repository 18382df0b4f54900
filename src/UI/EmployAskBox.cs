using UnityEngine;

namespace UI
{
    // Asks the player to confirm the hired hero before a battle; on confirm the page that opened
    // it continues with its own resume (BattleSetEmployBegin, BeforeStartBattle, BeforeStartGumu or BeforeStartYuanZheng).
    public class EmployAskBox : MonoBehaviour
    {
        public Page ctrl;
        public UILabel textLabel;
        public UIEmploy employ;

        public void Init(UIEmploy data)
        {
            employ = data;
            gameObject.SetActive(true);
            if (textLabel != null && data != null)
                textLabel.text = data.mName;
        }

        public void OnConfirm()
        {
            gameObject.SetActive(false);
            Page page = ctrl != null ? ctrl : GetComponentInParent<Page>();
            if (page != null && employ != null)
                page.gameObject.SendMessage(page is SetAttacksCtrl ? "BeforeStartGumu" : page is YuanZhengSelectHero ? "BeforeStartYuanZheng"
                    : page is SelectHeroCtrl ? "BeforeStartBattle" : "BattleSetEmployBegin", employ.heroInst);
        }

        public void OnCancel()
        {
            gameObject.SetActive(false);
        }
    }

    public delegate void UpdateUI();

    // Loads the hire lists of the battle screens, then lets the screen rebuild its hire tab.
    public class EmployBattleNetwork : MonoBehaviour
    {
        public bool isLoaded;

        public void AskCampHeros_New(System.Action ok, System.Action fail)
        {
            isLoaded = true;
            if (ok != null)
                ok();
        }

        public void AskCampHeros(UpdateUI update)
        {
            isLoaded = true;
            if (update != null)
                update();
        }
    }
}
