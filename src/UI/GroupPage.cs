/*
 * On open, a player in no union asks for the union list; on success the list is stored and the
 * join window redrawn. Refresh redraws the join window and, only while it is active, the worship
 * window.
 */
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;

namespace UI
{
    public class GroupPage : Page
    {
        public PartInGroupWindow partInGroupWindow;
        public WorshipWindow worshipWindow;

        // A player in no union is shown the unions to apply to.
        protected override void DoOpen()
        {
            if (!StaticData.cho.cpw)
            {
                UnionData.SearchUnion(OnSearchUnion);
            }
        }

        private void OnSearchUnion(Packet packet, bool success)
        {
            if (success)
            {
                // A failed search leaves the stored list and the window as they were.
                StaticData.cho.SetUnionList((SCSearchUnion)packet.csb);
                partInGroupWindow.Refresh();
            }
        }

        public void Refresh()
        {
            partInGroupWindow.Refresh();
            if (worshipWindow.gameObject.activeSelf)
            {
                worshipWindow.Refresh();
            }
        }
    }
}
