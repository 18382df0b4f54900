/*
 * Drives the pre-battle hero selection page, where at most five hero ids are collected into a
 * shared StaticData list. DoOpen reads Class and CopyId from the open parameters in the form
 * GetOption builds. It then resolves the copy data, fills myHeroList, sets the battle type,
 * populates the grid and places guide hints. GetCurList maps battleType, and copyType for
 * HeroCopy, to one of the StaticData selection lists; selecting, unselecting and the battle
 * requests all go through that list. The Show methods filter UI.SpawnGameObject into UI.mGrid by
 * position, while the employ view fills UI.mEmployGrid from UIEmploy.BattleEmployList.
 * BattleBeginBtn validates the choice and may ask about switch heroes. ComfirmToBattle then sends
 * the request matching battleType, and each callback stores battle data in StaticData before
 * switching to the battle scene.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DictEnum;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Blo;
using UI;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.DbModel;
using UnityEngine;
using InstPlayerHero = Com.Cyvenex.H1.DbModel.InstPlayerHero;
using InstHeroEquip = Com.Cyvenex.H1.DbModel.InstHeroEquip;
using InstHeroSkill = Com.Cyvenex.H1.DbModel.InstHeroSkill;

/// <summary>
/// Select hero control.
/// </summary>
namespace UI
{
    public partial class SelectHeroCtrl : Page
    {
        /// <summary>
        /// Names the filter currently shown. Each Show method returns early when showType already
        /// holds its value, and DoOpen resets it to none so that ShowAll runs again.
        /// </summary>
        public enum HeroUIType
        {
            none,
            all,
            qian,
            zhong,
            hou,
            employ,
        }
        public SelectHeroUI UI;
        /// <summary>
        /// Raw Class value from the open parameters. ComfirmToBattle branches on 19 and 26, and
        /// GetCurList casts it to DictClassEnum.
        /// </summary>
        private int battleType;
		/// <summary>
		/// BattleType of the opened copy. The values 47, 48 and 49 choose different StaticData
		/// lists in GetCurList, and 49 also excludes heroes whose SheIsMan is true.
		/// </summary>
		private int copyType;
        /// <summary>
        /// Entry from StaticData.mCopyDict for the opened copy; its key goes into the copy battle
        /// request, and its needAction is used for the action cost in BattleBeginDone.
        /// </summary>
        private CopyData mCopyData;

        protected HeroUIType showType = HeroUIType.none;
        public SelectHeroComefrom SelectType;//是不是远征，扫荡过来的
		/// <summary>
		/// Rebuilt by InitMyHeroList on each open and then turned into grid items by AddItemToGrid.
		/// </summary>
		public List<UIHero> myHeroList = new List<UIHero>();

        public SelectHeroCtrl()
            : base()
        {

        }

        /// <summary>
        /// 显示所有类型的英雄
        /// </summary>
        public void ShowAll()
        {
            // ShowToggle indices follow these methods: 0 is all, 1 qian, 2 zhong, 3 hou and 4
            // employ.
            if (showType == HeroUIType.all)
            {
                return;
            }
            GridIsEmployMode(false);
            UI.ShowToggle(0);
            // The grid's element list is emptied before re-adding, so each spawned object appears
            // in it once; here every spawned object is activated and added.
            UI.mGrid.ElementGameObjectList.Clear();
            //遍历所有物体，将其显示并加入表格
            foreach (GameObject obj in UI.SpawnGameObject)
            {
                obj.SetActive(true);
                UI.mGrid.AddChild(obj);
            }
            //让他重新排列
            UI.Reposition();
            //设置显示状态为所有
            showType = HeroUIType.all;
        }
        
        /// <summary>
        /// 显示前排类型的英雄
        /// </summary>
        public void ShowQian()
        {
            if (showType == HeroUIType.qian)
            {
                return;
            }
            //让表格为非布阵模式
            GridIsEmployMode(false);
            //toggle按钮的切换
            UI.ShowToggle(1);
            // Objects without a SelectHeroItem, or whose hero is not PositionType.FRONT, are
            // deactivated and left out of the grid.
            UI.mGrid.ElementGameObjectList.Clear();
            foreach (GameObject obj in UI.SpawnGameObject)
            {
                SelectHeroItem item = obj.GetComponent<SelectHeroItem>();
                if (item != null && item.HeroIs(PositionType.FRONT))
                {
                    obj.SetActive(true);
                    UI.mGrid.AddChild(obj);
                }
                else
                {
                    obj.SetActive(false);
                }
            }
            UI.Reposition();
            showType = HeroUIType.qian;
        }
        
        /// <summary>
        /// 显示中排类型的英雄
        /// </summary>
        public void ShowZhong()
        {
            if (showType == HeroUIType.zhong)
            {
                return;
            }
            //让表格为非布阵模式
            GridIsEmployMode(false);
            UI.ShowToggle(2);
            UI.mGrid.ElementGameObjectList.Clear();
            foreach (GameObject obj in UI.SpawnGameObject)
            {
                SelectHeroItem item = obj.GetComponent<SelectHeroItem>();
                // Same filtering as ShowQian, keyed on PositionType.MIDDLE.
                if (item != null && item.HeroIs(PositionType.MIDDLE))
                {
                    obj.SetActive(true);
                    UI.mGrid.AddChild(obj);
                }
                else
                {
                    obj.SetActive(false);
                }
            }
            UI.Reposition();
            showType = HeroUIType.zhong;
        }

        /// <summary>
        /// 显示后攻类型的英雄
        /// </summary>
        public void ShowHou()
        {
            if (showType == HeroUIType.hou)
            {
                return;
            }

            UI.ShowToggle(3);
            // GridIsEmployMode(false) switches back to mGrid when the employ grid was showing.
            GridIsEmployMode(false);
            UI.mGrid.ElementGameObjectList.Clear();
            foreach (GameObject obj in UI.SpawnGameObject)
            {
                SelectHeroItem item = obj.GetComponent<SelectHeroItem>();
                // Same filtering as ShowQian, keyed on PositionType.REAR.
                if (item != null && item.HeroIs(PositionType.REAR))
                {
                    obj.SetActive(true);
                    UI.mGrid.AddChild(obj);
                }
                else
                {
                    obj.SetActive(false);
                }

            }
            UI.Reposition();
            showType = HeroUIType.hou;
        }

        /// <summary>
        /// 让表格变成列表格式或者 重置位置的格式.
        /// </summary>
        /// <param name="flag">If set to <c>true</c> flag.</param>
        public void GridIsEmployMode(bool flag = true)
        {
            // true activates the employ grid and hides the hero grid. With false the swap back
            // happens only when mEmployGrid is not null; otherwise neither grid's active state
            // changes.
            if (flag)
            {
                UI.mEmployGrid.gameObject.SetActive(true);
                UI.mGrid.gameObject.SetActive(false);
            }
            else
            {
                if (UI.mEmployGrid != null)
                {
                    UI.mEmployGrid.gameObject.SetActive(false);
                    UI.mGrid.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// 更新显示布阵
        /// </summary>
        private void UpdateShowEmpoly()
        {
            // Hides all hero items and switches to the employ grid, then builds it from
            // UIEmploy.BattleEmployList; showType is set only after FillEmployGird has finished.
            if (showType == HeroUIType.employ)
            {
                return;
            }
            UI.ShowToggle(4);
            UI.mGrid.ElementGameObjectList.Clear();
            //把表格变成布阵的表格模式
            GridIsEmployMode();
            //布阵里面的全部不显示，当英雄被布阵上了出场的时候再显示  跟到表格里面去 
            foreach (GameObject obj in UI.SpawnGameObject)
            {
                SelectHeroItem item = obj.GetComponent<SelectHeroItem>();
                obj.SetActive(false);
            }
            //填充布阵表格
            FillEmployGird();
            showType = HeroUIType.employ;
        }

        /// <summary>
        /// Employs the condition limit.
        /// </summary>
        private void EmployConditionLimit(UIEmploy employ, int id)
        {
            // The three checks are independent and can only set CanBeEmploy to false, so an entry
            // rejected by one stays rejected. For example, in YUANZHENG_LEVEL with
            // YuanZhengSelectHero.PTLevel 40, an employ of level 35 is marked unusable.
            if (copyType == 49)
            {
                //设置布尔值佣兵的条件限制,设置男性不可用
                if (UIHero.GetHeroById(id).SheIsMan)
                {
                    employ.CanBeEmploy = false;
                }
            }
            //设置 远征界面的能够布阵的英雄的条件
            if (SelectType == SelectHeroComefrom.YUANZHENG_LEVEL)
            {
                if (employ.Level < YuanZhengSelectHero.PTLevel)
                {
                    employ.CanBeEmploy = false;
                }
            }

            if (SelectType == SelectHeroComefrom.GUMU_LEVEL)
            {
                if (employ.Level < SetAttacksCtrl.PTLevel)
                {
                    employ.CanBeEmploy = false;
                }
            }
        }

        /// <summary>
        /// 往布阵那一页添加武将，已经存在的更新信息，不存在的新建，多余的删除
        /// </summary>
        private void FillEmployGird()
        {
            // Syncs UI.mEmployList with UIEmploy.BattleEmployList in two passes. Entries are
            // matched when EmployPerfab.Id equals HeroId and FriendObject equals ObjId. The first
            // pass updates matching prefabs or creates missing ones; the second destroys prefabs
            // that no longer have an entry. The list is then sorted and its texts adjusted.
            for (int i = 0; i < UIEmploy.BattleEmployList.Count; i++)
            {

                UIEmploy employ = UIEmploy.BattleEmployList[i];
                //这个用来存储物体的
                long employerId = employ.ObjId;
                int heroId = employ.HeroId;
                //比较布尔值 如果显示中没有已经存在的布阵再显示，否则不显示
                bool isExist = false;
                //设置某些条件下某些布阵不可用
                EmployConditionLimit(employ, heroId);
                foreach (GameObject obj in UI.mEmployList)
                {
                    // Null or component-less entries are skipped here but stay in mEmployList.
                    if (obj == null)
                    {
                        continue;
                    }
                    EmployPerfab particleEmploy = obj.GetComponent<EmployPerfab>();
                    if (particleEmploy == null)
                    {
                        continue;
                    }
                    int csId = particleEmploy.Id;
                    long foid = particleEmploy.FriendObject;
                    //如果当前是一个粒子状态已经将一个武将聚气成功的话，更改粒子的状态但是不改变数值
                    if (UI.isPatricle != null)
                    {
                        if (UI.isPatricle != null && UI.isPatricle.Employ.HeroId == csId && UI.isPatricle.Employ.ObjId == foid)
                        {
                            particleEmploy.UpdateUI(true);
                        }
                    }
                    if (csId == heroId && foid == employerId)
                    {
                        particleEmploy.UpdateUI(employ);
                        isExist = true;
                    }
                }
                //如果已经遍历所有数据 还没显示 就显示出来
                if (!isExist)
                {
                    // A new prefab goes into both the grid and mEmployList, which keeps the two in
                    // step for the removal pass.
                    GameObject rawObj = UI.GetEmployInst(employ);
                    UI.mEmployGrid.AddChild(rawObj);
                    UI.mEmployList.Add(rawObj);
                }
            }

            //需要移除的布阵
            for (int k = 0; k < UI.mEmployList.Count; k++)
            {
                GameObject obj = UI.mEmployList[k];
                EmployPerfab particleEmploy = obj.GetComponent<EmployPerfab>();
                long foid = particleEmploy.FriendObject;
                int heroId = particleEmploy.Id;
                bool isExist = false;
                foreach (UIEmploy employ in UIEmploy.BattleEmployList)
                {
                    long curFoid = employ.ObjId;
                    int curId = employ.HeroId;
                    if (curId == heroId && curFoid == foid)
                    {
                        isExist = true;
                        break;
                    }
                }
                if (!isExist)
                {
                    UnityEngine.Object.Destroy(obj as UnityEngine.Object);
                    // k-- steps back so the element that shifted into slot k is checked next. For
                    // example, after removing index 2 of 5, k becomes 1 and the loop moves to 2,
                    // which holds the former index 3.
                    UI.mEmployList.RemoveAt(k--);
                    UI.mEmployGrid.Reposition();
                }

            }
            //排序布阵显示***** ********************
            SortEmploys(UI.mEmployList);
            //设置布阵的文本显示***** ********************
            ResetEmployText(UI.mEmployList);

            UI.mEmployGrid.Reposition();
        }

        /// <summary>
        /// 利用条件重新设置文本显示的问题，比如说男性不可以布阵
        /// </summary>
        /// <param name="rawDataList">Raw data list.</param>
        private void ResetEmployText(List<GameObject> rawDataList)
        {
            // For copyType 49, each prefab whose hero has SheIsMan set gets the HERO_IS_MAN text,
            // matching the CanBeEmploy rule in EmployConditionLimit.
            if (copyType == 49)
            {
                foreach (GameObject obj in rawDataList)
                {

                    EmployPerfab particleEmploy = obj.GetComponent<EmployPerfab>();
                    //得到英雄的id和性别
                    UIHero hero = UIHero.GetHeroById(particleEmploy.Employ.HeroId);
                    if (hero.SheIsMan)
                    {
                        particleEmploy.SetEmployText(EmployPerfab.EmployText.HERO_IS_MAN);
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the employs.
        /// </summary>
        private void SortEmploys(List<GameObject> rawDataList)
        {
            // Splits the prefabs by CanBeEmploy, sorts each part by level from high to low and
            // joins them, so employable prefabs come first whatever their level. For example,
            // employable levels 30 and 50 with an unusable level 60 give the order 50, 30, 60.
            List<GameObject> canEmployList = new List<GameObject>();
            List<GameObject> noEmployList = new List<GameObject>();
            foreach (GameObject obj in rawDataList)
            {
                EmployPerfab particleEmploy = obj.GetComponent<EmployPerfab>();
                //把那些可以出战和无法出战的分出来
                if (particleEmploy.Employ.CanBeEmploy)
                {
                    canEmployList.Add(obj);
                }
                else
                {
                    noEmployList.Add(obj);
                }
            }
            //按照等级从高到低排序
            canEmployList.Sort(SortObjByLevel);
            noEmployList.Sort(SortObjByLevel);

            // rawDataList is reordered in place, so UI.mEmployList itself takes the new order; the
            // grid's element list is then replaced so the layout follows it.
            rawDataList.Clear();
            //把可出战和不可出战的分别排序再把两个加一起
            rawDataList.AddRange(canEmployList);
            rawDataList.AddRange(noEmployList);
            UI.mEmployGrid.ElementGameObjectList.Clear();
            UI.mEmployGrid.ElementGameObjectList.AddRange(rawDataList);
            UI.mEmployGrid.Reposition();
        }

        /// <summary>
        /// Sorts the obj by level.
        /// </summary>
        /// <returns>The obj by level.</returns>
        /// <param name="x">First item.</param>
        /// <param name="y">Second item.</param>
        private int SortObjByLevel(GameObject x, GameObject y)
        {
            // Gives a descending order. With x at level 10 and y at 20 it returns 1, so y comes
            // first; equal levels return 0, and List.Sort does not keep their earlier order.
            EmployPerfab a = x.GetComponent<EmployPerfab>();
            EmployPerfab b = y.GetComponent<EmployPerfab>();
            int aLevel = a.Employ.Level;
            int bLevel = b.Employ.Level;
            if (aLevel < bLevel)
            {
                //等级高的排在前面
                return 1;
            }
            else if (aLevel > bLevel)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Uses the cached UIEmploy.BattleEmployList when it has entries; otherwise it fetches
        /// through the EmployBattleNetwork on this page's gameObject, with UpdateShowEmpoly as the
        /// callback. DoClose empties that list, so the first toggle after a reopen fetches again.
        /// </summary>
        public virtual void ToggleEmpoly()
        {
            if (UIEmploy.GetBattleEmployCount() > 0)
            {
                UpdateShowEmpoly();
            }
            else
            {
                //如果没有布阵数据那么先请求布阵数据再显示
                //找到EmployBattleNetwork这个脚本
                gameObject.GetComponent<EmployBattleNetwork>().AskCampHeros(new UpdateUI(UpdateShowEmpoly));
            }
        }

        /// <summary>
        /// Public entry that routes through the virtual ToggleEmpoly, so a subclass override also
        /// applies here.
        /// </summary>
        public void ShowEmpoly()
        {
            ToggleEmpoly();
        }

        /// <summary>
        /// 回去的时候 将点击switch的物体修改为现在使用的多累英雄模型
        /// </summary>
        /// <param name="hero">Hero.</param>
        public void BeforeStartBattle(UIHero hero)
        {
            // The first selected item whose hero has hasSwitchHero gets the given hero, and the
            // battle then starts without repeating the employ prompt.
            foreach (GameObject obj in UI.mSelectList)
            {
                SelectHeroItem item = obj.GetComponent<SelectHeroItem>();
                if (item != null && item.MyHero.hasSwitchHero)
                {
                    item.MyHero = hero;
                    break;
                }
            }
            ComfirmToBattle(true);
        }

        /// <summary>
        /// Battles the begin button.
        /// </summary>
        public void BattleBeginBtn()
        {
            //首先获取自己英雄的数据
            List<int> selectList = GetCurList();
            // An empty selection shows popup 2021 and stops.
            if (selectList.Count <= 0)
            {
                BoxManager.CreatePopupTextBox(LanguageTools.GetText(2021));
                return;
            }
            //如果没有选中大于0小于5个英雄但是总共有多于选中的英雄数量那么警告
            if (selectList.Count > 0 && selectList.Count < 5 && UI.SpawnGameObject.Count > selectList.Count)
            {
                BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(4284), LanguageTools.GetText(2010), LanguageTools.GetText(4001), true, FindOutEmployAndTipToPlayer);
                return;
            }
            FindOutEmployAndTipToPlayer(true);
        }

        /// <summary>
        /// Finds the out employ and tip to player.
        /// </summary>
        /// <param name="confirm">If set to <c>true</c> confirm.</param>
        private void FindOutEmployAndTipToPlayer(bool confirm)
        {
            // false is the cancel answer from the confirm box; the open boxes are closed first in
            // either case.
            BoxManager.CleanAllBox();
            if (!confirm)
            {
                return;
            }
            //遍历所有显示的物体查看有没有需要雇佣的佣兵，有，提示
            foreach (GameObject obj in UI.mSelectList)
            {
                SelectHeroItem item = obj.GetComponent<SelectHeroItem>();
                UIHero hero = item.MyHero;
                if (hero.hasSwitchHero)
                {
                    UIEmploy employ = UIEmploy.GetBattleEmployById(hero.objId, hero.HeroId);
                    UI.employBox.SetActive(true);
                    UI.employBox.GetComponent<EmployAskBox>().Init(employ);
                    return;
                }
            }
            ComfirmToBattle(true);
        }

        /// <summary>
        /// 确认要跳转去战斗了
        /// </summary>
        /// <param name="flag">If set to <c>true</c> flag.</param>
        private void ComfirmToBattle(bool flag)
        {
            BoxManager.CleanAllBox();
            if (flag)
            {
                // The camp is saved before any request, whichever battle path follows.
                StaticData.SaveCamp(-1);
                // 19 and 26 each take their own request path; every other battleType sends
                // CSBeginBattle for mCopyData with request 10028 and is answered in
                // BattleBeginDone.
                if (battleType == 19)
                {
                    AttackRival();
                    return;
                }
                else if (battleType == 26)
                {
                    AttackWorldBoss();
                    return;
                }
                //打怪去下面
                CSBeginBattle bBattleCsb = new CSBeginBattle();
				bBattleCsb.copyId = mCopyData.key;
                NetManager.Instance.SendHttp(10028, bBattleCsb, BattleBeginDone, true);
            }
        }

        /// <summary>
        /// 去攻打世界BOSS啊
        /// </summary>
        public void AttackWorldBoss()
        {
            // Sends the current selection; AttackWorldBossCallBack receives the reply.
            WorldBossData.GetWorldBossFightInfo(GetCurList(), AttackWorldBossCallBack);          
        }

        /// <summary>
        /// Attacks the world boss call back.
        /// </summary>
        /// <param name="pkt">Pkt.</param>
        /// <param name="result">If set to <c>true</c> result.</param>
        private void AttackWorldBossCallBack(NetWork.Layer.Packet pkt, bool result)
        {
            // A failed result does nothing, so the page stays open.
            if (result)
            {
                SCBeginBattleWorldBoss csb = (SCBeginBattleWorldBoss)pkt.csb;
                StaticData.mWorldBossData.GenerageWorldBossBattleData(csb);
                // Heroes are prepared with null as the second argument here, while the copy path
                // in BattleBeginDone passes the employ hero instance.
                StaticData.PrepairPlayerHeros(GetCurList(), null);
                StaticData.mWorldBossData.damage = csb.damage;
                StaticData.mWorldBossData.coin = csb.dropMoney;
                StaticData.mBattleParam.SetWorldBossData();
                Debug.Log("Damage:" + csb.damage);
                //保存掉落
                StaticData.mBattleDrop.SetData(csb.drops);
                // The scene switch comes last, after the battle parameters and drops are stored.
                ManagerController.Instance.UIToBattle();
            }
        }

        /// <summary>
        /// 攻打对方阵型啊
        /// </summary>
        public void AttackRival()
        {
            // Sends the selected hero ids with the rival's PId and rankNum. The version string
            // joins the two protocol numbers with a dot; for example, 3 and 7 give "3.7".
            CSArenaAttack csb = new CSArenaAttack();
            csb.heroIds.AddRange(GetCurList());
            csb.PId = StaticData.mRivalPlayer.PlayerId;
            csb.rankNum = StaticData.mRivalPlayer.RankNum;
            csb.version = StaticData.m_iCurrProtoMajorVer + "." + StaticData.m_iCurrProtoMinorVer;
            NetManager.Instance.SendHttp(10112, csb, AttackRivalCallback, true);
        }

        /// <summary>
        /// Attacks the rival callback.
        /// </summary>
        /// <returns>The rival callback.</returns>
        /// <param name="pkt">Pkt.</param>
        /// <param name="result">If set to <c>true</c> result.</param>
        public void AttackRivalCallback(NetWork.Layer.Packet pkt, bool result)
        {
            if (result)
            {
                SCArenaAttack csb = (SCArenaAttack)pkt.csb;
                StaticData.mRivalSeed = csb.seed;
                // The same randomSeed is stored as both the battle and the display random seed.
                StaticData.mBattleRandomSeed = csb.randomSeed;
                StaticData.mDisplayRandomSeed = csb.randomSeed;
                StaticData.mBattleSeed = csb.seed;
                PlayerFightingObj obj = csb.playerArenReport;
                //预设敌人
                List<UIHero> tList = new List<UIHero>();
                List<HeroInfo> heroInfos = obj.heroInfos;
                // Each HeroInfo becomes a UIHero: it starts from the dictionary entry, gets the
                // player data, then equips and skills, and RefreshHeroAttribute runs after all of
                // these are set.
                foreach (HeroInfo info in heroInfos)
                {
                    InstPlayerHero playerHero = ProtoToModel.toInstPlayerHero(info.instPlayerHeros);
                    List<InstHeroEquip> equips = ProtoToModel.toInstHeroEquips(info.instHeroEquips);
                    List<InstHeroSkill> skills = ProtoToModel.toInstHeroSkills(info.instHeroSkills);
                    UIHero hero = new UIHero(DictHeroDataBlo.GetDictHeroByHeroId(playerHero.HeroId));
                    hero.SetHeroData(playerHero);
                    foreach (InstHeroEquip equip in equips)
                    {
                        hero.SetEquip(equip);
                    }
                    foreach (InstHeroSkill skill in skills)
                    {
                        hero.SetSkill(skill);
                    }
                    hero.RefreshHeroAttribute();
                    tList.Add(hero);
                }
                // Own heroes are prepared with null as the second argument, and the converted
                // rival heroes go to SetPvpData.
                StaticData.PrepairPlayerHeros(GetCurList(), null);
                StaticData.mBattleParam.SetPvpData(tList);
                ManagerController.Instance.UIToBattle();
            }
        }

        /// <summary>
        /// 处理打副本返回
        /// </summary>
        /// <returns>The begin done.</returns>
        /// <param name="pkt">Pkt.</param>
        /// <param name="result">If set to <c>false</c> result.</param>
        private void BattleBeginDone(NetWork.Layer.Packet pkt, bool result)
        {
            if (result)
            {
                SCBeginBattle csb = (SCBeginBattle)pkt.csb;
                List<DictCopyDrop> dropItems = ProtoToModel.toDictCopyDrops(csb.drops);

                // Action drops by needAction divided by 6, rounded up: needAction 10 gives 1.67,
                // which becomes 2; 12 gives 2; 13 gives 3.
                StaticData.playerTemp.Action -= Mathf.CeilToInt(mCopyData.needAction / 6f);
                StaticData.mCopyKey = mCopyData.key;
                StaticData.mBattleParam.CopyId = mCopyData.key;
                StaticData.mBattleRandomSeed = csb.battleRandomSeed;
                StaticData.mDisplayRandomSeed = csb.displayRandomSeed;
                StaticData.mBattleSeed = csb.seed;
                Debug.Log("drop number: " + dropItems.Count);

                // The employ hero instance is passed only on this copy path.
                StaticData.PrepairPlayerHeros(GetCurList(), UIEmploy.GetEmployHeroInst());

                StaticData.mBattleParam.SetData(mCopyData);
                StaticData.mBattleDrop.SetData(dropItems);
                ManagerController.Instance.UIToBattle();

            }
            else
            {
                // A failed result only logs the error; the page stays open.
                Debug.LogError("Battle Begin Error! Can't Continue To Load Battle Scene!");
            }
        }

        private void ClearPlayerPerfInfo()
        {
            // Works only while UI.isPatricle is set. The hero id is removed from the selection
            // lists that match SelectType, the camp is saved, and the particle item is reset and
            // cleared.
            if (UI.isPatricle != null)
            {
                int id = UI.isPatricle.Employ.HeroId;
                //如果是闯关模式
                if (SelectType == SelectHeroComefrom.COMMONT)
                {
                    // These are else-if branches, so only the first matching list loses the id,
                    // with battleSelectList as the fallback. For example, with copyType 48 and the
                    // id in myCloudList, only myCloudList changes.
                    if (copyType == 49 && StaticData.myLightList.Contains(id))
                    {
                        StaticData.myLightList.Remove(id);
                    }
                    else if (copyType == 48 && StaticData.myCloudList.Contains(id))
                    {
                        StaticData.myCloudList.Remove(id);
                    }
                    else if (copyType == 47 && StaticData.myRainList.Contains(id))
                    {
                        StaticData.myRainList.Remove(id);
                    }
                    else if (StaticData.battleSelectList.Contains(id))
                    {
                        StaticData.battleSelectList.Remove(id);
                    }
                }
                //如果是远征模式
                if (SelectType == SelectHeroComefrom.YUANZHENG_LEVEL)
                {
                    // In expedition mode the id is removed from both yuanZhengList and
                    // myExpedition.heroIds.
                    if (StaticData.yuanZhengList.Contains(id))
                    {
                        StaticData.yuanZhengList.Remove(id);
                    }
                    if (StaticData.myExpedition.heroIds.Contains(id))
                    {
                        StaticData.myExpedition.heroIds.Remove(id);
                    }
                }

                if (SelectType == SelectHeroComefrom.GUMU_LEVEL)
                {
                    if (StaticData.GuMuList.Contains(id))
                    {
                        StaticData.GuMuList.Remove(id);
                    }
                }
                //保存战斗列表
                StaticData.SaveCamp(-1);
                UI.isPatricle.UpdateUI(false);
                UI.isPatricle = null;
            }
        }

        /// <summary>
        /// The particle cleanup runs first because it reads UI.isPatricle. Clearing
        /// BattleEmployList afterwards makes the next ToggleEmpoly fetch fresh data.
        /// </summary>
        protected override void DoClose()
        {
            //清除布阵武将的记录
            ClearPlayerPerfInfo();
            //清除布阵列表
            ClearBattleEmployList();
        }

        public void ClearBattleEmployList()
        {
            // UIEmploy.BattleEmployList is static and shared, so this also empties the data that
            // SHEChangeType's CleanAndRecreateEmploy reads.
            UIEmploy.BattleEmployList.Clear();
        }

        public override void DoReopen()
        {
            // Items are cleaned here and again at the start of DoOpen.
            CleanHeroItem();
            DoOpen();
        }

        /// <summary>
        /// 调整界面显示
        /// </summary>
        protected override void DoOpen()
        {
            CleanHeroItem();
            // Expects the Class and CopyId keys that GetOption writes; int.Parse throws if a value
            // is not an integer.
            int classType = int.Parse(_OpenParam["Class"]);
            int copyKey = int.Parse(_OpenParam["CopyId"]);
            //处理获取selectHero界面的负责的copy信息，如果界面的bool值正确的话设定副本的类型
            if (classType != 19 && classType != 21 && StaticData.mCopyDict.ContainsKey(copyKey))
            {
                mCopyData = StaticData.mCopyDict[copyKey];
                copyType = StaticData.mCopyDict[copyKey].copyBasic.BattleType;
                UI.ShowEmployButton();
            }
            else
            {
                if (classType == 19)
                {
                    UI.HideEmployButton();
                }
                else if (classType == 26)
                {
                    UI.HideEmployButton();
                }
                else
                {
                    BoxManager.CreateMsgBox("error!");
                    Close();
                    return;
                }

            }

            // HaveNoCharge hides the employ button whichever branch ran above.
            if (AppStoreCtrl.HaveNoCharge)
            {
                UI.HideEmployButton();
            }
            //设置选择列表
            InitMyHeroList(classType, copyKey);
            //设置武将战斗类型 
            SetBattleType(classType);
            AddItemToGrid(GetCurList());
            base.DoOpen();
            //设置显示类型
            showType = HeroUIType.none;
            ShowAll();
            //计算显示数值
            UI.ComScore();
            //设置新手引导的条件
            if (!StaticData.playerTemp.DataGuide.GuideList[0])
            {
                if (UI.mSelectList.Count < 5 && UI.mSelectList.Count < UI.SpawnGameObject.Count)
                {
                    Vector3 tv = Vector3.zero;
                    bool tbool = false;
                    foreach (GameObject obj in UI.SpawnGameObject)
                    {
                        if (!obj.GetComponent<SelectHeroItem>().ExsitInSelectList)
                        {
                            // Unity keeps the world position when a parent is changed, so the
                            // temporary reparenting reads the hero's position in tab_1's space
                            // before the original parent is restored.
                            Transform tf = obj.transform.parent;
                            obj.transform.parent = GuideManager.Instance .tab_1.transform;
                            tv = obj.transform.localPosition;
                            obj.transform.parent = tf;
                            tbool = true;
                            break;
                        }
                    }
                    if (tbool)
                    {
                        UI.fromStart = GuideState.SelectHeroPage;
                        GuideManager.Instance.ShowGuide(tv, LanguageTools.GetText(1210), new Vector3(-450f, -167f, 0f), false, false);
                    }
                    else
                    {
                        GuideManager.Instance.HideGuide();
                    }
                }
                else
                {
                    GuideManager.Instance.ShowGuide(new Vector3(460f, -260f, 0f), LanguageTools.GetText(1211), new Vector3(-450f, -167f, 0f), false, false);
                }
            }
            else if (!StaticData.playerTemp.DataGuide.GuideList[4] && StaticData.playerTemp.DataGuide.GuideList[0])
            {
                if (UI.mSelectList.Count < 5 && UI.mSelectList.Count < UI.SpawnGameObject.Count)
                {
                    Vector3 tv = Vector3.zero;
                    bool tbool = false;
                    foreach (GameObject obj in UI.SpawnGameObject)
                    {
                        if (!obj.GetComponent<SelectHeroItem>().ExsitInSelectList)
                        {
                            Transform tf = obj.transform.parent;
                            obj.transform.parent = GuideManager.Instance.tab_1.transform;
                            tv = obj.transform.localPosition;
                            obj.transform.parent = tf;
                            tbool = true;
                            break;
                        }
                    }
                    if (tbool)
                    {
                        UI.fromStart = GuideState.SelectHeroPage;
                        GuideManager.Instance.ShowGuide(tv, LanguageTools.GetText(1218), new Vector3(-450f, -167f, 0f), false, false);
                        GuideManager.Instance.IsPriority = true;
                    }
                    else
                    {
                        GuideManager.Instance.HideGuide();
                    }
                }
                else
                {
                    GuideManager.Instance.HideGuide();
                }
            }
            else
            {
                GuideManager.Instance.HideGuide();
            }
        }

        /// <summary>
        /// 初始化我的英雄列表
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="copyid">Copyid.</param>
        private void InitMyHeroList(int type, int copyid)
        {
            //因为数据是静态的所以添加时一定要清楚数据
            myHeroList.Clear();
            //判断给武将排序，英雄存在是排序，只有存在的英雄才能排出来
            foreach (UIHero hero in StaticData.mMyHeroList)
            {
                // Heroes without ExsitInHeroList are skipped.
                if (hero.ExsitInHeroList)
                {
                    // Types 19, 21 and 26 skip the copy lookup. For any other type DoOpen has
                    // already checked that copyid is in mCopyDict before this runs.
                    if (type == 19 || type == 21 || type == 26)
                    {
                        myHeroList.Add(hero);
                        continue;
                    }
                    //男性不可出战的副本不把男性英雄计入英雄列表
                    if (StaticData.mCopyDict[copyid].copyBasic.BattleType == 49 && hero.SheIsMan)
                    {
                        continue;
                    }
                    myHeroList.Add(hero);

                }
            }
        }

        /// <summary>
        /// Sets the type of the battle.
        /// </summary>
        /// <param name="type">Type.</param>
        private void SetBattleType(int type)
        {
            // Stores the raw class, then maps it to a CopyType for StaticData.mBattleParam;
            // unmatched values fall back to LEVEL.
            battleType = type;
            switch ((DictClassEnum)battleType)
            {
                case DictClassEnum.NormalCopy:
                    StaticData.mBattleParam.BattleType = CopyType.LEVEL;
                    break;
                case DictClassEnum.EliteCopy:
                    StaticData.mBattleParam.BattleType = CopyType.ELITE;
                    break;
                case DictClassEnum.PVP:
                    StaticData.mBattleParam.BattleType = CopyType.PVP;
                    break;
                case DictClassEnum.TimeCopy:
                    StaticData.mBattleParam.BattleType = CopyType.CAVERN;
                    break;
                case DictClassEnum.HeroCopy:
                    StaticData.mBattleParam.BattleType = CopyType.TRIAL;
                    break;
                case DictClassEnum.LongCopy:
                    StaticData.mBattleParam.BattleType = CopyType.CRUSADE;
                    break;
                case DictClassEnum.Mineral:
                    StaticData.mBattleParam.BattleType = CopyType.TREASURE;
                    break;
                case DictClassEnum.WorldBoss:
                    StaticData.mBattleParam.BattleType = CopyType.WORLD_BOSS;
                    break;
                default:
                    StaticData.mBattleParam.BattleType = CopyType.LEVEL;
                    break;
            }
        }

        /// <summary>
        /// 往表格里面添加英雄数据
        /// </summary>
        /// <param name="curList">Current list.</param>
        protected void AddItemToGrid(List<int> curList)
        {
            foreach (UIHero hero in myHeroList)
            {
                // The flag tells UI.AddHero whether the hero's id is already in the current
                // selection.
                UI.AddHero(hero, curList.Contains(hero.HeroId));
            }
            UI.SortListGoAfterAdd();
        }

        /// <summary>
        /// 清理之前出现的所有英雄
        /// </summary>
        protected void CleanHeroItem()
        {
            UI.CleanAllItem();
        }
            
        public bool SelectHero(UIHero hero)
        {
            List<int> curList = GetCurList();
            // GetCurList returns the StaticData list itself, so this Remove changes the stored
            // selection. Removing a switch hero's id first keeps the duplicate check below from
            // rejecting it.
            if (hero.hasSwitchHero && curList != null)
            {
                curList.Remove(hero.HeroId);
            }
            if (curList != null)
            {
                foreach (int heroId in curList)
                {
                    if (heroId == hero.HeroId)
                    {
                        // An id already in the list shows popup 4629 and returns false.
                        BoxManager.CreatePopupTextBox(LanguageTools.GetText(4629));
                        return false;
                    }
                }
            }
            if (GetCurList() != null)
            {
                return SubSelectHero(hero, GetCurList());
            }
            // With no list for this battle type, selection fails.
            return false;
        }

        /// <summary>
        /// Subs the select hero.
        /// </summary>
        /// <returns><c>true</c>, if select hero was subbed, <c>false</c> otherwise.</returns>
        /// <param name="hero">Hero.</param>
        /// <param name="curList">Current list.</param>
        protected bool SubSelectHero(UIHero hero,List<int> curList)
        {
            //最多只能选择5个英雄
            if (curList.Count >= 5)
            {
                return false;
            }
            UI.AddHero(hero, curList);
            return true;
        }

        /// <summary>
        /// 取消选择英雄
        /// </summary>
        /// <param name="hero">Hero.</param>
        public void UnSelectHero(UIHero hero)
        {
            SubUnSelectHero(hero, GetCurList());
        }
        
        /// <summary>
        /// Subs the un select hero.
        /// </summary>
        /// <param name="hero">Hero.</param>
        /// <param name="curList">Current list.</param>
        protected void SubUnSelectHero(UIHero hero, List<int> curList)
        {
            // The id leaves the shared list before UI.DeleteHero receives the updated list.
            curList.Remove(hero.HeroId);
            UI.DeleteHero(hero, curList);
        }

        /// <summary>
        /// Gets the option.
        /// </summary>
        /// <returns>The option.</returns>
        /// <param name="classType">Class type.</param>
        /// <param name="copyId">Copy identifier.</param>
        public static string GetOption(int classType,int copyId)
        {
            // For example, classType 3 and copyId 1001 give "Class=3&CopyId=1001", matching the
            // keys DoOpen parses.
            string strOption=null;
            string str = "Class=" + classType;
            string str1 = "&CopyId=" + copyId;
            strOption = str + str1;
            return strOption;
        }

        /// <summary>
        /// Gets the current list.
        /// </summary>
        /// <returns>The current list.</returns>
        protected virtual List<int> GetCurList()
        {
            // NormalCopy, EliteCopy and TimeCopy share battleSelectList. HeroCopy picks by
            // copyType 47, 48 or 49 and returns null otherwise. LongCopy and unmatched types also
            // return null, which SelectHero checks for.
            switch ((DictClassEnum)battleType)
            {
                case DictClassEnum.EliteCopy:
                case DictClassEnum.NormalCopy:
                case DictClassEnum.TimeCopy:
                    return StaticData.battleSelectList;
                case DictClassEnum.HeroCopy:
                    if (copyType == 47)
                    {
                        return StaticData.myRainList;
                    }
                    else if (copyType == 48)
                    {
                        return StaticData.myCloudList;
                    }
                    else if (copyType == 49)
                    {
                        return StaticData.myLightList;
                    }
                    return null;
                case DictClassEnum.PVP:
                    return StaticData.myPvpList;
                case DictClassEnum.LongCopy:
                    return null;
                case DictClassEnum.WorldBoss:
                    return StaticData.myWorldBossList;
                default:
                    return null;
            }
        }
    }
}
