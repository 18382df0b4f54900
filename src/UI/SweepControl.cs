/*
 * Builds the sweep page's options string and, on open, parses it back to send the sweep request;
 * the reply updates the user data and stacks one loot block per battle down the grid.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using UnityEngine;

namespace UI
{
    // The "SweepResult" page: sweeps the stage its options name (10032), then lays out one loot block per
    // sweep and applies the player's new state and the attempts used.
    public class SweepControl : Page
    {
        public SweepLast lastItem;
        public Transform grid;
        private int copyId;

        /// <summary>
        /// Gives "CopyId=12&amp;Count=5" for 12 and 5, which DoOpen reads back through opt and
        /// parses with int.Parse.
        /// </summary>
        public static string GetOptions(int copyId, int count)
        {
            return "CopyId=" + copyId + "&Count=" + count;
        }

        protected override void DoOpen()
        {
            copyId = int.Parse(opt["CopyId"]);
            CSJumpBattle request = new CSJumpBattle { copyId = copyId, times = int.Parse(opt["Count"]) };
            NetManager.Instance.SendHttp(10032, request, new HttpHandler(SweepDone), true);
        }

        private void SweepDone(Packet packet, bool success)
        {
            if (!success)
            {
                return;
            }
            SCJumpBattle reply = (SCJumpBattle)packet.ServerPak;
            // The level is saved before the reply is applied, so it can be compared with the new
            // one afterward.
            int level = StaticData.userData.PLId;
            StaticData.userData.SetData(reply.player);
            StaticData.userData.SetData(reply.economy);
            // Attempts used grow by the number of battles returned, not by the count asked for.
            StaticData.subCopy_dic[copyId].CurrentTimes += reply.battles.Count;
            float top = 0;
            foreach (SCEndBattle battle in reply.battles)
            {
                SweepLast block = ((GameObject)Instantiate(lastItem.gameObject)).GetComponent<SweepLast>();
                block.transform.SetParent(grid, false);
                // Blocks stack downward, each at minus the summed heights above it: heights 80 and
                // 60 put the third block at y = -140.
                block.transform.localPosition = new Vector3(0, -top, 0);
                block.InitBR(battle.drops);
                top += block.GetItemHeight();
            }
            // The level-up window shows only when the player's level rose, from the saved level to
            // the new one.
            if (StaticData.userData.PLId > level)
            {
                BoxManager.ShowTeamLevelUpWindow(level, StaticData.userData.PLId);
            }
        }
    }
}
