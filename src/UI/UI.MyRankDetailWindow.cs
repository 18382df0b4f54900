/*
 * Shows the world boss damage ranking and the player's rank reward in a window. Enabling the
 * window requests rank details from the server; the response callback copies the player's rank and
 * damage, the sorted top list and the reward list into StaticData.worldBossData and then calls
 * Refresh, which rebuilds the window from that shared data. Rank and damage labels are cached per
 * rank number and reused across refreshes, while reward item objects are destroyed and recreated
 * each time. Claiming the reward sends a request, stores the new reward state and redraws;
 * disabling the window asks the world boss page, when present, to reload its data.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;

namespace UI
{
    public class MyRankDetailWindow : UnityEngine.MonoBehaviour
    {

        public UILabel myDamageNum;
        public UILabel totalDamageNum;
        public UnityEngine.GameObject nameTemplate;
        public UnityEngine.GameObject numTemplate;
        public UnityEngine.GameObject ranksObj;
        public UnityEngine.GameObject damageObj;
        public UnityEngine.GameObject rewardsPanel;
        public UnityEngine.GameObject rankListPanel;
        public UnityEngine.GameObject anytypedropItemTemplate;
        public UnityEngine.GameObject soulstoneDropItemTemplate;
        public UnityEngine.GameObject rewrdItemTeamplate;
        public UnityEngine.GameObject rewardItemLeftPosition;
        public UnityEngine.GameObject nonePanel;
        /// <summary>
        /// Reward item objects created by the last Refresh; they are destroyed and the list emptied
        /// at the start of the next one.
        /// </summary>
        private List<UnityEngine.GameObject> itemObjs = new List<UnityEngine.GameObject>();

        void Start()
        {

        }

        void Update()
        {

        }

        /// <summary>
        /// Rank-name labels keyed by rank number, kept across refreshes so a rank already shown
        /// reuses its label instead of creating another.
        /// </summary>
        private Dictionary<int, UnityEngine.GameObject> ranks = new Dictionary<int, UnityEngine.GameObject>();
        /// <summary>
        /// Damage labels under the same rank keys as the name labels.
        /// </summary>
        private Dictionary<int, UnityEngine.GameObject> damages = new Dictionary<int, UnityEngine.GameObject>();

        void OnEnable()
        {
            // Runs on every enable, so reopening the window fetches fresh ranks; the content is
            // only redrawn once the response arrives.
            WorldBossData.AskWorldBossRankDetailInfo(OnAskWorldBossRankDetailInfoCallBack);
        }

        void OnDisable()
        {
            // Only when the page in the page view panel is a WorldBossPage is a data refresh sent,
            // with that page's own callback receiving the reply.
            if (PageManager.GetInstance().PageViewPanen.GetComponent<WorldBossPage>() != null)
            {
                WorldBossData.RefreshWorldBossData(PageManager.GetInstance().PageViewPanen.GetComponent<WorldBossPage>().OnRefreshWorldBossDataCallBack);
            }
        }

        public void OnGetRewardButtonClick()
        {
            // Only state 1 sends the claim request; any other state, including the initial 0 and
            // the claimed state 2, makes the click do nothing.
            if (StaticData.worldBossData.myRewardState == 1)
            {
                WorldBossData.GetWorldBossRankReward(OnGetRewardCallBack);
            }
        }
        /// <summary>
        /// Failed responses are ignored, leaving the stored state and the window unchanged.
        /// </summary>
        private void OnGetRewardCallBack(Packet a_packet, bool a_success)
        {
            if (a_success)
            {
                SCTakeRankReward recJson = (SCTakeRankReward)a_packet.csb;
                // The server's new state is stored before the rewards are added locally, so a
                // second click passes the state 1 check only if the server returned 1 again.
                StaticData.worldBossData.myRewardState = recJson.rewardState;
                StaticData.worldBossData.GetReward();
                Refresh();
                BoxManager.CreateMsgBox(LanguageTools.GetText(4719));
            }
        }
        /// <summary>
        /// On success, the player's rank and damage, the top list and the reward list are all
        /// overwritten before one redraw; on failure nothing is touched.
        /// </summary>
        private void OnAskWorldBossRankDetailInfoCallBack(Packet a_packet, bool a_success)
        {
            if (a_success)
            {
                SCWorldBossDamageRank msg = (SCWorldBossDamageRank)a_packet.csb;
                StaticData.worldBossData.myRank = msg.myRankInfo.rankNum;
                StaticData.worldBossData.myDamage = msg.myRankInfo.totalDamage;

                // Clearing first keeps entries from an earlier response from mixing into the new
                // list.
                StaticData.worldBossData.ranks.Clear();
                foreach (var item in msg.top_100)
                {
                    RankInfo rank = new RankInfo();
                    rank.rank = item.rankNum;
                    rank.damage = item.totalDamage;
                    rank.nickName = item.nickName;
                    rank.heroId = item.PId;
                    StaticData.worldBossData.ranks.Add(rank);
                }
                // Sorts by ascending rank: each position i is compared with every later j and
                // swapped when j holds a smaller rank. Example: ranks 3,1,2 become 1,3,2 at i=0,
                // then 1,2,3 at i=1.
                for (int i = 0; i < StaticData.worldBossData.ranks.Count; i++)
                {
                    for (int j = i; j < StaticData.worldBossData.ranks.Count; j++)
                    {
                        if (StaticData.worldBossData.ranks[i].rank > StaticData.worldBossData.ranks[j].rank)
                        {
                            RankInfo tempFour = StaticData.worldBossData.ranks[i];
                            StaticData.worldBossData.ranks[i] = StaticData.worldBossData.ranks[j];
                            StaticData.worldBossData.ranks[j] = tempFour;
                        }
                    }
                }


                StaticData.worldBossData.rankRewards.Clear();
                foreach (var item in msg.rankRewards)
                {
                    // Each reward entry becomes an ObjCondition built from its four fields; this
                    // list is later granted by GetReward and drawn by Refresh.
                    ObjCondition tCondition = new ObjCondition(item.classId, item.objId, item.propId, item.valNum);
                    StaticData.worldBossData.rankRewards.Add(tCondition);
                }

                Refresh();
            }
        }

        /// <summary>
        /// Can be called repeatedly: reward objects are rebuilt, while cached rank and damage
        /// labels are blanked and then refilled only for ranks in the current list, so a rank
        /// missing from the new data stays as an empty label.
        /// </summary>
        public void Refresh()
        {
            if (itemObjs.Count > 0)
            {
                foreach (var item in itemObjs)
                {
                    UnityEngine.Object.Destroy(item);
                }
                itemObjs.Clear();
            }
            foreach (var item in damages)
            {
                item.Value.GetComponent<UILabel>().text = string.Empty;
            }
            foreach (var item in ranks)
            {
                item.Value.GetComponent<UILabel>().text = string.Empty;
            }
            // Zero own damage is checked first, so text 4720 shows even when ranks exist; text
            // 4722 shows only with nonzero damage and an empty list.
            if (StaticData.worldBossData.myDamage == 0)
            {
                rewardsPanel.SetActive(false);
                rankListPanel.SetActive(false);
                nonePanel.SetActive(true);
                nonePanel.GetComponent<UILabel>().text =
                    LanguageTools.GetText(4720);
            }
            else if (StaticData.worldBossData.ranks.Count == 0)
            {
                rewardsPanel.SetActive(false);
                rankListPanel.SetActive(false);
                nonePanel.SetActive(true);
                nonePanel.GetComponent<UILabel>().text =
                    LanguageTools.GetText(4722);
            }
            else
            {
                rewardsPanel.SetActive(true);
                rankListPanel.SetActive(true);
                // The myDamageNum label receives the player's rank and totalDamageNum the total
                // damage.
                myDamageNum.text = StaticData.worldBossData.myRank.ToString();
                totalDamageNum.text = StaticData.worldBossData.myDamage.ToString();
                nonePanel.SetActive(false);
                int index = 0;
                foreach (var item in StaticData.worldBossData.rankRewards)
                {
                    UnityEngine.GameObject obj = null;
                    // Class 0 gets a template only for the listed dbId values and class 2 by
                    // whether the equipment is a soul stone; every other combination leaves obj
                    // null and the reward is skipped.
                    if (item.itemClass == 0)
                    {
                        if (item.dbId == 2 || item.dbId == 1 || item.dbId == 24 || item.dbId == 28 || item.dbId == 0 || item.dbId == 27 || item.dbId == 103)
                        {
                            obj = UnityEngine.Object.Instantiate(anytypedropItemTemplate) as UnityEngine.GameObject;
                        }
                    }
                    else
                    {
                        if (item.itemClass == 2)
                        {
                            if (UIEquipment.GetEquipById(item.itemId).EquipType == EquipmentType.SOUL_STONE)
                            {
                                obj = UnityEngine.Object.Instantiate(soulstoneDropItemTemplate) as UnityEngine.GameObject;
                            }
                            else
                            {
                                obj = UnityEngine.Object.Instantiate(rewrdItemTeamplate) as UnityEngine.GameObject;
                            }
                        }

                    }
                    // Skipped rewards don't advance index, so drawn items stay contiguous: with
                    // rewards A, B (skipped), C, A sits at y 0 and C at y -72.
                    if (obj == null)
                    {
                        continue;
                    }
                    obj.GetComponent<RewardListItem>().Init(item.itemClass, item.itemId, item.dbId, (int)item.itemNum, UnityEngine.Color.white);

                    // Items stack downward under rewardItemLeftPosition in 72-unit steps, with
                    // scale reset to one after reparenting.
                    obj.transform.parent = rewardItemLeftPosition.transform;
                    obj.transform.localPosition = new UnityEngine.Vector3(0, index * -72, 0);
                    obj.transform.localScale = UnityEngine.Vector3.one;
                    itemObjs.Add(obj);
                    index++;
                }
            }
            // Runs after all three branches, so rank rows are filled whenever the list has
            // entries, even while nonePanel is shown for zero own damage.
            foreach (RankInfo item in StaticData.worldBossData.ranks)
            {
                if (ranks.ContainsKey(item.rank))
                {
                    // D2 pads the rank to two digits: rank 7 with nickname N gives "07 N"; ranks
                    // of 100 or more print all their digits.
                    ranks[item.rank].GetComponent<UILabel>().text = String.Format("{0:D2} {1}", item.rank, item.nickName);
                }
                else
                {
                    UnityEngine.GameObject tempObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(nameTemplate);
                    tempObj.GetComponent<UILabel>().text = String.Format("{0:D2} {1}", item.rank, item.nickName);
                    tempObj.transform.parent = ranksObj.transform;
                    tempObj.transform.localScale = UnityEngine.Vector3.one;
                    // Row position comes from the rank number, not the list index, at 32 units per
                    // rank: rank 1 sits at y 0 and rank 4 at y -96.
                    tempObj.transform.localPosition = new UnityEngine.Vector3(0, -32 * (item.rank - 1));
                    // Ranks 1 to 3 get their own colors and all other ranks a shared one; color is
                    // set only when the label is created.
                    if (item.rank == 1)
                    {
                        tempObj.GetComponent<UILabel>().color = new UnityEngine.Color(0.96f, 0.87f, 0.06f);
                    }
                    else if (item.rank == 2)
                    {
                        tempObj.GetComponent<UILabel>().color = new UnityEngine.Color(0.96f, 0.65f, 0.06f);
                    }
                    else if (item.rank == 3)
                    {
                        tempObj.GetComponent<UILabel>().color = new UnityEngine.Color(0.88f, 0.42f, 0.06f);
                    }
                    else
                    {
                        tempObj.GetComponent<UILabel>().color = new UnityEngine.Color(0.87f, 0.71f, 0.50f);
                    }
                    tempObj.SetActive(true);
                    ranks[item.rank] = tempObj;
                }

                if (damages.ContainsKey(item.rank))
                {
                    damages[item.rank].GetComponent<UILabel>().text =
                        string.Format(LanguageTools.GetText(4714), item.damage);
                }
                else
                {
                    // Damage labels are also made from nameTemplate and placed under damageObj at
                    // the same row offsets as the rank labels, so each damage lines up with its
                    // name.
                    UnityEngine.GameObject tempObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(nameTemplate);
                    // Text 4714 serves as a format string with the damage as its only argument.
                    tempObj.GetComponent<UILabel>().text =
                        string.Format(LanguageTools.GetText(4714), item.damage);
                    tempObj.transform.parent = damageObj.transform;
                    tempObj.transform.localScale = UnityEngine.Vector3.one;
                    tempObj.transform.localPosition = new UnityEngine.Vector3(0, -32 * (item.rank - 1));
                    tempObj.SetActive(true);
                    damages[item.rank] = tempObj;
                }
            }
        }

        public void OnCloseBtnClick()
        {
            this.gameObject.SetActive(false);
        }
    }

}
