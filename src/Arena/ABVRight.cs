/*
 * Rebuilds the battle list for the round chosen by ABVIdle.Right. On entry it resets ListRoot and
 * its clipping panel to the top and destroys every child of ListRoot. It then instantiates one
 * item per battle of ctrl.nextBattleType at 130-unit spacing, each named after its BattleId, with
 * the local player's battles first. The items are kept only as children of ListRoot and are not
 * tracked in preList or nextList. CheckTransitions answers idle on every check, and Exit copies
 * nextBattleType into battleType so idle's Enter can set the title and arrows for the new round.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.Cyvenex.H1.Communication;

namespace Arena
{
    public class ABVRight : FSMState
    {
        private const float BATTLE_ITEM_HEIGHT = 130f;
        private ArenaBattleViewCtrl ctrl;
        private float x1 = -800f;
        private float x2 = 800f;
        private float time;

        public ABVRight(StateID sid, FSMControl ctrl) : base(sid, ctrl)
        {
            this.ctrl = (ArenaBattleViewCtrl)this.fsmControl;
        }

        public override void Enter()
        {
            Debug.Log("Enter ABVChange");
            this.time = 0f;
            this.CreateNextItems();

            // Returns the clipping panel to its fixed start position; the -72 clip offset
            // compensates for the +72 y so the top row is in view.
            UIPanel panel = this.ctrl.page.ListRoot.parent.GetComponent<UIPanel>();

            if (panel != null)
            {
                panel.transform.localPosition = new Vector3(-143f, 72f, 0f);
                panel.clipOffset = new Vector2(0f, -72f);
            }
        }

        public override StateID CheckTransitions()
        {
            return StateID.UI_ARENA_BATTLE_VIEW_IDLE;
        }

        public override void Update(float deltaTime)
        {
            this.time += deltaTime;
        }

        public override void Exit()
        {
            Debug.Log("Exit ABVChange");
            // Must run before idle's Enter reads battleType; otherwise the title and arrows would
            // still describe the previous round.
            this.ctrl.battleType = this.ctrl.nextBattleType;
        }

        private void CreateNextItems()
        {
            // Any nextBattleType outside 2, 3, 4, 8, 16 and 32 leaves infoList null. The old rows
            // are destroyed anyway and the view is left empty.
            List<WuLinBattleInfo> infoList = null;

            if (this.ctrl.nextBattleType == 32)
            {
                infoList = ArenaData.infoList32;
            }
            else if (this.ctrl.nextBattleType == 16)
            {
                infoList = ArenaData.infoList16;
            }
            else if (this.ctrl.nextBattleType == 8)
            {
                infoList = ArenaData.infoList8;
            }
            else if (this.ctrl.nextBattleType == 4)
            {
                infoList = ArenaData.infoList4;
            }
            else if (this.ctrl.nextBattleType == 3)
            {
                infoList = ArenaData.infoList3;
            }
            else if (this.ctrl.nextBattleType == 2)
            {
                infoList = ArenaData.infoList2;
            }

            // Returns ListRoot to its origin so the rebuilt list starts at the top rather than at
            // the old scroll position.
            this.ctrl.page.ListRoot.localPosition = new Vector3(0f, 0f, 0f);

            // Removes all existing rows by index from the end. Because Destroy is deferred to the
            // end of the frame, the old children stay under ListRoot until then.
            for (int i = (this.ctrl.page.ListRoot.childCount-1); i >= 0; i--)
            {
                GameObject.Destroy(this.ctrl.page.ListRoot.GetChild(i).gameObject);
            }

            if (infoList != null)
            {
                int i = 0;
                // Sorts the shared ArenaData list in place, so other readers of that list also see
                // the player-first order.
                infoList.Sort(this.Comp);
                foreach (var info in infoList)
                {
                    GameObject obj = UnityEngine.Object.Instantiate(this.ctrl.page.BattleItem) as GameObject;
                    UI.WuLinFightResultItem item = obj.GetComponent<UI.WuLinFightResultItem>();

                    if (item != null)
                    {
                        item.Init(this.ctrl.page.configData.info, info);
                    }

                    // Each row's name is its BattleId, making individual rows identifiable in the
                    // hierarchy.
                    obj.name = info.BattleId.ToString();
                    obj.transform.parent = this.ctrl.page.ListRoot;
                    // Reparenting through transform.parent keeps the world scale, so the local
                    // scale is set back to one.
                    obj.transform.localScale = Vector3.one;
                    // Rows are 130 units apart: i = 1 at y = -130, i = 2 at y = -260.
                    obj.transform.localPosition = new Vector3(0f, -(i * BATTLE_ITEM_HEIGHT), 0f);
                    i++;
                }
            }
        }

        /// <summary>
        /// Empties l and destroys each object it held, walking from the end; the objects disappear
        /// at the end of the frame.
        /// </summary>
        public void CleanGameObjectList(List<GameObject> l)
        {
            int count = l.Count;

            for (int i = count - 1; i >= 0; i--)
            {
                GameObject temp = l[i];
                l.Remove(temp);
                GameObject.Destroy(temp);
            }

            l.Clear();
        }

        private Vector3 GetPos(int index)
        {
            return new Vector3(0f, -(index * BATTLE_ITEM_HEIGHT), 0f);
        }

        /// <summary>
        /// Uses -1 as the key for any battle where the local player is attacker or defender,
        /// placing those battles ahead of all groups numbered 0 or higher. Other battles sort by
        /// ascending group.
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
