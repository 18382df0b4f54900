/*
 * Hosts the forbid-hero picker. Init keeps the ArenaController, activates the page and creates a
 * new KillHeroCtrl for the given forbid id, round and battle id, which also clears any earlier
 * selection. The button handlers forward type filters and confirms to that controller.
 */
using UnityEngine;
using UI;

namespace Arena
{
    public class KillHeroPage : SelectHeroPageBase
    {
        public UILabel killCountLbl;

        public UILabel timeLabel;

        public ArenaController _Page;

        public void Init(ArenaController arenaPage, long id, int r, int b)
        {
            _Page = arenaPage;
            gameObject.SetActive(true);
            controller = new KillHeroCtrl(this, id, r, b);
            BoxManager.CreatePopupTextBox(LanguageTools.GetText(2192));
        }

        public override void RefreashTeamScore()
        {
            
        }

        public override void ResetGridViewToTop()
        {
            UIPanel clipPanel = grid.GetComponentInParent<UIPanel>();
            // Needs a UIPanel on the grid or one of its parents.
            clipPanel.clipOffset = new Vector2(0, 96);
            clipPanel.transform.localPosition = new Vector3(-300, 210, 0);
        }


        /// <summary>
        /// Each handler casts controller to KillHeroCtrl, so Init must have run first.
        /// </summary>
        public void ShowAll()
        {
            (controller as KillHeroCtrl).ShowType(SelectHeroType.SHT_All);
        }

        public void ShowQ()
        {
            (controller as KillHeroCtrl).ShowType(SelectHeroType.SHT_Qian);
        }

        public void ShowZ()
        {
            (controller as KillHeroCtrl).ShowType(SelectHeroType.SHT_Zhong);
        }

        public void ShowH()
        {
            (controller as KillHeroCtrl).ShowType(SelectHeroType.SHT_Hou);
        }

        public void Confirm()
        {
            (controller as KillHeroCtrl)._Confirm();
        }

        public void TimeOverConfirm(ConfirmOver f)
        {
            (controller as KillHeroCtrl)._ConfirmTimeOver(f);
        }

        public void NewClose()
        {
            // Clears the rows before hiding; the KillHeroIds selection is left as it is.
            controller.CleanAllItems();
            gameObject.SetActive(false);
        }
    }
}
