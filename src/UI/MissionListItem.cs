/*
 * Fills in one row of the task list. Init records the task's QuestID and calls Refresh, which
 * looks the task up and chooses, by QuestID, the go button's action, the progress text and which
 * of three icon objects is shown. For some quests it also changes the task's State on the client,
 * using server time or VIP data. It then applies the finished or unfinished look and lays out one
 * reward prefab per recognised reward, left to right. Clicking the row passes this GameObject to
 * the callback given to Init.
 */
using UnityEngine;
using Com.Cyvenex.H1.DictEnum;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;

namespace UI
{
	public class MissionListItem : MonoBehaviour {

		//底图
		private const  string UnfinishBG = "UI_9gongge_bag_djxq_di";
		/// <summary>
		/// These are the row background sprite names. Refresh applies finishBG while the task is
		/// UnFinish and UnfinishBG in every other state.
		/// </summary>
		private const  string finishBG = "UI_9gongge_chengjiu_di";

		public UILabel name;
		public UILabel detailText;
		public UILabel progress;
		public UISprite finishedFlag;
		public GameObject btnGo;
		public GameObject rewardListContainer;
		public GameObject rewardItem1;//道具
		public GameObject rewardItem2;//装备
		public GameObject bigIcon;
		public GameObject iconWIpe;
		public GameObject soulIcon;
		public GameObject icon;
		public GameObject mainsprite;
		
		/// <summary>
		/// Holds the QuestID passed to Init. Refresh uses it as the key to look the player's task
		/// up again.
		/// </summary>
		private int taskId;
		private UIEventListener.VoidDelegate callBack;

		public int Id
		{
			get{return this.taskId;}
		}
		
		// Use this for initialization
		void Start () {
	
		}
		
		// Update is called once per frame
		void Update () {
	
		}
		
