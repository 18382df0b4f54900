/*
 * Adapts the shared unselect behaviour to the arena hero picker. It takes the selected object and
 * the hero to remove from ArenaSelectHeroCtrl, and works on team list 0 and the control's
 * dataList. It supplies its own removal of the bottom item. After a removal, dataList is rebuilt
 * from the names of the remaining hero objects, so every object name must parse as an int, or
 * int.Parse throws.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Arena
{
    public class ASHUnselect : SelectHeroUnselectBase
    {
        private ArenaSelectHeroCtrl ctrl;

        public ASHUnselect(StateID sid, FSMControl ctrl) : base(sid, ctrl)
        {
            this.ctrl = (ArenaSelectHeroCtrl)this.fsmControl;
        }

        public override void Enter()
        {
            base.Enter();
        }

        protected override void SetTargetObj()
        {
            this.targetObj = this.ctrl.SelectedObj;
        }

        protected override void SetTeamList()
        {
            // datalist refers to the same List instance as fsmControl.dataList, so rebuilding it
            // below changes the control's list directly.
            this.heroObjList = this.ctrl.GetHeroObjList(0);
            this.datalist = this.fsmControl.dataList;
        }

        protected override void GetMoveObjs()
        {
            // The hero id is handed to the base through SetUnselectHeroID before the base gathers
            // the objects to move.
            this.SetUnselectHeroID(this.ctrl.unselectHero.id);
            base.GetMoveObjs();
        }

        protected override void DestroyBottomItem()
        {
            // For NPC heroes, every entry in ctrl.heroObjList named after the removed hero is told
            // to run ForTopUnselect. Then the selected targetObj leaves the team list and is
            // destroyed.
            if (this.ctrl.isNpcHero)
            {
                foreach (GameObject go in this.ctrl.heroObjList)
                {
                    if (int.Parse(go.name) == this.ctrl.unselectHero.id)
                    {
                        var item = go.GetComponent<ArenaSelectHeroItem>();
                        if (item != null)
                        {
                            item.ForTopUnselect();
                        }
                    }
                }

                this.heroObjList.Remove(this.targetObj);
                GameObject.Destroy(this.targetObj);
                // Rebuilds the id list from the remaining objects' names, keeping their current
                // order.
                this.datalist.Clear();
                foreach (GameObject go in this.heroObjList)
                {
                    this.datalist.Add(int.Parse(go.name));
                }
            }
            else
            {
                // Otherwise the object to remove is found by name in team list 0. If several
                // objects match, the last one is used.
                List<int> templist = this.fsmControl.dataList;
                List<GameObject> l = this.ctrl.GetHeroObjList(0);
                GameObject target = null;
                foreach (GameObject go in l)
                {
                    if (int.Parse(go.name) == this.ctrl.unselectHero.id)
                    {
                        target = go;
                    }
                }

                l.Remove(target);
                GameObject.Destroy(target);
                // templist is the control's own dataList, so clearing and refilling it updates the
                // shared id list in place.
                templist.Clear();
                foreach (GameObject go in l)
                {
                    templist.Add(int.Parse(go.name));
                }
            }
        }
    }
}
