/*
 * Shows the rewards of the most recently finished task in a popup. Whenever the object is enabled,
 * Refresh removes any old reward rows and reads UITask.PreviousFinishedTask. It creates one row
 * prefab for each reward type it recognises, stacks the rows downward, and sizes the background
 * from the reward count. It also passes all rewards to ObjHelper. Close clears the rows and the
 * title and deactivates the window, so the next activation rebuilds everything from scratch.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.DictEnum;

namespace UI
{
	public class FinishTaskResultWindow : MonoBehaviour {
		
		public UILabel taskTitle;
		public GameObject rewardListContainer;
		public GameObject sprite;
		public GameObject rewardItem1;
		public GameObject rewardItemSoul;
		public GameObject rewardItem2;
		public TweenAlpha status;
		public TweenScale size;

		// Use this for initialization
		void Start () {
	
		}
		
		// Update is called once per frame
		void Update () {
	
		}
		public void Init()
		{
		}

		/// <summary>
		/// Unity calls this each time the window becomes active, so every showing rebuilds the list
		/// from the current PreviousFinishedTask.
		/// </summary>
		void OnEnable()
		{
			Refresh();
		}

		public void Refresh()
		{
			//清空字列表
			List<GameObject> sons = new List<GameObject>();
			// The children are copied into a list first and destroyed afterwards, so the
			// container's transform is not changed while it is being enumerated.
			foreach (Transform someone in rewardListContainer.transform)
			{
				sons.Add(someone.gameObject);
			}
			
			foreach (GameObject item in sons)
			{
				Destroy(item);
			}
			sons.Clear();

			// Expects PreviousFinishedTask to be set before the window is enabled, because its
			// ModelID and TaskReward are read with no null check.
			UITask task = UITask.PreviousFinishedTask;
			taskTitle.text = string.Format(LanguageTools.GetText(4075),task.ModelID);
			
			//生成奖励道具列表
			float height = 0;
			// Collects an ObjCondition for every reward, including rewards that get no row, and
			// hands the whole list to ObjHelper.AddObject after the loop.
			List<ObjCondition> ownObj = new List<ObjCondition>();
			foreach (DictTaskReward reward in task.TaskReward)
			{
				ObjCondition obj1 = new ObjCondition(reward.StagingNum.Value, reward.GoodsID.Value, reward.ParameterType.Value, (float)reward.GotNum.Value);
				ownObj.Add(obj1);
				GameObject rewardListItem = null;
				// Only StagingNum 0 with these parameter types, or StagingNum 2, get a prefab; any
				// other reward leaves rewardListItem null and gets no row.
				if (reward.StagingNum == 0 && reward.ParameterType == 1)
				{
					//玩家成长道具增加，银币
					rewardListItem = Instantiate(rewardItem1) as GameObject;

				}
				else if (reward.StagingNum == 0 && reward.ParameterType == 24)
				{
					//玩家成长道具增加，信用点
					rewardListItem = Instantiate(rewardItem1) as GameObject;
					
				}
				else if (reward.StagingNum == 0 && reward.ParameterType == 2)
				{
					//玩家成长道具增加，元宝
					rewardListItem = Instantiate(rewardItem1) as GameObject;
					
				}
				else if (reward.StagingNum == 0 && reward.ParameterType == 0)
				{
					//GetReward
					rewardListItem = Instantiate(rewardItem1) as GameObject;
				}
				else if (reward.StagingNum == 0 && reward.ParameterType == 103)
				{
					//玩家成长道具增加，体力
					rewardListItem = Instantiate(rewardItem1) as GameObject;
				}
				else if (reward.StagingNum == 2 )
				{
					int goodId = reward.GoodsID.Value;
					var good = UIEquipment.GetEquipById(goodId);
					if (good.KIND == EquipmentType.SOUL_STONE)
					{
						rewardListItem = Instantiate(rewardItemSoul) as GameObject;
					}
					else
					{
						rewardListItem = Instantiate(rewardItem2) as GameObject;
					}
				}
				
				if (rewardListItem == null)
				{
					continue;
				}
                RewardListItem itemScript = rewardListItem.GetComponent<RewardListItem>();
                itemScript.Init(reward);
                rewardListItem.transform.parent = rewardListContainer.transform;
                // Rows are shifted left by half of the prefab's lineHeight and placed at the
                // current running height.
                rewardListItem.transform.localPosition = new Vector3(-itemScript.lineHeight / 2f, height, 0);
                rewardListItem.transform.localScale = Vector3.one;
                // Each row is placed 32 units below the previous one, so three rows sit at y 0,
                // -32 and -64. The background below is sized from the full reward count, for
                // example 32 * 3 + 190 = 286 for three rewards, whether or not each reward got a
                // row.
                height -= 32;
			}
			//设置尺寸
			sprite.GetComponent<UISprite>().SetDimensions(400, 32 * task.TaskReward.Count + 190);
			//检查信息
			ObjHelper.AddObject(ownObj);
		}

		public void FinishTaskWidowClose()
		{
			Close();
		}

		/// <summary>
		/// Does the same child cleanup as Refresh, blanks the title and hides the window, which
		/// triggers a rebuild on the next OnEnable.
		/// </summary>
		public void Close()
		{
			//清空字列表
			List<GameObject> sons = new List<GameObject>();
			foreach (Transform someone in rewardListContainer.transform)
			{
				sons.Add(someone.gameObject);
			}
			
			foreach (GameObject item in sons)
			{
				Destroy(item);
			}
			sons.Clear();

			taskTitle.text = string.Empty;
			gameObject.SetActive(false);
		}
	}
}
