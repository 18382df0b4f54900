/*
 * Builds the reward summary panel for a treasure result. Init first destroys the grid's existing
 * children. It then instantiates one row for each positive ruby or gold amount, each equipment
 * entry and each rune id, and parents every row under the grid, stepping down 32 units per row.
 * Finally it asks the UIGrid to reposition and sizes the top background from the row count.
 * OnConfirmClick only hides the panel.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;
using UnityEngine;

namespace UI
{
	public class TreasureResultWindow : MonoBehaviour
	{
		public GameObject m_GridController;
		public GameObject m_TopBg;

		#region  奖励展示相关物品
		public GameObject m_SelfMadePropItem;
		public GameObject m_SJHStoneItem;	
		public GameObject m_HelpStoneItem;	
		#endregion

		// Use this for initialization
		void Start()
		{
	
		}

		// Update is called once per frame
		void Update()
		{

		}

		/**
		 * 关闭结算面板
		 */
		public void OnConfirmClick()
		{
			this.gameObject.SetActive(false);
		}

		/**
		 * 根据当前数据初始化界面
		 */
		public void Init(int rubyReward, int goldReward, Dictionary<int, int> equipRewardDic, List<int> runeReward)
		{
			// Children are copied into a list first so the transform is not enumerated while rows
			// are destroyed; Destroy takes effect at the end of the frame, so old rows remain
			// until then.
			List<GameObject> gameObjectList = new List<GameObject>();
			foreach (Transform child in this.m_GridController.transform)
			{
				gameObjectList.Add(child.gameObject);
			}
			foreach (GameObject go in gameObjectList)
			{
				UnityEngine.Object.Destroy(go);
			}
			gameObjectList.Clear();

			int totalCnt = 0;
			float tmpYPos = 0;

			//钻石奖励
			if (rubyReward > 0)
			{
				GameObject rubyRewardObj = UnityEngine.Object.Instantiate(this.m_SelfMadePropItem) as GameObject;
				// Ruby and gold rows differ only in the third Init argument; a zero or negative
				// amount adds no row.
				rubyRewardObj.GetComponent<RewardListItem>().Init(0, -1, 1, rubyReward);
				rubyRewardObj.transform.parent = this.m_GridController.transform;
				rubyRewardObj.transform.localPosition = new Vector3(-rubyRewardObj.GetComponent<RewardListItem>().m_ClipWidth / 2f, tmpYPos, 0f);
				rubyRewardObj.transform.localScale = Vector3.one;
				tmpYPos -= 32f;
				totalCnt++;
			}

			//金钱奖励
			if (goldReward > 0)
			{
				GameObject goldRewardObj = UnityEngine.Object.Instantiate(this.m_SelfMadePropItem) as GameObject;
				goldRewardObj.GetComponent<RewardListItem>().Init(0, -1, 28, goldReward);
				goldRewardObj.transform.parent = this.m_GridController.transform;
				goldRewardObj.transform.localPosition = new Vector3(-goldRewardObj.GetComponent<RewardListItem>().m_ClipWidth / 2f, tmpYPos, 0f);
				goldRewardObj.transform.localScale = Vector3.one;
				tmpYPos -= 32f;
				totalCnt++;
			}

			//装备奖励
			foreach (KeyValuePair<int, int> pair in equipRewardDic)
			{
				UIEquipment oneEquip = UIEquipment.GetEquipById(pair.Key);
				// Soul-stone equipment uses the m_SJHStoneItem template and all other equipment
				// uses m_HelpStoneItem; both call Init with type 2, the equipment id and the
				// dictionary value as the count.
				if (oneEquip.m_Equip_Type == EquipmentType.SOUL_STONE)
				{
					GameObject goldRewardObj = UnityEngine.Object.Instantiate(this.m_SJHStoneItem) as GameObject;
					goldRewardObj.GetComponent<RewardListItem>().Init(2, pair.Key, -1, pair.Value);
					goldRewardObj.transform.parent = this.m_GridController.transform;
					goldRewardObj.transform.localPosition = new Vector3(-goldRewardObj.GetComponent<RewardListItem>().m_ClipWidth / 2f, tmpYPos, 0f);
					goldRewardObj.transform.localScale = Vector3.one;
					tmpYPos -= 32f;
					totalCnt++;
				}
				else
				{
					GameObject goldRewardObj = UnityEngine.Object.Instantiate(this.m_HelpStoneItem) as GameObject;
					goldRewardObj.GetComponent<RewardListItem>().Init(2, pair.Key, -1, pair.Value);
					goldRewardObj.transform.parent = this.m_GridController.transform;
					goldRewardObj.transform.localPosition = new Vector3(-goldRewardObj.GetComponent<RewardListItem>().m_ClipWidth / 2f, tmpYPos, 0f);
					goldRewardObj.transform.localScale = Vector3.one;
					tmpYPos -= 32f;
					totalCnt++;
				}

			}

			// Each rune id gets its own row with a count of 1, so a repeated id shows as separate
			// rows.
			foreach (int current in runeReward)
			{
				GameObject runeRewardObj = UnityEngine.Object.Instantiate(this.m_SJHStoneItem) as GameObject;
				runeRewardObj.GetComponent<RewardListItem>().Init(1, current, -1, 1);
				runeRewardObj.transform.parent = this.m_GridController.transform;
				runeRewardObj.transform.localPosition = new Vector3(-runeRewardObj.GetComponent<RewardListItem>().m_ClipWidth / 2f, tmpYPos, 0f);
				runeRewardObj.transform.localScale = Vector3.one;
				tmpYPos -= 32f;
				totalCnt++;
			}

			this.m_GridController.GetComponent<UIGrid>().repositionNow = true;
			// Height is a 220 base plus a third of 32 units per row, using integer division: 5
			// rows give 32*5/3 = 53, so 273.
			this.m_TopBg.GetComponent<UISprite>().SetDimensions(400, 32 * totalCnt / 3 + 220);
		}
	}
}
