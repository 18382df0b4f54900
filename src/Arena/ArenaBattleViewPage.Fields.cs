/*
 * Gives the names ArenaBattleViewCtrl reads as read-only aliases over the page's own widget
 * fields. battleIcon and battleState are the only widgets held directly. BattleItem dereferences
 * itemTran, so it fails when that field is null.
 */
using UnityEngine;

namespace Arena
{
    // The names ArenaBattleViewCtrl and its states read the page's widgets by.
    public partial class ArenaBattleViewPage
    {
        public UISprite battleIcon;
        public UILabel battleState;

        public ArenaPage configData { get { return arenaPage; } }
        public UILabel battleTime { get { return Label_Time; } }
        public UILabel battleTitle { get { return Label_Round; } }
        public Transform ListRoot { get { return tran; } }
        public GameObject BattleItem { get { return itemTran.gameObject; } }
        public GameObject btnLeft { get { return ScrollBarLeft; } }
        public GameObject btnRight { get { return ScrollBarRight; } }
    }
}
