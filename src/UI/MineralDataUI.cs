/*
 * Panel that lists battle details. Init adds one DefendDetailItem per MineralHistoryDetail to
 * detailGrid, numbering them 1, 2, 3 in list order, and Close destroys the panel.
 */
namespace UI
{
    using Com.Cyvenex.H1.Communication;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class MineralDataUI : MonoBehaviour
    {
        public SimpleGrid detailGrid;
        public GameObject detailItemPrefab;

        public void Init(List<MineralHistoryDetail> details)
        {
            int num = 1;
            foreach (MineralHistoryDetail detail in details)
            {
                GameObject obj2 = UnityEngine.Object.Instantiate(this.detailItemPrefab) as GameObject;
                this.detailGrid.AddChild(obj2);
                obj2.transform.localScale = Vector3.one;
                obj2.GetComponent<DefendDetailItem>().Init(detail, num);
                num++;
            }
        }

        public void Close()
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
