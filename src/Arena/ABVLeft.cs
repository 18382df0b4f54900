/*
 * Rebuilds the battle list for the round chosen by ABVIdle.Left. On entry it resets ListRoot and
 * its clipping panel to the top and destroys every child of ListRoot. It then instantiates one
 * named item per battle of ctrl.nextBattleType at 130-unit row spacing, with the local player's
 * battles first. The new items are kept only as children of ListRoot, not in preList or nextList.
 * CheckTransitions answers idle on every check, and Exit copies nextBattleType into battleType,
 * which idle's Enter then uses for the title and arrows.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.Cyvenex.H1.Communication;

namespace Arena
{
    public class ABVLeft : FSMState
    {
        private const float BATTLE_ITEM_HEIGHT = 130f;
        private ArenaBattleViewCtrl ctrl;
        private float x1 = 800f;
        private float x2 = -800f;
        private float time;

        public ABVLeft(StateID sid, FSMControl ctrl) : base(sid, ctrl)
        {
            this.ctrl = (ArenaBattleViewCtrl)this.fsmControl;
        }

        public override void Enter()
        {
            Debug.Log("Enter ABVChange");
            this.time = 0f;
            this.CreateNextItems();

            // Moves the clipping panel back to its fixed start, with the -72 clip offset matching
            // the +72 y. Together with the ListRoot reset below, this shows the new list from its
            // first row.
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
            // This assignment must happen here, before idle's Enter runs, so the title and arrows
            // describe the round that was just built.
            this.ctrl.battleType = this.ctrl.nextBattleType;
        }

        private void CreateNextItems()
        {
            // If nextBattleType is not one of the six rounds, infoList stays null. The old rows
            // are still destroyed below, so the list ends up empty.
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
            // Puts ListRoot back at its origin so row 0 is at the top again after any scrolling.
            this.ctrl.page.ListRoot.localPosition = new Vector3(0f, 0f, 0f);

            // Destroys every existing row. Unity defers Destroy to the end of the frame, so the
            // old children still count in childCount until then, and the new items are appended
            // after them for this frame.
            for (int i = (this.ctrl.page.ListRoot.childCount-1); i >= 0; i--)
            {
                GameObject.Destroy(this.ctrl.page.ListRoot.GetChild(i).gameObject);
            }

            if (infoList != null)
            {
                int i = 0;
                // Sorts the shared ArenaData list in place with the player-first comparer below.
                infoList.Sort(this.Comp);
                foreach (var info in infoList)
                {
                    GameObject obj = UnityEngine.Object.Instantiate(this.ctrl.page.BattleItem) as GameObject;
                    UI.WuLinFightResultItem item = obj.GetComponent<UI.WuLinFightResultItem>();

                    if (item != null)
                    {
                        item.Init(this.ctrl.page.configData.info, info);
                    }

                    // Names each item after its BattleId, so a row can be found by name in the
                    // hierarchy.
                    obj.name = info.BattleId.ToString();
                    obj.transform.parent = this.ctrl.page.ListRoot;
                    // Resets the scale after reparenting, because assigning transform.parent keeps
                    // world scale.
                    obj.transform.localScale = Vector3.one;
                    // Row i is placed at y = -i * 130, e.g. the fourth item at y = -390.
                    obj.transform.localPosition = new Vector3(0f, -(i * BATTLE_ITEM_HEIGHT), 0f);
                    i++;
                }
            }
        }

        /// <summary>
        /// Destroys every GameObject in l from the end backwards and leaves l empty; each
        /// destruction takes effect at the end of the frame.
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
        /// Battles involving the local player, as attacker or defender, get the key -1 and sort
        /// before every group of 0 or more. The rest are ordered by ascending group.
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
