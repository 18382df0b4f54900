/*
 * Lets the player mark up to five heroes to forbid, on top of the SelectHeroCtrlBase state
 * machine. Marked ids live in ArenaData.KillHeroIds, which the constructor clears and Select and
 * UnSelect edit. Rows come from ArenaData.HeroDatas sorted by CompHeros. _Confirm and
 * _ConfirmTimeOver send the ids as one comma-joined string with the forbid player id, round and
 * battle id, and on success call _ConfirmForbid on the page's ArenaController.
 */
using System.Collections.Generic;
using UnityEngine;
using NetWork.Layer;
using Com.Cyvenex.H1.Communication;
using UI;

namespace Arena
{
    public class KillHeroCtrl : SelectHeroCtrlBase
    {
        long forbidId;
        int round;
        int battleId;
        public KillHeroCtrl(KillHeroPage page, long id, int r, int b)
            : base(page)
        {
            forbidId = id;
            round = r;
            battleId = b;
            // Starts on the all-types filter and syncs the page's type buttons to it.
            _hero_type_ = SelectHeroType.SHT_All;
            parent.ShowTypeBtn(_hero_type_);
            ArenaData.KillHeroIds.Clear();
            killt = 0;
            // Taken after the clear, so the picker starts with no hero marked.
            _list_hero_ = GetHeroIDList(0);
        }
        protected override void InitFSM()
        {
            SelectHeroCreateBase selectHeroCreate = new SelectHeroCreateBase(StateID.UI_SELECT_HERO_CREATE, this);
            _FSM_.AddState(selectHeroCreate);
            _FSM_.SetDefaultState(selectHeroCreate);
            _FSM_.AddState(new SelectHeroIdleBase(StateID.UI_SELECT_HERO_IDLE, this));
            _FSM_.AddState(new SelectHeroChangeTypeBase(StateID.UI_SELECT_HERO_CHANGETYPE, this));
        }

        float killt;
        public override void Update(float delta)
        {
            killt += delta;

            // The count label refreshes after more than one second of accumulated delta; the FSM
            // update below still runs on every call.
            if (killt > 1)
            {
                (parent as KillHeroPage).killCountLbl.text = string.Format(LanguageTools.GetText(2177), ArenaData.KillHeroIds.Count);
                killt = 0;
            }

            base.Update(delta);
        }

        public override void CreateAllTopHeroItems()
        {
            ArenaData.HeroDatas.Sort(CompHeros);

            foreach (ChatArenaHeroInfo item in ArenaData.HeroDatas)
            {
                GameObject itemObj = GameObject.Instantiate(parent._topHeroItemEntity) as GameObject;

                ArenaKillHeroItem heroItem = itemObj.GetComponent<ArenaKillHeroItem>();
                if (heroItem != null)
                {
                    // Init's first flag is true only for heroes already in _list_hero_; the other
                    // two flags are false.
                    if (_list_hero_.Contains(item.heroId) == true)
                    {
                        heroItem.Init(this, item, true, false, false);
                    }
                    else
                    {
                        heroItem.Init(this, item, false, false, false);
                    }

                }

                parent.grid.AddChild(itemObj);
                _list_obj_.Add(itemObj);

                itemObj.name = item.heroId.ToString();

                UIHero hero = UIHero.GetHeroById(item.heroId);
                if (hero != null)
                {
                    ShowGameObject(_hero_type_, hero.Job, itemObj);
                }
            }
        }

        protected int CompHeros(ChatArenaHeroInfo hInfo_1, ChatArenaHeroInfo hInfo_2)//用来作Sort函数的参数来使用  
        {
            // The sort key weights level by 1000 and starId by 100: level 10, star 3, hqId 2 gives
            // 10302, which sorts before 9999 (level 9, star 9, hqId 9). Level stays dominant while
            // starId*100 + hqId is below 1000.
            int a1 = hInfo_1.level * 1000 + hInfo_1.starId * 100 + hInfo_1.hqId;
            int a2 = hInfo_2.level * 1000 + hInfo_2.starId * 100 + hInfo_2.hqId;
            if (a1 != a2)
            {
                // Higher key first; equal keys fall back to ascending heroId, so the order is
                // total.
                return a2.CompareTo(a1);
            }
            return hInfo_1.heroId.CompareTo(hInfo_2.heroId);
        }

