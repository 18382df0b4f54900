/*
 * Lists the other members of the player's arena group as WuLinEnemyInfoItem rows. Show sets the
 * title and the group/count caption and destroys any earlier rows. It then creates one row per
 * ArenaData.groupInfos entry whose PId differs from StaticData.wulinData.selfPId, and resets the
 * scroll panel. Hide destroys the rows and deactivates the object.
 */
using UnityEngine;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Model;
using UI;

namespace Arena
{
    /// <summary>
    /// 我的小队敌人队伍查看界面显示
    /// </summary>
    public class MyEnemyGroup : MonoBehaviour
    {
        /// <summary>
        /// Vertical distance between rows; each row sits at y = -(index * 150).
        /// </summary>
        private const float _minSpace = 150f;
        public ArenaPage arenaPage;
        public GameObject WuLinEnemyItem;
        public UILabel Label_title;
        public UILabel Label_enemyNumber;
        public Transform itemTran;
        public UIPanel Panel_ItemTran;

        public void Init()
        {
            Show();
        }

        public void Show()
        {
            gameObject.SetActive(true);
            Debug.LogWarning("Create all my group player items");
            Label_title.text = LanguageTools.GetText(2168);
            // The count is the full groupInfos list, which still includes the player's own entry
            // that CreateItems skips.
            Label_enemyNumber.text = string.Format(LanguageTools.GetText(2169), arenaPage.arenaController.myGroup, ArenaData.groupInfos.Count);
            CleanAllItems();
            CreateItems();

            UIPanel uip = itemTran.parent.GetComponent<UIPanel>();
            if (uip != null)
            {
                // The +62 y shift and the -62 clip offset cancel, keeping the clip window fixed
                // while the content returns to its start position.
                uip.transform.localPosition = new Vector3(-143f, 62f, 0f); ;
                uip.clipOffset = new Vector2(0f, -62f);
            }
        }




        public void Hide()
        {
            CleanAllItems();
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 清理所有的英雄显示
        /// </summary>
        private void CleanAllItems()
        {
            for (int i = itemTran.childCount - 1; i >= 0; i--)
            {
                Destroy(itemTran.GetChild(i).gameObject);
            }
        }

        private void CreateItems()
        {
            // index advances only for rows that are created, so skipping the player's own entry
            // leaves no gap. Example: the third created row lands at y = -300.
            int index = 0;
            foreach (var item in ArenaData.groupInfos)
            {
                if (item.PId == StaticData.wulinData.selfPId)
                {
                    continue;
                }
                GameObject go = Instantiate(WuLinEnemyItem) as GameObject;
                WuLinEnemyInfoItem script = go.GetComponent<WuLinEnemyInfoItem>();
                script.Init(item);
                Transform tranItem = go.transform;
                tranItem.parent = itemTran;
                tranItem.localScale = Vector3.one;
                tranItem.localPosition = new Vector3(0f, -(index * _minSpace), 0f);

                index++;
            }
        }
    }
}
