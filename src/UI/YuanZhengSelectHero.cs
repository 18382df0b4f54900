/*
 * Hero-selection screen for an expedition level, built on SelectHeroCtrl. On open it reads the
 * level id from the open arguments, keeps the expedition heroes that are open and whose tier
 * reaches openLevel, and fills LoyalGrid, marking those already in StaticData.expInfo.downHeros;
 * an employed hero is added too when its employ record allows it. GetCurList returns that shared
 * downHeros list itself, so selecting and deselecting change global state directly. Starting a
 * battle copies the grid's selection into downHeros, checks any messenger hero's employ record,
 * and sends BeginBattle. The callback stores the seeds, prepares player and enemy heroes and
 * switches to battle.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;

using NetWork.Layer;

namespace UI 
{
	public partial class YuanZhengSelectHero : SelectHeroCtrl {

		public YuanZhengSelectHeroUI LoyalGrid;
		public GameObject selectBtnRoot;

		private int level_id;
		private List<ExpeditionHeroInfo> openHeros = new List<ExpeditionHeroInfo>();

		
		/// <summary>
		/// Static, so every instance shares this tier threshold; DoOpen filters by it and Start
		/// shows it in the label.
		/// </summary>
		public static int openLevel = 20;
		
		// Use this for initialization
		void Start () {
			// Text 4169 is used as a format string, with openLevel (20 unless changed) filling its
			// placeholder.
			selectBtnRoot.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4169), openLevel);
		}

		//重写打开方法
		protected override void DoOpen()
		{
			if(AppStoreCtrl.isAppStore)
			{
				toggleBtnGrid.HideEmployButton();
			}
			comeFromFlag = SelectHeroComefrom.YUANZHENG_LEVEL;
			// Runs before any clearing, so a missing or non-numeric "copynum" throws while the old
			// grid is still intact.
			level_id = System.Convert.ToInt32(mArgs["copynum"]);
			CleanHeroItem();
			openHeros.Clear();
			foreach(KeyValuePair<int, ExpeditionHeroInfo> hero in StaticData.expInfo.allExpheros)
			{
				// With openLevel 20, an open hero of tier 19 is skipped and one of tier 20 is
				// kept.
				if(hero.Value.heroInfo.IsOpen && hero.Value.heroInfo.tier >= openLevel)
				{
					openHeros.Add(hero.Value);
				}
			}
			
			//可以上阵的猎人不显示在下面
			if(toggleBtnGrid.selectOp != null)
			{
				// On a List<int>, Remove takes a value, not an index, and drops only the first
				// matching id.
				StaticData.expInfo.downHeros.Remove(toggleBtnGrid.selectOp.Info.id);
			}
			if(UIEmploy.isEmployHero)
			{
				ExpeditionHeroInfo emp = UIEmploy.GetEmployExpeditionHeroInfo();
			}
			AddItemToGrid(StaticData.expInfo.downHeros);
			
			if(UIEmploy.eHeroInfo != null)
			{
				ExpeditionHeroInfo heroInfo = UIEmploy.GetEmployExpeditionHeroInfo();
			
				UIEmploy employ = UIEmploy.GetEmpeditionEmploy();
				// The employed hero is shown only with a positive score and not flagged
				// isCantOpen; its enchant and level are taken from the employ record first.
				if(employ != null && employ.score > 0f && !employ.isCantOpen)
				{
					heroInfo.enchant = employ.score;
					heroInfo.level = employ.level;
					LoyalGrid.AddHero(heroInfo);
				}
			}

			// Resetting to none keeps ToggleEmpoly's early return from firing on the next toggle.
			heroType = HeroUIType.none;
			ShowAll();
			
			LoyalGrid.ComScore();
		}

		//重写获取当前已上阵的函数
		protected override List<int> GetCurList()
		{
			// No copy is made, so a caller's Add or Remove edits StaticData.expInfo.downHeros.
			return StaticData.expInfo.downHeros;
		}

		//重写关闭方法
		protected override void DoClose()
		{
			base.DoClose();

			toggleBtnGrid.mCurPage.items.Clear();
			toggleBtnGrid.mCurPage.Reposition();
		}

		//添加一个猎人到下面的网格里
		protected void AddItemToGrid(List<int> downHeros)
		{
			foreach(ExpeditionHeroInfo exp in openHeros)
			{
				// The second argument tells whether the hero's id is already placed; sorting runs
				// once, after every hero is added.
				LoyalGrid.AddHero(exp, downHeros.Contains(exp.heroInfo.id), false);
			}
			
			LoyalGrid.SortListGoAfterAdd();
		}
		
		//确定按钮回调
		public void OnSetDefense()
		{
			Close();
		}

		//选中一个猎人
		protected bool SubSelectHero(ExpeditionHeroInfo info, List<int> curDownHeros)
		{
			// Caps the lineup at five: with five ids already listed, the hero is refused.
			if(curDownHeros.Count >= 5)
			{
				return false;
			}
			
			LoyalGrid.AddHero(info, curDownHeros);
			
			return true;
		}

		//取消选中一个猎人
		protected void SubUnSelectHero(ExpeditionHeroInfo info, List<int> curDownHeros)
		{
			// Does nothing if the id is absent.
			curDownHeros.Remove(info.id);

			// If the removed hero is the highlighted employ option, its highlight is turned off
			// and the selection cleared.
			if(toggleBtnGrid.selectOp != null && toggleBtnGrid.selectOp.Info.id == info.id)
			{
				toggleBtnGrid.selectOp.UpdateUI(false);
				toggleBtnGrid.selectOp = null;
			}
			LoyalGrid.DeleteHero(info.heroInfo, curDownHeros);
		}
		
		//取消上阵一个猎人
		public void UnSelectHero(ExpeditionHeroInfo hero)
		{
			SubUnSelectHero(hero, GetCurList());
		}
		
		//上阵一个猎人
		public bool SelectHero(ExpeditionHeroInfo info)
		{
			List<int> downHeros = GetCurList();
			if(downHeros != null)
			{
				// Refuses a hero whose id is already in the list.
				foreach (int id in downHeros)
				{
					if (id == info.id)
					{
						BoxManager.CreatePopupTextBox(LanguageTools.GetText(4629)); //只能配置一名佣兵
						return false;
					}
				}
			}
			
			if(GetCurList() != null)
			{
				return SubSelectHero(info, GetCurList());
			}
			else
			{
				return false;
			}
		}
		
		public override void ToggleEmpoly()
		{
			// This mode is used only when an expedition employ hero exists; otherwise the base
			// toggle runs.
			if(UIEmploy.GetExpeditionEmployHero() != null)
			{
				if(heroType == HeroUIType.employ)
				{
					return;
				}
				toggleBtnGrid.ShowToggle(4);
				toggleBtnGrid.mEmloyPage.items.Clear();
				GridIsEmployMode(true);
				// Every regular hero item is hidden, so only the employ entry is shown.
				foreach(GameObject go in toggleBtnGrid.allHeroItems)
				{
					SelectHeroItem sItem = go.GetComponent<SelectHeroItem>();
					
					go.SetActive(false);
				}
				toggleBtnGrid.mCurPage.items.Clear();
				toggleBtnGrid.mCurPage.Reposition();
				
				UpdateEmployData();
				
				// UpdateEmployData adds the employ item after its own reposition, so the page is
				// laid out again here.
				toggleBtnGrid.mCurPage.Reposition();
				
				heroType = HeroUIType.employ;
			}
			else
			{
				base.ToggleEmpoly();
			}
		}
		
		/// <summary>
		/// 显示副将信息--通过佣兵界面传过来的信息
		/// </summary>
		private void UpdateEmployData()
		{
			toggleBtnGrid.mCurPage.items.Clear();
			toggleBtnGrid.mCurPage.Reposition();
			
			int curIndex = 0;
			if(toggleBtnGrid.selectOp != null)
			{
				// curIndex holds the selected option's id, not a position; it is 0 when nothing is
				// selected.
				curIndex = toggleBtnGrid.selectOp.Info.id;
			}
			
			for(int i=0;i<toggleBtnGrid.employItems.Count; i++)
			{
				// Old employ GameObjects are destroyed before the list is cleared, so they do not
				// remain in the scene.
				Destroy(toggleBtnGrid.employItems[i]);
			}
			toggleBtnGrid.employItems.Clear();
			
			UIEmploy tempData = UIEmploy.GetEmpeditionEmploy();
			
			tempData.index = 0;
			
			bool needOpenSelect = false;

			if(tempData.id == curIndex)
			{
				needOpenSelect = true;
			}
			
			// A score of zero or below marks the entry isCantOpen, which DoOpen then checks before
			// adding it.
			if(tempData.score <= 0)
			{
				tempData.isCantOpen = true;
			}
			
			GameObject item = toggleBtnGrid.GetEmployInst(tempData);
			toggleBtnGrid.mCurPage.AddChild(item);
			toggleBtnGrid.employItems.Add(item);
			
			// Any messenger hero among the selected items also forces the employ entry to be
			// selected.
			foreach(GameObject tempGo in toggleBtnGrid.selectItems)
			{
				YuanZhengSelectHeroItem sItem = tempGo.GetComponent<YuanZhengSelectHeroItem>();
				if(sItem != null && sItem.info != null && sItem.info.heroInfo != null && sItem.info.heroInfo.isMessanger)
				{
					needOpenSelect = true;
					break;
				}
			}
			
			if(needOpenSelect || (	toggleBtnGrid.selectOp != null && 
					toggleBtnGrid.selectOp.Info.id == tempData.id ))
			{
				EmployPerfab temp = item.GetComponent<EmployPerfab>();
				
				toggleBtnGrid.selectOp = temp;
				// Needs at least one entry in skins.
				temp.currentid = tempData.skins[0];
				temp.UpdateUI(true);
			}
			
			if(toggleBtnGrid.mItemGrid != null)
			{
				toggleBtnGrid.mItemGrid.GetComponent<UIScrollView>().ResetPosition();
			}
		}
		
		//点击开始战斗按钮
		public void OnBeginBattleClick()
		{
			List<int> ids = GetCurList();
		
			// The battle is refused with text 2021 only when both the shared list and the grid
			// selection are empty.
			int needCount = LoyalGrid.selectItems.Count;
			
			if(ids.Count == 0 && needCount == 0)
			{
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(2021));
				return;
			}
		
			// The shared list is rebuilt from the grid's current selection.
			StaticData.expInfo.downHeros.Clear();
			foreach(int id in LoyalGrid.GetSelectHeroList())
			{
				StaticData.expInfo.downHeros.Add(id);
			}
			
			//首先判断是否选中了副将
			PrepareBeginBattle();
		}
		
		/// <summary>
		/// Attaches eUI to the first messenger item, then starts the battle without the error check
		/// in PrepareBeginBattle.
		/// </summary>
		public void BeforeStartYuanZheng(UIHero eUI)
		{
			foreach(GameObject go in LoyalGrid.selectItems)
			{
				YuanZhengSelectHeroItem item = go.GetComponent<YuanZhengSelectHeroItem>();
				if(item.info.heroInfo.isMessanger)
				{
					item.info.eUI = eUI;
					break;
				}
			}
			
			ExpeditionInfo.BeginBattle(level_id, new HttpHandler(BattleBeginCallBack));
		}
		
		public void PrepareBeginBattle()
		{
			//检查副将是否是异常
			foreach(GameObject go in LoyalGrid.selectItems)
			{
				YuanZhengSelectHeroItem item = go.GetComponent<YuanZhengSelectHeroItem>();
				if(item.info.heroInfo.isMessanger)
				{
					// An employ record flagged isError opens the ask box and stops; no battle
					// request is sent.
					UIEmploy ue = UIEmploy.GetBattleEmployById(item.info.eUI.idx, item.info.eUI.id);
					if(ue != null && ue.isError)
					{
						LoyalGrid.loyalBox.SetActive(true);
						LoyalGrid.loyalBox.GetComponent<EmployAskBox>().Init(ue);
						return;
					}
					else
					{
						// Otherwise the item's eUI is replaced with the current expedition employ
						// hero.
						item.info.eUI = UIEmploy.GetExpeditionEmployHero();
					}
				}
			}
			
			ExpeditionInfo.BeginBattle(level_id, new HttpHandler(BattleBeginCallBack));
		}
		
		//开始副本战斗回调
		private void BattleBeginCallBack(Packet pkt, bool success)
		{
			// A failed request does nothing, and the screen stays open.
			if(success)
			{
				// The cast requires the reply body to be SCStartExpedition.
				SCStartExpedition sc = (SCStartExpedition)pkt.csb;
				
				StaticData.expInfo.randomSeed = sc.randomSeed;
				StaticData.expInfo.seed = sc.seed;

				List<ExpeditionEnemyHeroInfo> enemyInfos = StaticData.expInfo.GetEnemyHeros(level_id);
			
				StaticData.allEnemyHeros.SetYuanZhengData(enemyInfos);

				List<int> ids = new List<int>();
				List<ExpeditionHeroInfo> exheros = new List<ExpeditionHeroInfo>();
				
				foreach(int id in GetCurList())
				{
					// Duplicate ids are skipped: [3, 7, 3] gives heroes 3 and 7, and each id must
					// be a key of allExpheros.
					if(ids.Contains(id))
					{
						continue;
					}
					ids.Add(id);
					exheros.Add(StaticData.expInfo.allExpheros[id]);
				}

				//首先应该获取此时的雇佣佣兵信息
				ExpeditionHeroInfo eInfo = UIEmploy.GetEmployExpeditionHeroInfo();
				UIEmploy.isEmployHero = eInfo != null;
				if(eInfo != null)
				{
					UIEmploy.eHeroInfo = eInfo.heroInfo;
					
					//判断该佣兵是否已上阵
					bool isUp = false;
					
					// The employed hero's info is kept only if its id is among the placed ids.
					foreach(int id in GetCurList())
					{
						if(id == UIEmploy.eHeroInfo.id)
						{
							isUp = true;
						}
					}

					if(!isUp)
					{
						UIEmploy.eHeroInfo = null;
					}
				}
				else
				{
					UIEmploy.eHeroInfo = null;
				}
				
				bool hasEmploy = false;
				foreach(GameObject go in toggleBtnGrid.selectItems)
				{
					YuanZhengSelectHeroItem item = go.GetComponent<YuanZhengSelectHeroItem>();
					if(item.info.heroInfo.isMessanger)
					{
						hasEmploy = true;
						break;
					}
				}
				
				// Without a messenger in toggleBtnGrid.selectItems, the employ data is dropped
				// even if it was placed.
				if(!hasEmploy)
				{
					eInfo = null;
					UIEmploy.eHeroInfo = null;
				}
				
				
				StaticData.PrepairPlayerHeros(exheros, eInfo);
				
				//去除掉副将
				if(eInfo != null && StaticData.expInfo.downHeros.Contains(eInfo.id))
				{
					StaticData.expInfo.downHeros.Remove(eInfo.id);
				}
				StaticData.expInfo.level_id = level_id;
				ManagerController.Instance.UIToBattle();
			}
		}

		//清空列表
		protected void CleanHeroItem()
		{
			// DoOpen calls this before refilling the grid.
			LoyalGrid.CleanAllItem();
		}
	}
}
