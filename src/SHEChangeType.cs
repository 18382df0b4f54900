/*
 * Switches the expedition hero-selection page between its normal hero items and a grid of employ
 * entries. When Enter runs in SHT_Employ mode, the first time it asks the server for camp heroes
 * through EmployBattleNetwork. On success CleanAndRecreateEmploy rebuilds the grid from the shared
 * UIEmploy.BattleEmployList. On failure ChangeFaild falls back to SHT_All and the base behaviour.
 * After the first successful load, later entries only toggle visibility between
 * ControlScript.mList and ControlScript.mEmpolySpawn and rewrite the help label. SHECreate adds
 * nothing to SelectHeroCreateBase.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Communication;
using UI;
using UnityEngine;

    public class SHEChangeType : SelectHeroChangeTypeBase
    {
        /// <summary>
        /// Becomes true once CleanAndRecreateEmploy has built the employ grid, so later Enter calls
        /// reuse the built items instead of asking the server again; nothing in this class sets it
        /// back to false.
        /// </summary>
        private bool alreadyLoadEmploy;
        public SHEChangeType(StateID stateId, FSMControl fSMControl) : base(stateId, fSMControl)
        {
            alreadyLoadEmploy = false;
        }

        public override void Enter()
        {
            // Any type other than SHT_Employ hides the employ items and hands over to base.Enter.
            if (ControlScript.selectHeroType == SelectHeroType.SHT_Employ )
            {
                // isShow stays false until ShowEmploy runs, so the state is not marked shown while
                // the server request is pending.
                isShow = false;
                tempType = ControlScript.selectHeroType;

                if (!alreadyLoadEmploy)
                {
                    // The request is asynchronous: CleanAndRecreateEmploy runs on success and
                    // ChangeFaild on failure, and either one finishes the work that Enter started.
                    ControlScript.Hero_Page.GetComponent<EmployBattleNetwork>().AskCampHeros_New(CleanAndRecreateEmploy,ChangeFaild);
                }
                else
                {
                    ShowEmploy();
                }
            }
            else//全力出击过来
            {
                HideEmploy();
                base.Enter();
            }
        }

        /// <summary>
        /// Resets both ControlScript.selectHeroType and tempType to SHT_All before calling
        /// base.Enter, so the base state sees a non-employ type and does not loop back into the
        /// employ request.
        /// </summary>
        private void ChangeFaild()
        {
            ControlScript.selectHeroType = SelectHeroType.SHT_All;
            tempType = ControlScript.selectHeroType;
            HideEmploy();
            base.Enter();
        }

        /// <summary>
        /// Destroys the previous employ items, narrows the list to the expedition employ when one
        /// exists, applies the level limit, sorts, then creates one item per entry and shows them.
        /// Both the grid and mEmpolySpawn end up holding the same new objects.
        /// </summary>
        private void CleanAndRecreateEmploy()
        {
           
            SimpleGrid mGrid = ((SelectHeroExpditionPage)ControlScript.Hero_Page).mEmployGrid;
          
            // Clearing mEmpolySpawn first keeps it from holding objects that are destroyed below;
            // the loop further down refills it.
            ControlScript.mEmpolySpawn.Clear();
            // Walking backwards lets each element be removed during the loop without skipping the
            // one after it.
            for (var i = mGrid.ElementGameObjectList.Count - 1; i >= 0; i--)
            {
                GameObject obj = mGrid.ElementGameObjectList[i];
                mGrid.ElementGameObjectList.Remove(obj);
                UnityEngine.Object.Destroy(obj);
            }
            mGrid.ElementGameObjectList.Clear();
            // When an expedition employ exists, the shared list is replaced by that single entry,
            // so the grid shows just one item.
            if (UIEmploy.GetExpeditionEmployHero() != null)
            {
                UIEmploy employ = UIEmploy.GetEmpeditionEmploy();
                UIEmploy.BattleEmployList.Clear();
                UIEmploy.BattleEmployList.Add(employ);
            }
            // This must run before the items are built, because SetCanEmploy below reads the
            // CanBeEmploy values set here.
            EmployConditionLimit(UIEmploy.BattleEmployList);//设置佣兵条件
            //这个是按照等级排序的，但是不能跨区
            UIEmploy.BattleEmployList.Sort(CompEmploy);
            foreach (UIEmploy employ in UIEmploy.BattleEmployList)
            {
                GameObject tempObj = (UnityEngine.Object.Instantiate(((SelectHeroExpditionPage)ControlScript.Hero_Page).mSelHeroItemWithOutSkill) as GameObject);
                SHEEmployItem item = tempObj.GetComponent<SHEEmployItem>();
                if (item != null)
                {
                    // Both HeroId and ObjId must match itemEmploy, so two entries with the same
                    // HeroId but different ObjId are told apart.
                    bool isSelect = false;
                    if (SelectHeroPageBase.itemEmploy != null && SelectHeroPageBase.itemEmploy.HeroId == employ.HeroId
                        && SelectHeroPageBase.itemEmploy.ObjId == employ.ObjId)
                    {
                        isSelect = true;
                    }
                    item.Init(ControlScript, employ, isSelect, false, true);
                    item.SetCanEmploy(employ.CanBeEmploy);
                    // Anger and HpPer are divided by 100f; for example, a stored 75 becomes 0.75
                    // for the percent setters.
                    item.SetAngerPercent(employ.Anger / 100f);
                    item.SetHpPercent(employ.HpPer / 100f);
                }

                ((SelectHeroExpditionPage)ControlScript.Hero_Page).mEmployGrid.AddChild(tempObj);
                ControlScript.mEmpolySpawn.Add(tempObj);
                tempObj.name = employ.HeroId.ToString();

                Debug.Log("employer name:" + employ.EmployerName + " employer id:" + employ.ObjId + " hero id:" + employ.HeroId
                    + " hero level:" + employ.Level + " hero name:" + (UIHero.GetHeroById(employ.HeroId) != null ? UIHero.GetHeroById(employ.HeroId).HeroName : "") + " can be employ:" + employ.CanBeEmploy);
            }

            // The flag is set before ShowEmploy, so any later Enter skips the network request.
            alreadyLoadEmploy = true;
            ShowEmploy();
        }

        /// <summary>
        /// Hides the normal hero items and activates the employ items, then repositions the grid so
        /// that only active children are laid out. The help label gets language text 4169 formatted
        /// with the expedition id, followed by text 4741.
        /// </summary>
        private void ShowEmploy()
        {
            foreach (GameObject obj in ControlScript.mList)
            {
                obj.SetActive(false);
            }
            foreach (GameObject obj in ControlScript.mEmpolySpawn)
            {
                obj.SetActive(true);
            }
            ((SelectHeroExpditionPage)ControlScript.Hero_Page).mEmployGrid.RepositionActive();
            isShow = true;
            ((SelectHeroExpditionPage)ControlScript.Hero_Page).helpTxt.GetComponent<UILabel>().text =
                string.Format(LanguageTools.GetText(4169), ((SelectHeroExpeditionCtrl)ControlScript).SelectExpeditionId) + "，" +
                LanguageTools.GetText(4741);
        }
        /// <summary>
        /// SelectExpeditionId is used as a minimum level. For example, with id 30 an employ of
        /// level 25 gets CanBeEmploy false, while level 30 is left unchanged. The base rules then
        /// run on the same list and can restrict it further.
        /// </summary>
        protected override void EmployConditionLimit(List<UIEmploy> UIEmploylist)
        {
            SelectHeroExpeditionCtrl heroCtrl=(SelectHeroExpeditionCtrl)ControlScript;
            foreach(UIEmploy employ in UIEmploylist)
            {
                if (employ.Level < heroCtrl.SelectExpeditionId)
                {
                    employ.CanBeEmploy = false;
                }
            }
            base.EmployConditionLimit(UIEmploylist);
        }

        /// <summary>
        /// The reverse of ShowEmploy for the employ items; the help label keeps the 4169 text but
        /// drops the 4741 suffix that ShowEmploy adds.
        /// </summary>
        private void HideEmploy()
        {
            foreach (GameObject obj in ControlScript.mEmpolySpawn)
            {
                obj.SetActive(false);
            }
            ((SelectHeroExpditionPage)ControlScript.Hero_Page).helpTxt.GetComponent<UILabel>().text =
                string.Format(LanguageTools.GetText(4169), ((SelectHeroExpeditionCtrl)ControlScript).SelectExpeditionId);
        }
    }

    public class SHECreate : SelectHeroCreateBase
    {
        public SHECreate(StateID stateId, FSMControl fSMControl) : base(stateId, fSMControl)
        {

        }
    }