		public void OnMissionListItemClick()
		{
			// callBack is assigned only in Init, so clicks are forwarded only after Init has run.
			callBack(this.gameObject);
		}
		//设置
		public void Refresh()
		{
			// A task that is no longer found leaves the row exactly as it was.
			UITask task = UITask.GetPlayerTaskByTaskId(taskId);
			if (task == null)
			{
				return;
			}
			
			name.text = task.ModelID;
			detailText.text = task.ModelContent;
			// Clearing the click list first keeps repeated Refresh calls from stacking one more
			// EventDelegate handler on each call.
			btnGo.GetComponent<UIButton>().onClick.Clear();
			
			string progressText = string.Empty;
            // QuestIDs 10, 11 and 219 have no go button. They are marked Finish locally during a
            // server-time window unless they are already Award, and they always show text 4076
            // with the food icon.
            if (task.QuestID == 10)
            {
				btnGo.SetActive(false);
				// The window is 12:00 to 13:59. For example, at 13:30 the hour is 13, which passes
				// both tests. QuestID 11 uses 18:00 to 19:59.
				if(ServerTimerTool.ipserTime.Hour >= 12 && ServerTimerTool.ipserTime.Hour < 14)//判断时间
				{
					if(task.State != (int)TaskStates.Award)
					{
						task.State = (int)TaskStates.Finish;
					}
				}

				progressText = LanguageTools.GetText(4076);
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_food";
				soulIcon.SetActive(false);
				icon.SetActive(false);
            } 
            else if (task.QuestID == 11) 
			{
				btnGo.SetActive(false);
				if(ServerTimerTool.ipserTime.Hour >= 18 && ServerTimerTool.ipserTime.Hour < 20)//判断时间
				{
					if(task.State != (int)TaskStates.Award)
					{
						task.State = (int)TaskStates.Finish;
					}
				}

				progressText = LanguageTools.GetText(4076);
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_food";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
			else if (task.QuestID == 7)
			{
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_chongzhi_yueka";
				soulIcon.SetActive(false);
				if(StaticData.infoJson.VipNum > 0)
				{
					// For a player with VipNum above 0, from 05:00 server time the task becomes
					// Finish unless it is FlagOfMission. Because Finish is not UnFinish, the
					// progress label is hidden further down.
					if(ServerTimerTool.ipserTime.Hour >= 5 && task.State != (int)TaskStates.FlagOfMission)
					{
						task.State = (int)TaskStates.Finish;
						progress.text = string.Format(LanguageTools.GetText(4106), StaticData.infoJson.VipNum);
					}
				}
				// VipNum of 3 or less shows a button that opens the charge page. VipNum above 3
				// hides the button.
				if(StaticData.infoJson.VipNum <= 3)
				{
					btnGo.SetActive(true);
					EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () =>
					                  {PageManager.GetInstance().OpenPage("ChargePage", "type=0" + "&istopbarshow=" +1 + "&issildershow=" + 1);});
					// VipNum -1 gets the text 4107 as progress. Any other value up to 3 relabels
					// the button with text 4281 and leaves progressText empty.
					if(StaticData.infoJson.VipNum == -1)
					{
						progressText = LanguageTools.GetText(4107);
					}
					else
					{
						btnGo.GetComponentInChildren<UILabel>().text = LanguageTools.GetText(4281);
					}
				}
				else 
				{
					btnGo.SetActive(false);
				}
				
				
			}
			else if (task.QuestID == 12)
			{
				btnGo.SetActive(true);
				EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () => 
				                  {PageManager.GetInstance().OpenPage("EnchantPage", string.Empty);});
				// Progress is shown as current over total, for example "3 / 5".
				progressText = task.Progress + " / " + task.TotalProgress;
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_jinglian";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
			else if (task.QuestID == 6)
			{
				btnGo.SetActive(true);
				EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () => 
				                  {PageManager.GetInstance().OpenPage("GoldHand","istopbarshow=1&issildershow=1");});
				progressText = task.Progress + " / " + task.TotalProgress;
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_dianjin";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
			else if (task.QuestID == 4)
			{
				btnGo.SetActive(true);
				EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () => 
				                  {PageManager.GetInstance().OpenPage("LotteryUI", string.Empty);});
				progressText = task.Progress + " / " + task.TotalProgress;
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_jxz";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
			else if (task.QuestID == 3)
			{
				btnGo.SetActive(true);
				EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () => 
				                  {PageManager.GetInstance().OpenPage("HeroList", "subPage=0&offset=0");});
				progressText = task.Progress + " / " + task.TotalProgress;
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_jineng";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
			else if (task.QuestID == 1)
			{
				btnGo.SetActive(true);
				EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () => 
				                  {PageManager.GetInstance().OpenPage("SelectMap2", SelectMap.GetOptionDefault());});
				progressText = task.Progress + " / " + task.TotalProgress;
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_fuben";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
			else if (task.QuestID == 2)
			{
				btnGo.SetActive(true);
				EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () => 
				                  {PageManager.GetInstance().OpenPage("SelectMap2",  SelectMap.GetOption(DictClassEnum.EliteCopy, -1, -1, false) );});
				progressText = task.Progress + " / " + task.TotalProgress;
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_jingying";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
			else if (task.QuestID == 13)
			{
				btnGo.SetActive(false);
				// Only an UnFinish task is switched to Finish. When that happens, the first
				// reward's GotNum is overwritten with the amount returned for the player's
				// Vipgrade.
				if(task.State == (int)TaskStates.UnFinish)
				{
					task.State = (int)TaskStates.Finish;
					task.TaskReward[0].GotNum = DictVIPDataBlo.GetWipeOutJuanByVIPLevel(StaticData.infoJson.Vipgrade);
				}
				
				soulIcon.SetActive(false);
				icon.SetActive(true);
				iconWIpe.SetActive(false);
				// Requires at least one reward, because the first reward's GoodsID chooses the
				// equipment icon.
				int id = (int)(task.TaskReward[0].GoodsID);
				string spriteName = UIEquipment.GetEquipById(id).SMALL_ICON;
				string resName = UIEquipment.GetEquipById(id).ICON;
				icon.GetComponent<TemplateIcon>().Init(spriteName, resName);
				//扫荡券处理
			}
			else if (task.QuestID == 8)
			{
				btnGo.SetActive(true);
				EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () => 
				                  {PageManager.GetInstance().OpenPage("SelectTaohua", SelectSpeBase.GetDefault());});
				progressText = task.Progress + " / " + task.TotalProgress;
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_taohuadao";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
			else if (task.QuestID == 5)
			{
				btnGo.SetActive(true);
				EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () => 
				                  {PageManager.GetInstance().OpenPage("PVP", string.Empty);});
				progressText = task.Progress + " / " + task.TotalProgress;
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_hslj";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
			else if (task.QuestID == 9)
			{
				btnGo.SetActive(true);
				EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () => 
				                  {PageManager.GetInstance().OpenPage("SelectZongmen", SelectSpeBase.GetDefault());});
				progressText = task.Progress + " / " + task.TotalProgress;
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_jingdi";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
			else if (task.QuestID == 14)
			{
				btnGo.SetActive(true);
				EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () => 
				                  {UnionData.AskMyUnionInfo(Town.AskMyUnionInfoCallBack);});
				progressText = task.Progress + " / " + task.TotalProgress;
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_yongbing";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
            else if (task.QuestID == 213)
            {
                btnGo.SetActive(true);
                EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () =>
                                  { ExpeditionInfo.AskExpeditionInfo(); });
                progressText = task.Progress + " / " + task.TotalProgress;
                iconWIpe.SetActive(true);
                iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_xuezhan";
                soulIcon.SetActive(false);
                icon.SetActive(false);
            }
			else if (task.QuestID == 219)
			{
				btnGo.SetActive(false);
				// Hour is at most 23, so this window runs from 21:00 to the end of the day.
				if(ServerTimerTool.ipserTime.Hour >= 21 && ServerTimerTool.ipserTime.Hour < 24)//判断时间
				{
					if(task.State != (int)TaskStates.Award)
					{
						task.State = (int)TaskStates.Finish;
					}
				}
				
				progressText = LanguageTools.GetText(4076);
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_food";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
			else if (task.QuestID == 220)
			{
				btnGo.SetActive(false);
				progressText = task.Progress + " / " + task.TotalProgress;
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_momo";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
			else if (task.QuestID == 221)//世界BOSS
			{
				btnGo.SetActive(true);
				EventDelegate.Add(btnGo.GetComponent<UIButton>().onClick, () =>
				                  {PageManager.GetInstance().OpenPage("WorldBossPage", string.Empty);});
				progressText = task.Progress + " / " + task.TotalProgress;
				iconWIpe.SetActive(true);
				iconWIpe.GetComponent<UISprite>().spriteName = "UI_icon_zjzd";
				soulIcon.SetActive(false);
				icon.SetActive(false);
			}
            else
            {
				btnGo.SetActive(false);
                progressText = task.Progress + " / " + task.TotalProgress;
                //判断奖励是否是装备
                if(task.TaskReward[0].StagingNum == 2)
				{
					// For quests not listed above, the icon comes from the first reward.
					// StagingNum 2 looks up the equipment and shows a soul stone in soulIcon and
					// anything else in icon. StagingNum 0 uses a currency sprite. Any other
					// StagingNum leaves all three icons as they were.
					int goodId = 	(int)(task.TaskReward[0].GoodsID);
					UIEquipment good = UIEquipment.GetEquipById(goodId);
					if (good.KIND == EquipmentType.SOUL_STONE)
					{
						icon.SetActive(false);
						soulIcon.SetActive(true);
						iconWIpe.SetActive(false);
						soulIcon.GetComponent<TemplateIcon>().Init(good.SMALL_ICON, good.ICON);	
					}
					else
					{
						icon.SetActive(true);
						soulIcon.SetActive(false);
						iconWIpe.SetActive(false);
						icon.GetComponent<TemplateIcon>().Init(good.SMALL_ICON, good.ICON);
					}
				}
				else if(task.TaskReward[0].StagingNum == 0)
				{
					if(task.TaskReward[0].ParameterType == 1)//银币
					{
						icon.SetActive(false);
						soulIcon.SetActive(false);
						iconWIpe.SetActive(true);
						iconWIpe.GetComponent<UISprite>().spriteName = "UI_yinbi";
					}
					else if(task.TaskReward[0].ParameterType == 2)//元宝
					{
						icon.SetActive(false);
						soulIcon.SetActive(false);
						iconWIpe.SetActive(true);
						iconWIpe.GetComponent<UISprite>().spriteName = "UI_yuanbao";
					}
					else {
						icon.SetActive(false);
						soulIcon.SetActive(false);
						iconWIpe.SetActive(false);
					}
				}
			}
			
			// Only UnFinish shows progressText. Every other state, including states set earlier in
			// this method, hides the progress label and the button and shows the finished flag.
			if (task.State == (int)TaskStates.UnFinish)
			{
				finishedFlag.gameObject.SetActive(false);
				progress.gameObject.SetActive(true);
				progress.text = progressText;
				mainsprite.GetComponent<UISprite>().spriteName = finishBG;
			}
			else
			{
				btnGo.SetActive(false);
				finishedFlag.gameObject.SetActive(true);
				progress.gameObject.SetActive(false);
				
				// The prefix is added on every Refresh of a task that is not UnFinish. For
				// example, "Item" becomes "_Item" and then "__Item".
				this.gameObject.name = "_" + this.gameObject.name;
				mainsprite.GetComponent<UISprite>().spriteName = UnfinishBG;
			}
			
			//生成奖励道具列表
			float halfWidth = 0;
			// Uses the same recognised reward types as the finish window, but places soul stones
			// with the bigIcon prefab.
			foreach (DictTaskReward reward in task.TaskReward)
			{
				GameObject rewardListItem = null;
				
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
					int goodId = 	(int)(reward.GoodsID);
					UIEquipment good = UIEquipment.GetEquipById(goodId);
					if (good.KIND == EquipmentType.SOUL_STONE)
					{
						rewardListItem = Instantiate(bigIcon) as GameObject;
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
				rewardListItem.GetComponent<RewardListItem>().Init(reward);
				rewardListItem.transform.parent = rewardListContainer.transform;
				rewardListItem.transform.localPosition = new Vector3(halfWidth, 0, 0);
				rewardListItem.transform.localScale = Vector3.one;
				// Rows advance by their own lineHeight plus 10. For example, with a lineHeight of
				// 60 the rows sit at x 0, 70 and 140.
				halfWidth += rewardListItem.GetComponent<RewardListItem>().lineHeight + 10;
			}
		}
		
		public  void Init(UITask task, UIEventListener.VoidDelegate cb)
		{
			// Refresh runs before callBack is stored. Only OnMissionListItemClick reads callBack.
			taskId = task.QuestID;
			Refresh();
			callBack = cb;
		}
	}
}