        public override void CleanAllItems()
        {
            _list_obj_.Clear();
            // Runs from the end so each Remove leaves the indices still to be visited in place.
            for (int i = parent.grid.childCount.Count - 1; i >= 0; i--)
            {
                GameObject obj = parent.grid.childCount[i];
                parent.grid.childCount.Remove(obj);
                GameObject.Destroy(obj);
            }
            parent.grid.childCount.Clear();
        }

        public override List<int> GetHeroIDList(int id)
        {
            return ArenaData.KillHeroIds;
        }

        public override void RefreshYuanInfo()
        {
            
        }

        public void ShowType(SelectHeroType type)
        {
            // Filter changes are accepted only in the idle state and are otherwise dropped;
            // setting _Change_Type_ hands the change to that state.
            if (_FSM_.GetCurrentStateID() == StateID.UI_SELECT_HERO_IDLE)
            {
                _hero_type_ = type;
                (_FSM_.GetCurrentState() as SelectHeroIdleBase)._Change_Type_ = true;
            }
        }

        public override void Select(object _obj_)
        {
            // _obj_ must be a boxed int; any other type throws InvalidCastException on unboxing.
            int id = (int)_obj_;

            // With five ids already chosen, a sixth is refused after a popup; re-selecting a
            // chosen id is ignored.
            if (ArenaData.KillHeroIds.Count >= 5)
            {
                BoxManager.CreatePopupTextBox(string.Empty);
                return;
            }

            if (ArenaData.KillHeroIds.Contains(id) == false)
            {
                ArenaData.KillHeroIds.Add(id);
            }
        }

        public override void UnSelect(object _obj_)
        {
            int id = (int)_obj_;

            // Ids not in the list are ignored.
            if (ArenaData.KillHeroIds.Contains(id) == true)
            {
                ArenaData.KillHeroIds.Remove(id);
            }
        }

        public void _Confirm()
        {
            CSConfirmForbidWuLinHero csWuLin = new CSConfirmForbidWuLinHero();
            csWuLin.forbidPId = forbidId;
            csWuLin.round = round;
            csWuLin.battleId = battleId;
            string t = string.Empty;
            // Joins ids in selection order: [12, 7, 30] becomes "12,7,30", and an empty list sends
            // an empty string.
            if (ArenaData.KillHeroIds.Count > 0)
            {
                for (int i = 0; i < ArenaData.KillHeroIds.Count; i++)
                {
                    t += ArenaData.KillHeroIds[i].ToString();
                    if (i < ArenaData.KillHeroIds.Count - 1)
                    {
                        t += ",";
                    }
                }
            }

            csWuLin.heriList = new WuLinHeroStr();
            csWuLin.heriList.HeroStr = t;
            NetManager.instance.SendHttp(10259, csWuLin, _ConfirmDone, true);
        }

        private void _ConfirmDone(Packet packet, bool status)
        {
            // Only a successful reply reaches the page.
            if (status == true)
            {
                (parent as KillHeroPage)._Page._ConfirmForbid();
            }
        }

        ConfirmOver confirmor;

        public void _ConfirmTimeOver(ConfirmOver v)
        {
            // Same request as _Confirm. The callback is stored and runs only after a successful
            // reply, and a later call overwrites it.
            confirmor = v;
            CSConfirmForbidWuLinHero csWuLin = new CSConfirmForbidWuLinHero();
            csWuLin.forbidPId = forbidId;
            csWuLin.round = round;
            csWuLin.battleId = battleId;
            string t = string.Empty;
            if (ArenaData.KillHeroIds.Count > 0)
            {
                for (int i = 0; i < ArenaData.KillHeroIds.Count; i++)
                {
                    t += ArenaData.KillHeroIds[i].ToString();
                    if (i < ArenaData.KillHeroIds.Count - 1)
                    {
                        t += ",";
                    }
                }
            }

            csWuLin.heriList = new WuLinHeroStr();
            csWuLin.heriList.HeroStr = t;
            NetManager.instance.SendHttp(10259, csWuLin, _ConfirmTimeOverDone, true);
        }

        private void _ConfirmTimeOverDone(Packet packet, bool status)
        {
            if (status == true)
            {
                (parent as KillHeroPage)._Page._ConfirmForbid();
                confirmor();
            }
        }
    }
}
