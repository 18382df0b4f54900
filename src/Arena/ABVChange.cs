/*
 * Animates a slide between two bracket rounds of battle items. On entry it builds one item per
 * battle of ctrl.nextBattleType, placed 800 units off to one side of the list. Over about one
 * second it moves the old items out and the new ones in along x. On exit it destroys the old
 * items, snaps the new ones into their rows, makes the new list the current one and adopts
 * nextBattleType as battleType. It shares preList, nextList, battleType and nextBattleType with
 * ArenaBattleViewCtrl, so nextBattleType must be set before the state is entered.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Arena
{
    public class ABVChange : FSMState
    {
        /// <summary>
        /// Row spacing for this state only: row i sits at y = -i * 100, so the fourth item (i = 3)
        /// is at y = -300.
        /// </summary>
        private const float BATTLE_ITEM_HEIGHT = 100f;
        private ArenaBattleViewCtrl ctrl;
        /// <summary>
        /// Horizontal travel per second of the slide, either -800 or +800. CreateNextItems picks it
        /// from the direction of the round change.
        /// </summary>
        private float x1;
        /// <summary>
        /// Starting x of the incoming items, always the opposite sign of x1. The new items begin
        /// 800 units off one side and reach x = 0 when time reaches 1.
        /// </summary>
        private float x2;
        /// <summary>
        /// Seconds since Enter. It drives both the slide positions and the exit check.
        /// </summary>
        private float time;
        /// <summary>
        /// List counts cached on entry, so Update can step through both lists in one loop even when
        /// their lengths differ.
        /// </summary>
        private int tempPre;
        private int tempNext;
        private int tempMax;

        public ABVChange(StateID sid, FSMControl ctrl) : base(sid, ctrl)
        {
            this.ctrl = (ArenaBattleViewCtrl)this.fsmControl;
        }

        public override void Enter()
        {
            Debug.Log("Enter ABVChange");
            // The clock is reset before anything is positioned, so the first Update starts the
            // slide from the offset position.
            this.time = 0f;
            this.CreateNextItems();
            // Read after CreateNextItems, so tempNext counts the freshly built items.
            this.tempPre = this.ctrl.preList.Count;
            this.tempNext = this.ctrl.nextList.Count;

            this.tempMax = Mathf.Max(this.tempPre, this.tempNext);

            UIPanel panel = this.ctrl.page.ListRoot.parent.GetComponent<UIPanel>();

            if (panel != null)
            {
                // Moves the clipping panel that holds ListRoot back to a fixed position. The clip
                // offset is -72 to match the panel's +72 y, so the visible region lines up with
                // the top of the list again.
                panel.transform.localPosition = new Vector3(-143f, 72f, 0f);
                panel.clipOffset = new Vector2(0f, -72f);
            }
        }

        public override StateID CheckTransitions()
        {
            // The check is strictly greater than 1. The state stays until at least one full second
            // of deltaTime has built up.
            if (this.time > 1f)
            {
                return StateID.UI_ARENA_BATTLE_VIEW_IDLE;
            }

            return this.stateID;
        }

        public override void Update(float deltaTime)
        {
            this.time += deltaTime;

            for (int i = 0; i < this.tempMax; i++)
            {
                Vector3 temp = this.GetPos(i);

                if (i < this.tempPre)
                {
                    // Old items move from x = 0 toward x1. With x1 = -800 at time 0.5, they sit at
                    // x = -400.
                    this.ctrl.preList[i].transform.localPosition = new Vector3(this.x1 * this.time, temp.y, 0f);
                }
               
                if (i < this.tempNext)
                {
                    // New items start at x2 and travel by x1 per second. With x2 = 800 and x1 =
                    // -800 at time 0.5, x = 400, and at time 1, x = 0. On the last frame time can
                    // be slightly past 1, and Exit snaps the items back onto their rows.
                    this.ctrl.nextList[i].transform.localPosition = new Vector3(this.x2 + this.x1 * this.time, temp.y, 0f);
                }
            }
        }

        public override void Exit()
        {
            Debug.Log("Exit ABVChange");
            // The old items are destroyed before preList is overwritten below. Otherwise the last
            // references to them would be lost while they are still in the scene.
            this.CleanGameObjectList(this.ctrl.preList);

            for (int i = 0; i < this.tempNext; i++)
            {
                // Puts every new item exactly at x = 0 in its row, because time usually overshoots
                // 1 on the final frame.
                this.ctrl.nextList[i].transform.localPosition = this.GetPos(i);
            }

            // The new items become the current list. nextList gets a fresh instance, so a later
            // change that cleans nextList cannot destroy the items now on screen.
            this.ctrl.preList = this.ctrl.nextList;
            this.ctrl.nextList = new List<GameObject>();

            this.ctrl.battleType = this.ctrl.nextBattleType;
        }

        /// <summary>
        /// Maps nextBattleType to its round list. For any value other than 2, 3, 4, 8, 16 or 32,
        /// infoList stays null: nothing is built, nextList keeps its contents and x1/x2 keep their
        /// previous values.
        /// </summary>
        private void CreateNextItems()
        {
            List<Com.Cyvenex.H1.Communication.WuLinBattleInfo> infoList = null;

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

            if (infoList != null)
            {
                this.CleanGameObjectList(this.ctrl.nextList);

                float startPosX = 0f;

                // Moving to a smaller round number, e.g. 16 to 8, brings the new items in from x =
                // +800 and slides everything left (x1 = -800). Any other change, including an
                // equal number, brings them in from -800 and slides right.
                if (this.ctrl.battleType > this.ctrl.nextBattleType)
                {
                    startPosX = 800f;
                    this.x1 = -800f;
                    this.x2 = 800f;
                }
                else
                {
                    startPosX = -800f;
                    this.x1 = 800f;
                    this.x2 = -800f;
                }

                int i = 0;
                // Sorts the shared ArenaData list in place by group, so the new order is also what
                // any other reader of that list sees.
                infoList.Sort(this.Comp);
                foreach (var info in infoList)
                {
                    GameObject obj = UnityEngine.Object.Instantiate(this.ctrl.page.BattleItem) as GameObject;
                    UI.WuLinFightResultItem item = obj.GetComponent<UI.WuLinFightResultItem>();

                    if (item != null)
                    {
                        item.Init(this.ctrl.page.configData.info, info);
                    }

                    // Assigning transform.parent keeps the world scale, so localScale is reset
                    // afterwards so each item keeps the template's size under ListRoot.
                    obj.transform.parent = this.ctrl.page.ListRoot;
                    obj.transform.localScale = Vector3.one;
                    // Row i starts at y = -i * 100 on the off-screen side, e.g. the third item at
                    // (startPosX, -200).
                    obj.transform.localPosition = new Vector3(startPosX, -(i * BATTLE_ITEM_HEIGHT), 0f);
                    i++;
                    this.ctrl.nextList.Add(obj);
                }
            }
        }

        /// <summary>
        /// Destroys every GameObject in l and leaves l empty. Walking from the end keeps the
        /// remaining indices valid as entries are removed. Unity carries out Destroy at the end of
        /// the frame, so the objects stay in the scene until then.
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

        /// <summary>
        /// Final resting place of row index in this state's layout: x = 0 and y = -index * 100.
        /// </summary>
        private Vector3 GetPos(int index)
        {
            return new Vector3(0f, -(index * BATTLE_ITEM_HEIGHT), 0f);
        }

        /// <summary>
        /// Orders battles by ascending group. Equal groups compare as 0, and List.Sort is not
        /// stable, so battles that share a group may come out in any order.
        /// </summary>
        private int Comp(Com.Cyvenex.H1.Communication.WuLinBattleInfo left, Com.Cyvenex.H1.Communication.WuLinBattleInfo right)
        {
            return left.group.CompareTo(right.group);
        }
    }
}
