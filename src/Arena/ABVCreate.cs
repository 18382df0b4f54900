/*
 * Builds the battle list when the view starts. It clears any existing items, picks the first
 * non-empty round list in the order 2, 3, 4, 8, 16, 32, and instantiates one item per battle at
 * 130-unit row spacing. It then sets the page title. The chosen round goes into ctrl.battleType (0
 * when every list is empty), and the items go into ctrl.preList for the other states to use.
 * CheckTransitions always answers idle, so the machine leaves this state at its next check.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Arena
{
    public class ABVCreate : FSMState
    {
        private ArenaBattleViewCtrl ctrl;

        public ABVCreate(StateID sid, FSMControl ctrl) : base(sid, ctrl)
        {
            this.ctrl = (ArenaBattleViewCtrl)this.fsmControl;
        }

        public override void Enter()
        {
            // Clearing comes first so the children of ListRoot from an earlier view are gone
            // before the new ones are added.
            this.ctrl.CleanItems();
            this.CreateItemList();
            this.CreateTitle();
        }

        public override StateID CheckTransitions()
        {
            return StateID.UI_ARENA_BATTLE_VIEW_IDLE;
        }

        /// <summary>
        /// The smallest round number that has battles wins. For example, if infoList4 and infoList8
        /// both have entries, battleType becomes 4 and the round-4 battles are shown.
        /// </summary>
        private void CreateItemList()
        {
            List<Com.Cyvenex.H1.Communication.WuLinBattleInfo> a = null;

            if (ArenaData.infoList2.Count > 0)
            {
                this.ctrl.battleType = 2;
                a = ArenaData.infoList2;
            }
            else if (ArenaData.infoList3.Count > 0)
            {
                this.ctrl.battleType = 3;
                a = ArenaData.infoList3;
            }
            else if (ArenaData.infoList4.Count > 0)
            {
                this.ctrl.battleType = 4;
                a = ArenaData.infoList4;
            }
            else if (ArenaData.infoList8.Count > 0)
            {
                this.ctrl.battleType = 8;
                a = ArenaData.infoList8;
            }
            else if (ArenaData.infoList16.Count > 0)
            {
                this.ctrl.battleType = 16;
                a = ArenaData.infoList16;
            }
            else if (ArenaData.infoList32.Count > 0)
            {
                this.ctrl.battleType = 32;
                a = ArenaData.infoList32;
            }
            else
            {
                this.ctrl.battleType = 0;
                // A new empty list makes the loop below run zero times, so the view shows no items
                // and battleType 0 tells ABVIdle to hide both arrows.
                a = new List<Com.Cyvenex.H1.Communication.WuLinBattleInfo>();
            }

            // These clears drop references only; the GameObjects themselves were already destroyed
            // through CleanItems.
            this.ctrl.preList.Clear();
            this.ctrl.nextList.Clear();

            Debug.LogWarning("Create battle item list id is " + this.ctrl.battleType);

            int i = 0;
            // Sorts the shared ArenaData list in place, putting the local player's battles first.
            a.Sort(this.Comp);
            foreach (var info in a)
            {
                GameObject obj = UnityEngine.Object.Instantiate(this.ctrl.page.BattleItem) as GameObject;
                UI.WuLinFightResultItem item = obj.GetComponent<UI.WuLinFightResultItem>();

                if (item != null)
                {
                    item.Init(this.ctrl.page.configData.info, info);
                }
                obj.transform.parent = this.ctrl.page.ListRoot;
                obj.transform.localScale = Vector3.one;
                // Rows here are 130 units apart, e.g. i = 2 is placed at y = -260.
                obj.transform.localPosition = new Vector3(0f, -(i * 130f), 0f);
                // Activates each copy explicitly, because Instantiate keeps the template's active
                // flag and an inactive BattleItem would otherwise produce hidden rows.
                obj.SetActive(true);
                i++;
                this.ctrl.preList.Add(obj);
            }
        }

        private void CreateTitle()
        {
            this.ctrl.page.battleTitle.text = this.ctrl.page.configData.info.GetBattleTitle();
        }

        /// <summary>
        /// Battles where the local player is attacker or defender get the key -1, so they sort
        /// ahead of every battle whose group is 0 or more. For example, with groups 3 and 1 and the
        /// player fighting in group 3, the group-3 battle comes first. All other battles are
        /// ordered by ascending group.
        /// </summary>
        private int Comp(Com.Cyvenex.H1.Communication.WuLinBattleInfo left, Com.Cyvenex.H1.Communication.WuLinBattleInfo right)
        {
            int l = left.group;
            int r = right.group;

            if (left.attPId == StaticData.roleBaseData.playerId || left.defPId == StaticData.roleBaseData.playerId)
            {
                l = -1;
            }

            if (right.attPId == StaticData.roleBaseData.playerId || right.defPId == StaticData.roleBaseData.playerId)
            {
                r = -1;
            }

            return l.CompareTo(r);
        }
    }
}
