/*
 * Lists the shared battle records as rows and keeps a countdown label running. Show rebuilds the
 * rows from ArenaData.WuLinBattleInfos, sorted by littleGroup. It names each row after its
 * BattleId so UpdateList can match rows back to records and refresh them in place. Update redraws
 * the countdown from parent.show four times a second, and Hide destroys the rows.
 */
using UnityEngine;
using System;
using Com.Cyvenex.H1.Communication;

namespace Arena
{
    public class ArenaHaixuanCtrl : MonoBehaviour
    {
        /// <summary>
        /// Row spacing; the row at index 3 sits at y = -375.
        /// </summary>
        const float Off = 125;

        public ArenaPage parent;

        public UILabel haixuanName;

        public GameObject itemTemplate;
        public Transform grid;

        public UIPanel panel;

        public UILabel timeLbl;

        float t;

        public void Init()
        {
            Show();
        }

        void Update()
        {
            t += Time.deltaTime;
            // Redraws only once more than 0.25 s has built up, and the reset to 0 drops the
            // excess.
            if (t > 0.25f)
            {
                // The local clock is shifted by show.ServerTimeEnd minus show.ServerTimeEnd1
                // before it is compared with show.EndTime.
                TimeSpan ts = parent.show.ServerTimeEnd - parent.show.ServerTimeEnd1;
                DateTime compositiontime = DateTime.Now.Add(ts);

                if (parent.show.EndTime > compositiontime)
                {
                    ts = parent.show.EndTime - compositiontime;

                    if (ts.TotalSeconds > 30)
                    {
                        // Hours come from Math.Floor of TotalHours, so days are not split off: 26
                        // h 5 m 9 s left prints 26, 5, 9. More than 30 s left uses the ffed00
                        // colour tag, otherwise ff0000.
                        timeLbl.text = "[ffed00]" + string.Format(LanguageTools.GetText(2136), Math.Floor(ts.TotalHours), ts.Minutes, ts.Seconds);
                    }
                    else
                    {
                        timeLbl.text = "[ff0000]" + string.Format(LanguageTools.GetText(2136), Math.Floor(ts.TotalHours), ts.Minutes, ts.Seconds);
                    }

                    
                }
                else
                {
                    // After EndTime the label stays at 0, 0, 0.
                    timeLbl.text = "[ff0000]" + string.Format(LanguageTools.GetText(2136), 0, 0, 0);
                }

                

                t = 0;
            }
        }

        public void Show()
        {
            gameObject.SetActive(true);
            haixuanName.text = LanguageTools.GetText(2138);
            CleanAllItems();
            CreateAllItems();
            // Resets the clipping panel above the grid to its start offset, if the grid's parent
            // has one.
            UIPanel p = grid.parent.GetComponent<UIPanel>();
            if (p != null)
            {
                p.transform.localPosition = new Vector3(-143, 72, 0);
                p.clipOffset = new Vector2(0, -72);
            }
        }

        public void Hide()
        {
            CleanAllItems();
            gameObject.SetActive(false);
        }

        void CleanAllItems()
        {
            for (int i = grid.childCount - 1; i >= 0; i--)
            {
                Destroy(grid.GetChild(i).gameObject);
            }
        }

        void CreateAllItems()
        {
            // Sorts the shared list itself; List.Sort is unstable, so rows with equal littleGroup
            // may swap between rebuilds.
            ArenaData.WuLinBattleInfos.Sort(CompItemData);
            int index = 0;
            foreach (WuLinBattleInfo item in ArenaData.WuLinBattleInfos)
            {
                GameObject newItem = Instantiate(itemTemplate) as GameObject;
                newItem.name = item.BattleId.ToString();
                newItem.transform.parent = grid;
                newItem.transform.localScale = Vector3.one;
                newItem.transform.localPosition = new Vector3(0, -(index * Off), 0);
                index++;

                ArenaHaixuanItem hxItem = newItem.GetComponent<ArenaHaixuanItem>();
                if (hxItem != null)
                {
                    hxItem.Init(parent.show, item);
                }

            }
        }

        int CompItemData(WuLinBattleInfo a, WuLinBattleInfo b)//用来作Sort函数的参数来使用  
        {
            return a.littleGroup.CompareTo(b.littleGroup);
        }

        int GetMyWinTimes()
        {
            int win = 0;

            // Counts across all records, not only the shown rows; a record with isWin -1 matches
            // neither side.
            foreach (WuLinBattleInfo item in ArenaData.WuLinBattleInfos)
            {
                // A win counts when the player attacked and isWin is 1, or defended and isWin is 0.
                if ((item.attPId == StaticData.UserData.UserId && item.isWin == 1) || (item.defPId == StaticData.UserData.UserId && item.isWin == 0))
                {
                    win++;
                }
            }
            return win;
        }

        public void UpdateList()
        {
            for (int i = 0; i < grid.childCount; i++)
            {
                GameObject child = grid.GetChild(i).gameObject;
                // Every grid child must be named with an integer BattleId, as CreateAllItems does;
                // int.Parse throws FormatException otherwise.
                int id = int.Parse(child.name);

                // Only existing rows are refreshed; a record without a row stays hidden until Show
                // rebuilds the list.
                foreach (WuLinBattleInfo item in ArenaData.WuLinBattleInfos)
                {
                    if (item.BattleId == id)
                    {
                        ArenaHaixuanItem hxItem = child.GetComponent<ArenaHaixuanItem>();
                        if (hxItem != null)
                        {
                            hxItem.UpdateView(item);
                        }

                        break;
                    }
                }
            }
        }
    }

}
