/*
 * Fills a fixed set of slots with one hero's bonds from RelationData.formationDic. Init only
 * stores the id, and OnEnable performs the refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;

namespace UI
{
    public class YuanWindow : MonoBehaviour
    {
        private int heroId;
        public GameObject heroIcon;
        public List<GameObject> itemList;

        void OnEnable()
        {
            Refresh();
        }

        public void Refresh()
        {
            // A hero with no bond entry hides every slot.
            if (!RelationData.formationDic.ContainsKey(heroId))
            {
                foreach (GameObject item in itemList)
                {
                    item.SetActive(false);
                }

                return;
            }

            // When there are fewer bonds than slots, the unused slots are hidden.
            int num = 0;
            foreach (RelationData data in RelationData.formationDic[heroId])
            {
                // Bonds beyond the number of slots are not shown.
                if (num >= itemList.Count)
                {
                    break;
                }
                itemList[num].GetComponent<YuanItem>().Init(data);
                itemList[num].SetActive(true);
                num++;
            }
            for (; num < itemList.Count; num++)
            {
                itemList[num].SetActive(false);
            }
        }

        /// <summary>
        /// Does not refresh; the new id takes effect on the next OnEnable or Refresh call.
        /// </summary>
        public void Init(int a)
        {
            heroId = a;
        }
    }
}
