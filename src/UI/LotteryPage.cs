using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Dao;
using Com.Cyvenex.H1.DbModel;
using NetWork.Layer;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// The lottery ("LotteryUI"): a LotteryBoxData per box type, updated from the player's boxes (10076); each box shows its
    /// name, free draws or cooldown, and cost.
    /// </summary>
    public class LotteryPage : Page
    {
        public GameObject boxTemplate;
        public UIGrid grid;
        private Dictionary<LotteryBoxData, GameObject> boxes = new Dictionary<LotteryBoxData, GameObject>();

        protected override void DoOpen()
        {
            boxTemplate.SetActive(false);
            GuideManager.Instance.ActionGuide();
            NetManager.Instance.SendHttp(10076, new CSAskBoxList(), OnAskBoxList, true);
        }

        void OnAskBoxList(Packet packet, bool success)
        {
            if (!success)
            {
                return;
            }
            List<PlayerBox> playerBoxes = ((SCAskBoxList)packet.csb).boxList;
            foreach (DictBoxType boxType in DictBoxTypeDao.GetList(string.Empty, string.Empty))
            {
                LotteryBoxData box = new LotteryBoxData(boxType);
                PlayerBox playerBox = playerBoxes.Find(b => b.BTId == box.in_Id);
                if (playerBox != null)
                {
                    box.Update(playerBox);
                }
                GameObject item = NGUITools.AddChild(grid.gameObject, boxTemplate);
                item.SetActive(true);
                item.name = box.in_Id.ToString();
                item.transform.Find("name").GetComponent<UILabel>().text = box.m_typeName;
                boxes[box] = item;
            }
            grid.repositionNow = true;
        }

        // The free draws count down with the cooldown: a ruby box (cost type 2) by its gold labels, any other by its money labels.
        void Update()
        {
            foreach (KeyValuePair<LotteryBoxData, GameObject> kv in boxes)
            {
                bool ruby = kv.Key.m_swb == 2;
                kv.Value.transform.Find("count").GetComponent<UILabel>().text = ruby ? kv.Key.GetGoldCountLabel() : kv.Key.GetMoneyCountLabel();
                kv.Value.transform.Find("cost").GetComponent<UILabel>().text = ruby ? kv.Key.GetGoldCostLabel() : kv.Key.GetMoneyCostLabel();
            }
        }
    }
}
