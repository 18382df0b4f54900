/*
 * Lists defence history entries sorted by beforeHours ascending, with one DefendHistoryItem per
 * entry in historyGrid. On Close it reports to the MineralShowHistory state whether every entry
 * has been rewarded, then destroys the panel. Init must run before Close, because Close calls the
 * state stored here.
 */
namespace UI
{
    using Com.Cyvenex.H1.Communication;
    using Mineral.FSM;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class DefendHistory : MonoBehaviour
    {
        private MineralShowHistory showHistory;
        public GameObject historyItemPrefab;
        //仿Grid容器
        public SimpleGrid historyGrid;
        private List<MineralHistory> historyList = new List<MineralHistory>();
        public void Init(SCViewDefendHistory response, MineralShowHistory state)
        {
            this.historyList.Clear();
            this.showHistory = state;
            // The field now refers to the response's own list rather than a copy, so the in-place
            // Sort below also reorders response.historyList.
            this.historyList = response.historyList;
            this.historyList.Sort(new Comparison<MineralHistory>(this.SortHis));
            foreach (MineralHistory history in this.historyList)
            {
                GameObject obj2 = UnityEngine.Object.Instantiate(this.historyItemPrefab) as GameObject;
                this.historyGrid.AddChild(obj2);
                obj2.GetComponent<DefendHistoryItem>().Init(history);
            }
        }

        public void Close()
        {
            // Any entry with rewardState 0 makes allRewarded false; an empty list reports true.
            bool allRewarded = true;
            foreach (MineralHistory history in this.historyList)
            {
                if (history.rewardState == 0)
                {
                    allRewarded = false;
                    break;
                }
            }
            this.showHistory.CloseHisPage(allRewarded);
            UnityEngine.Object.Destroy(base.gameObject);
        }

        int SortHis(MineralHistory x, MineralHistory y)
        {
            return x.beforeHours.CompareTo(y.beforeHours);
        }
    }
}
