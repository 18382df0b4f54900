/*
 * Drives the world boss page. Opening it requests the boss data, and each enter or refresh reply
 * copies the packet into the shared StaticData.m_WorldBossData, sets m_IsOpenCallBack and calls
 * Refresh to redraw labels, drops, ranking, boss animation and buttons. Update then works every
 * frame on that shared data: it counts down timers, and when the begin, end or revive time passes
 * it clears m_IsOpenCallBack and asks the server again, so it sends no further timed requests
 * until a reply is applied. Button handlers open hero selection, pay rubies to clear the attack
 * cooldown, buy buffs and toggle the auto-battle mode held in StaticData.Hook_Worldboss_Type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UI;

namespace UI
{
	public class WorldBossPage : Page
	{
		public UILabel m_RankLabel;
		public UILabel m_BossNameLabel;
		public UILabel m_BossLvLabel;
		public UILabel m_SceneLabel;
		public UILabel m_LeftTimeLabel;
		
		public UIProgressBar m_BloodProgressBar;
		public UILabel m_BloodRateLabel;

		public GameObject HeadSprite;

		public GameObject m_DeadInfo;

		public UILabel m_DeadCDLabel;

		/// <summary>
		/// Fixed label slots for the ranking; Refresh writes rank N into index N-1, so each list
		/// needs as many entries as the highest rank received.
		/// </summary>
		public List<UILabel> m_RankNameList;
		public List<UILabel> m_RankDamageList;

		public GameObject m_DropItem;
		public SimpleGrid m_DropGrid;
		public GameObject m_RuleWindow;
		public GameObject m_RankWindow;
		/// <summary>
		/// Each buff has a button, a label, a price value and a mask; RefreshBuffUI sets the
		/// buttons active in every branch it takes and toggles only the labels and masks.
		/// </summary>
		public GameObject m_normalBuyBuffButton;
		public GameObject m_normalBuyBuffLable;
		public GameObject m_normalBuyBuffValue;
		public GameObject m_normalBuyBuffMask;
		public GameObject m_superBuyBuffButton;
		public GameObject m_superBuyBuffLable;
		public GameObject m_superBuyBuffValue;
		public GameObject m_superBuyBuffMask;

		public UILabel m_BuffLabel;

		public GameObject m_ChallengeButton;
		public GameObject m_RefreshButton;
		public GameObject m_AliveInfo;
		public HeroDisplay m_HeroAnima;
		/// <summary>
		/// Its BoxCollider is disabled for half a second after a refresh click, so clicks during
		/// that time are ignored.
		/// </summary>
		public GameObject m_RefreshButtonCollider;

		/// <summary>
		/// This becomes true only after the enter-boss or refresh reply is applied. Update does nothing
		/// time-based until then, and DoClose unloads the hero animation only when it is set.
		/// </summary>
		private bool m_IsOpenCallBack = false;
		private WorldBossAuto m_WorldBossAuto;

		public GameObject m_HookWindow;
		public UILabel m_HookLabel;

		/// <summary>
		/// Records the button layout Update last applied, so Update calls SetActive only when the
		/// layout changes and not on every frame.
		/// </summary>
		private enum ShowChallengeButtonState
		{
			ALL_HIDE = 0,
			SHOW_ALIVE = 1,
			SHOW_DEAD = 2
		}																	
		private ShowChallengeButtonState m_ShowChallengeButtonState = ShowChallengeButtonState.ALL_HIDE;

		/// <summary>
		/// Set by Update when the open period ends and it sends a full enter request; the next
		/// successful enter reply shows a message with the begin time's hour and minute, then
		/// clears the flag.
		/// </summary>
		private bool m_AskAndRefreshDataSuecceed = false;
		/// <summary>
		/// Buff type of the purchase awaiting a reply: 1 is normal, 2 is super and -1 is none;
		/// OnBuyBuffCallBack uses it to pick which price to deduct locally.
		/// </summary>
		private int m_TmpBuyBuffType = -1;

		void Start()
		{
			this.m_WorldBossAuto = base.GetComponent<WorldBossAuto>();
		}

		void OnEnable()
		{
		}
		protected override void DoOpen()
		{
			// Cleared before the request so that Update skips its timer work, and DoClose skips
			// the unload, until the enter reply has been applied.
			this.m_IsOpenCallBack = false;
			WorldBossData.AskWorldBossData(new NetWork.Layer.HttpHandler(this.OnAskWorldBossDataCallBack));
		}

		public    override void DoReopen()
		{
			// Refresh calls m_HeroAnima.Init again when the reply arrives, so the current
			// animation is unloaded first.
			this.m_HeroAnima.UnLoadAnima();
			WorldBossData.RefreshWorldBossData(new NetWork.Layer.HttpHandler(this.OnRefreshWorldBossDataCallBack));
		}

		protected override void DoClose()
		{
			// The animation is unloaded only while m_IsOpenCallBack is set; the auto-battle mode
			// is reset to NONE on every close.
			if (m_IsOpenCallBack )
			{
				this.m_HeroAnima.UnLoadAnima();
			}
			
			StaticData.Hook_Worldboss_Type = WorldBossAutoType.NONE;
		}

		/// <summary>
		/// Redraws the whole page from StaticData.m_WorldBossData; both reply handlers call it
		/// after copying packet data.
		/// </summary>
		public void Refresh()
		{
			this.m_RankLabel.text = StaticData.m_WorldBossData.m_SelfRank.ToString();
			// Old drop icons are destroyed and the grid's child list is cleared before new ones
			// are added, so repeated refreshes do not stack icons.
			if (this.m_DropGrid.m_ChildList.Count > 0)
			{
				foreach (GameObject current in this.m_DropGrid.m_ChildList)
				{
					UnityEngine.Object.Destroy(current);
				}
				this.m_DropGrid.m_ChildList.Clear();
			}

			foreach (int current2 in StaticData.m_WorldBossData.m_WeakDropIdList)
			{
				UIEquipment oneEquip = UIEquipment.GetEquipById(current2);
				// A drop id with no equipment entry gets no icon.
				if (oneEquip == null)
				{
					
				}
				else
				{
					GameObject gameObject = UnityEngine.Object.Instantiate(this.m_DropItem) as GameObject;
					gameObject.SetActive(true);
					string Quality = oneEquip.m_Quality;
					string Resource_ID = UIEquipment.GetEquipById(current2).m_Resource_ID;
					gameObject.GetComponent<TemplateIcon>().Init(Resource_ID, Quality);
					gameObject.GetComponent<WorldBossDropItem>().Init(oneEquip.m_PrefixName);
					this.m_DropGrid.AddChild(gameObject);
				}
			}

			// All slots are blanked first so that slots beyond the received ranking stay empty.
			foreach (UILabel current3 in this.m_RankNameList)
			{
				current3.text = string.Empty;
			}

			foreach (UILabel current4 in this.m_RankDamageList)
			{
				current4.text = string.Empty;
			}

			foreach (RankInfo current5 in StaticData.m_WorldBossData.m_RankInfoList)
			{
				// For example, rank 3 goes to slot index 2 with text "03 " followed by the name;
				// D2 pads the rank to two digits.
				this.m_RankNameList[current5.m_Rank - 1].text = string.Format("{0:D2} {1}", current5.m_Rank, current5.m_Name);
				this.m_RankDamageList[current5.m_Rank - 1].text = string.Format(LanguageTools.GetText(4714), current5.m_TotalDmg);
			}
			this.m_BossNameLabel.text = StaticData.m_WorldBossData.m_BossHero.name;
			this.m_BossLvLabel.text = StaticData.m_WorldBossData.m_BossLv.ToString();
			this.m_BuffLabel.text = string.Format(LanguageTools.GetText(4706), StaticData.m_WorldBossData.m_BossHero.name);

			// A single animation name is passed, so the boss display plays only that animation.
			List<string> list = new List<string>();
			list.Add("daiji");
			this.m_HeroAnima.Init(StaticData.m_WorldBossData.m_BossHero.resourceId, StaticData.m_WorldBossData.m_BossHero.heroType, list);

			// When closed, the scene label text is set, the time label shows the begin time as
			// HH:mm:ss, the bar is full with "--%" and all four action objects are hidden.
			if (StaticData.m_WorldBossData.m_ActiveState == WORLD_BOSS_STATE.CLOSE)
			{
				this.m_SceneLabel.text = LanguageTools.GetText(4703);
				this.m_LeftTimeLabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}", StaticData.m_WorldBossData.m_BeginTime.Hour, StaticData.m_WorldBossData.m_BeginTime.Minute, StaticData.m_WorldBossData.m_BeginTime.Second);
				if (this.HeadSprite.GetComponent<TweenAlpha>() != null)
				{
					this.HeadSprite.GetComponent<TweenAlpha>().enabled = false;
				}
				this.RefreshBuffUI();
				this.m_BloodProgressBar.value = 1f;
				this.m_BloodRateLabel.text = "--%";
				this.m_DeadInfo.SetActive(false);
				this.m_ChallengeButton.SetActive(false);
				this.m_RefreshButton.SetActive(false);
				this.m_AliveInfo.SetActive(false);
			}
			else if (StaticData.m_WorldBossData.m_ActiveState == WORLD_BOSS_STATE.OPEN)
			{
				if (StaticData.m_WorldBossData.m_BossCurrentHp > 0L)
				{
					this.m_SceneLabel.text = LanguageTools.GetText(4712);
					this.RefreshBuffUI();
					// Bar value is current HP over total HP: 300 of 1000 gives 0.3, shown as
					// "30.00%", which also meets the 0.3 low-health test below.
					this.m_BloodProgressBar.value = (float)StaticData.m_WorldBossData.m_BossCurrentHp / (float)StaticData.m_WorldBossData.m_BossTotalHp;
					this.m_BloodRateLabel.text = (this.m_BloodProgressBar.value * 100f).ToString("f2") + "%";
					// At or below 0.3 the head sprite's alpha tween restarts and the boss is
					// tinted between red and white.
					if (this.m_BloodProgressBar.value <= 0.3f)
					{
						if (this.HeadSprite.GetComponent<TweenAlpha>() != null)
						{
							this.HeadSprite.GetComponent<TweenAlpha>().ResetToBeginning();
							this.HeadSprite.GetComponent<TweenAlpha>().enabled = true;
						}
						this.m_HeroAnima.SetAlpha(Color.red, Color.white, 0.5f, true);
					}
					else
					{
						// Above 0.3 the tween is stopped and the sprite alpha is set back to 1, so
						// a sprite left faded by an earlier low-health blink is fully shown again.
						if (this.HeadSprite.GetComponent<TweenAlpha>() != null)
						{
							this.HeadSprite.GetComponent<TweenAlpha>().ResetToBeginning();
							this.HeadSprite.GetComponent<TweenAlpha>().enabled = false;
							this.HeadSprite.GetComponent<UISprite>().alpha = 1f;
						}
						this.m_HeroAnima.SetAlpha(Color.white, Color.black, 1f, false);
						this.m_HeroAnima.SetColor(Color.white);
					}
				}
				else
				{
					// The boss is dead while the period is open: the bar shows full with "--%".
					this.m_SceneLabel.text = LanguageTools.GetText(4713);
					this.RefreshBuffUI();
					this.m_BloodProgressBar.value = 1f;
					this.m_BloodRateLabel.text = "--%";
				}
				// Attacking is allowed once the server time reaches m_NextAttackTime; before that
				// the cooldown info and refresh button are shown instead of the challenge button.
				if ((ServerTimerTool.CurrentSysTime - StaticData.m_WorldBossData.m_NextAttackTime).Ticks >= 0L)
				{
					this.m_DeadInfo.SetActive(false);
					this.m_ChallengeButton.SetActive(true);
					this.m_RefreshButton.SetActive(false);
					this.m_AliveInfo.SetActive(true);
				}
				else
				{
					this.m_DeadInfo.SetActive(true);
					this.m_ChallengeButton.SetActive(false);
					this.m_RefreshButton.SetActive(true);
					this.m_AliveInfo.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Prices come from static WorldBossData fields. While the period is open, NONE shows both
		/// buy labels, ONCE masks the normal buff and keeps the super label, and ALL masks the
		/// super buff and hides both labels. When the period is not open, both labels and both
		/// masks are hidden.
		/// </summary>
		private void RefreshBuffUI()
		{
			this.m_normalBuyBuffValue.GetComponent<UILabel>().text = WorldBossData.m_NormalBuffDiamondPrice.ToString();
			this.m_superBuyBuffValue.GetComponent<UILabel>().text = WorldBossData.m_SuperBuffDiamondPrice.ToString();

			if (StaticData.m_WorldBossData.m_ActiveState == WORLD_BOSS_STATE.OPEN)
			{
				if (StaticData.m_WorldBossData.m_BossBuffState == BUFF_STATE.NONE)
				{
					this.m_normalBuyBuffButton.SetActive(true);
					this.m_normalBuyBuffLable.SetActive(true);
					this.m_normalBuyBuffMask.SetActive(false);
					this.m_superBuyBuffButton.SetActive(true);
					this.m_superBuyBuffLable.SetActive(true);
					this.m_superBuyBuffMask.SetActive(false);
				}
				else if (StaticData.m_WorldBossData.m_BossBuffState == BUFF_STATE.ONCE)
				{
					this.m_normalBuyBuffButton.SetActive(true);
					this.m_normalBuyBuffLable.SetActive(false);
					this.m_normalBuyBuffMask.SetActive(true);
					this.m_superBuyBuffButton.SetActive(true);
					this.m_superBuyBuffLable.SetActive(true);
					this.m_superBuyBuffMask.SetActive(false);
				}
				else if (StaticData.m_WorldBossData.m_BossBuffState == BUFF_STATE.ALL)
				{
					this.m_normalBuyBuffButton.SetActive(true);
					this.m_normalBuyBuffLable.SetActive(false);
					this.m_normalBuyBuffMask.SetActive(false);
					this.m_superBuyBuffButton.SetActive(true);
					this.m_superBuyBuffLable.SetActive(false);
					this.m_superBuyBuffMask.SetActive(true);
				}
			}
			else
			{
				this.m_normalBuyBuffButton.SetActive(true);
				this.m_normalBuyBuffLable.SetActive(false);
				this.m_normalBuyBuffMask.SetActive(false);
				this.m_superBuyBuffButton.SetActive(true);
				this.m_superBuyBuffLable.SetActive(false);
				this.m_superBuyBuffMask.SetActive(false);
			}
		}


		private void OnAskWorldBossDataCallBack(NetWork.Layer.Packet packet, bool success)
		{
			// On failure nothing is copied, so m_IsOpenCallBack stays as it was and Update keeps
			// skipping its timer work if it was cleared.
			if (success)
			{
				Com.Cyvenex.H1.Communication.SCEnterWorldBoss sCEnterWorldBoss = (Com.Cyvenex.H1.Communication.SCEnterWorldBoss)packet.csb;
				StaticData.m_WorldBossData.m_ActiveState = (WORLD_BOSS_STATE)sCEnterWorldBoss.activeState;
				StaticData.m_WorldBossData.m_BossHero = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toDictHero(sCEnterWorldBoss.boss.dictHero);
				StaticData.m_WorldBossData.m_BossCurrentHp = sCEnterWorldBoss.boss.currentHp;
				StaticData.m_WorldBossData.m_BossTotalHp = sCEnterWorldBoss.boss.totalHp;
				StaticData.m_WorldBossData.m_BossLv = sCEnterWorldBoss.boss.lev;
				StaticData.m_WorldBossData.m_BossBackGroundId = sCEnterWorldBoss.boss.backGround;
				// Drop and rank lists are cleared before they are filled, so each reply replaces
				// the old entries instead of appending to them.
				StaticData.m_WorldBossData.m_WeakDropIdList.Clear();
				foreach (Com.Cyvenex.H1.Communication.CopyDropItem current in sCEnterWorldBoss.weakDrops)
				{
					StaticData.m_WorldBossData.m_WeakDropIdList.Add(current.goodsId);
				}
				// The clock is corrected first because the revive and next-attack times below are
				// offsets from ServerTimerTool.CurrentSysTime.
				ServerTimerTool.CorrectTime(sCEnterWorldBoss.timeUtil.serverCurrentTime);
				StaticData.m_WorldBossData.m_BeginTime = ServerTimerTool.Java2CSTime(sCEnterWorldBoss.timeUtil.beginTime);
				StaticData.m_WorldBossData.m_EndTime = ServerTimerTool.Java2CSTime(sCEnterWorldBoss.timeUtil.endTime);
				// Both cooldowns become absolute times: bossReviveCD is divided by 1000 before
				// AddSeconds, and nextAttackCD is added unchanged as seconds.
				StaticData.m_WorldBossData.m_ReviveTime = ServerTimerTool.CurrentSysTime.AddSeconds((double)(sCEnterWorldBoss.timeUtil.bossReviveCD / 1000));
				StaticData.m_WorldBossData.m_NextAttackTime = ServerTimerTool.CurrentSysTime.AddSeconds(sCEnterWorldBoss.timeUtil.nextAttackCD);
				StaticData.m_WorldBossData.m_SelfRank = sCEnterWorldBoss.myRankInfo.rankNum;
				StaticData.m_WorldBossData.m_SelfDmgCount = sCEnterWorldBoss.myRankInfo.totalDamage;
				StaticData.m_WorldBossData.m_RankInfoList.Clear();
				foreach (Com.Cyvenex.H1.Communication.WorldBossRankInfo current2 in sCEnterWorldBoss.top_10)
				{
					RankInfo rankInfo = new RankInfo();
					rankInfo.m_Rank = current2.rankNum;
					rankInfo.m_TotalDmg = current2.totalDamage;
					rankInfo.m_Name = current2.nickName;
					rankInfo.m_HeroPropID = current2.PId;
					StaticData.m_WorldBossData.m_RankInfoList.Add(rankInfo);
				}

				// Sorts by m_Rank ascending. Each position i is compared with every later j and
				// swapped when larger: ranks [3,1,2] become [1,3,2] at i=0, then [1,2,3] at i=1.
				for (int i = 0; i < StaticData.m_WorldBossData.m_RankInfoList.Count; i++)
				{
					for (int j = i; j < StaticData.m_WorldBossData.m_RankInfoList.Count; j++)
					{
						if (StaticData.m_WorldBossData.m_RankInfoList[i].m_Rank > StaticData.m_WorldBossData.m_RankInfoList[j].m_Rank)
						{
							RankInfo value = StaticData.m_WorldBossData.m_RankInfoList[i];
							StaticData.m_WorldBossData.m_RankInfoList[i] = StaticData.m_WorldBossData.m_RankInfoList[j];
							StaticData.m_WorldBossData.m_RankInfoList[j] = value;
						}
					}
				}

				StaticData.m_WorldBossData.m_BossBuffState = (BUFF_STATE)sCEnterWorldBoss.playerStateInfo.playerBuff;
				StaticData.m_WorldBossData.m_isRewarded = sCEnterWorldBoss.playerStateInfo.rewardState;
				StaticData.m_WorldBossData.m_KillCDTimes = sCEnterWorldBoss.playerStateInfo.killCDTimes;

				// Set just before Refresh so that Update resumes timer work from the next frame.
				this.m_IsOpenCallBack = true;
				this.Refresh();
				// Only an enter request sent by Update at the end of the open period shows this
				// message.
				if (m_AskAndRefreshDataSuecceed)
				{
					BoxManager.CreateMsgBox(string.Format(LanguageTools.GetText(4724), StaticData.m_WorldBossData.m_BeginTime.Hour,
					StaticData.m_WorldBossData.m_BeginTime.Minute));
					this.m_AskAndRefreshDataSuecceed = false;
				}
			}
		}
		
		
		/// <summary>
		/// Same as the enter reply except that the drop list is left as it was.
		/// </summary>
		public void OnRefreshWorldBossDataCallBack(NetWork.Layer.Packet packet, bool success)
		{
			if (success)
			{
				Com.Cyvenex.H1.Communication.SCRefreshWorldBossData sCRefreshWorldBossData = (Com.Cyvenex.H1.Communication.SCRefreshWorldBossData)packet.csb;
				// Here the flag is set before the data is copied, but still before Refresh, so
				// Update sees it only after this reply has been applied.
				this.m_IsOpenCallBack = true;
				StaticData.m_WorldBossData.m_ActiveState = (WORLD_BOSS_STATE)sCRefreshWorldBossData.activeState;
				StaticData.m_WorldBossData.m_BossHero = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toDictHero(sCRefreshWorldBossData.boss.dictHero);
				StaticData.m_WorldBossData.m_BossCurrentHp = sCRefreshWorldBossData.boss.currentHp;
				StaticData.m_WorldBossData.m_BossTotalHp = sCRefreshWorldBossData.boss.totalHp;
				StaticData.m_WorldBossData.m_BossLv = sCRefreshWorldBossData.boss.lev;
				StaticData.m_WorldBossData.m_BossBackGroundId = sCRefreshWorldBossData.boss.backGround;
				ServerTimerTool.CorrectTime(sCRefreshWorldBossData.timeUtil.serverCurrentTime);
				StaticData.m_WorldBossData.m_BeginTime = ServerTimerTool.Java2CSTime(sCRefreshWorldBossData.timeUtil.beginTime);
				StaticData.m_WorldBossData.m_EndTime = ServerTimerTool.Java2CSTime(sCRefreshWorldBossData.timeUtil.endTime);
				StaticData.m_WorldBossData.m_ReviveTime = ServerTimerTool.CurrentSysTime.AddSeconds((double)(sCRefreshWorldBossData.timeUtil.bossReviveCD / 1000));
				StaticData.m_WorldBossData.m_NextAttackTime = ServerTimerTool.CurrentSysTime.AddSeconds(sCRefreshWorldBossData.timeUtil.nextAttackCD);
				StaticData.m_WorldBossData.m_SelfRank = sCRefreshWorldBossData.myRankInfo.rankNum;
				StaticData.m_WorldBossData.m_SelfDmgCount = sCRefreshWorldBossData.myRankInfo.totalDamage;
				StaticData.m_WorldBossData.m_RankInfoList.Clear();
				foreach (Com.Cyvenex.H1.Communication.WorldBossRankInfo current in sCRefreshWorldBossData.top_10)
				{
					RankInfo rankInfo = new RankInfo();
					rankInfo.m_Rank = current.rankNum;
					rankInfo.m_TotalDmg = current.totalDamage;
					rankInfo.m_Name = current.nickName;
					rankInfo.m_HeroPropID = current.PId;
					StaticData.m_WorldBossData.m_RankInfoList.Add(rankInfo);
				}
				for (int i = 0; i < StaticData.m_WorldBossData.m_RankInfoList.Count; i++)
				{
					for (int j = i; j < StaticData.m_WorldBossData.m_RankInfoList.Count; j++)
					{
						if (StaticData.m_WorldBossData.m_RankInfoList[i].m_Rank > StaticData.m_WorldBossData.m_RankInfoList[j].m_Rank)
						{
							RankInfo value = StaticData.m_WorldBossData.m_RankInfoList[i];
							StaticData.m_WorldBossData.m_RankInfoList[i] = StaticData.m_WorldBossData.m_RankInfoList[j];
							StaticData.m_WorldBossData.m_RankInfoList[j] = value;
						}
					}
				}
				StaticData.m_WorldBossData.m_BossBuffState = (BUFF_STATE)sCRefreshWorldBossData.playerStateInfo.playerBuff;
				StaticData.m_WorldBossData.m_isRewarded = sCRefreshWorldBossData.playerStateInfo.rewardState;
				StaticData.m_WorldBossData.m_KillCDTimes = sCRefreshWorldBossData.playerStateInfo.killCDTimes;

				this.Refresh();
			}
		}

		public void OnRuleButtonClick()
		{
			this.m_RuleWindow.SetActive(true);
		}

		public void OnRankDetailButtonClick()
		{
			this.m_RankWindow.SetActive(true);
		}
		/// <summary>
		/// Invoke calls RefreshButtonReset by its name after 0.5 s, so renaming that method would
		/// leave the collider disabled.
		/// </summary>
		public void OnRefreshButtonClick()
		{
			WorldBossData.RefreshWorldBossData(new NetWork.Layer.HttpHandler(this.OnRefreshWorldBossDataCallBack));
			this.m_RefreshButtonCollider.GetComponent<BoxCollider>().enabled = false;
			base.Invoke("RefreshButtonReset", 0.5f);
		}
		
		void RefreshButtonReset()
		{
			this.m_RefreshButtonCollider.GetComponent<BoxCollider>().enabled = true;
		}

		//common challenge
		public void OnChallengeButtonClick()
		{
			// Checks in order that the period is open, the boss is alive and the cooldown is over;
			// only then does it open hero selection with the fixed option string, and otherwise it
			// shows the message for the first check that fails.
			if (StaticData.m_WorldBossData.m_ActiveState == WORLD_BOSS_STATE.OPEN)
			{
				if (StaticData.m_WorldBossData.m_BossCurrentHp > 0L)
				{
					bool hasRevived = (ServerTimerTool.CurrentSysTime - StaticData.m_WorldBossData.m_NextAttackTime).Ticks >= 0L;
					if (hasRevived)
					{
						PageManager.GetInstance().OpenPage("SelectHero", "Class=26&CopyId=-1");
					}
					else
					{
						BoxManager.CreatePopupTextBox(LanguageTools.GetText(4716));
					}
				}
				else
				{
					BoxManager.CreatePopupTextBox(string.Format(LanguageTools.GetText(4717), StaticData.m_WorldBossData.m_BossHero.name));
				}
			}
			else
			{
				BoxManager.CreateMsgBox(LanguageTools.GetText(4718));
			}			
		}

		//ruby challenge
		public void OnRubyChallengeButtonClick()
		{
			// Same checks as the common challenge, except that during the cooldown it offers to
			// clear it for m_NeedRuby rubies instead of refusing; the prompt also shows
			// m_KillCDTimes.
			if (StaticData.m_WorldBossData.m_ActiveState == WORLD_BOSS_STATE.OPEN)
			{
				if (StaticData.m_WorldBossData.m_BossCurrentHp > 0L)
				{
					bool hasRevived = (ServerTimerTool.CurrentSysTime - StaticData.m_WorldBossData.m_NextAttackTime).Ticks >= 0L;
					if (!hasRevived)
					{
						BoxManager.CreateMessageBoxWithCofirmAndCancelButton(string.Format(LanguageTools.GetText(4715), StaticData.m_WorldBossData.m_NeedRuby, StaticData.m_WorldBossData.m_KillCDTimes), new BoxManager.MessageBoxDelegate(this.RubyChallengeBoxCallBack));
					}
					else
					{
						PageManager.GetInstance().OpenPage("SelectHero", "Class=26&CopyId=-1");
					}
				}
				else
				{
					BoxManager.CreatePopupTextBox(string.Format(LanguageTools.GetText(4717), StaticData.m_WorldBossData.m_BossHero.name));
				}
			}
			else
			{
				BoxManager.CreateMsgBox(LanguageTools.GetText(4718));
			}
		}

		public void RubyChallengeBoxCallBack(bool ret)
		{
			if (ret)
			{
				// A confirm sends the clear-cooldown request, whose reply is handled in
				// OnKillCDTimeCallBack; a cancel closes all boxes.
				WorldBossData.KillCDTime(new NetWork.Layer.HttpHandler(this.OnKillCDTimeCallBack));
			}
			else
			{
				BoxManager.CleanAllBox();
			}
		}
		
		public void OnKillCDTimeCallBack(NetWork.Layer.Packet packet, bool success)
		{
			// On success the ruby cost is deducted locally, the cooldown ends now and hero
			// selection opens directly; on failure nothing changes.
			if (success)
			{
				Com.Cyvenex.H1.Communication.SCClearWorldBossBattleCD sCClearWorldBossBattleCD = (Com.Cyvenex.H1.Communication.SCClearWorldBossBattleCD)packet.csb;
				StaticData.playerItemInfo.AddRuby(-StaticData.m_WorldBossData.m_NeedRuby);
				StaticData.m_WorldBossData.m_KillCDTimes = sCClearWorldBossBattleCD.killCDTimes;
				StaticData.m_WorldBossData.m_NextAttackTime = ServerTimerTool.CurrentSysTime;
				PageManager.GetInstance().OpenPage("SelectHero", "Class=26&CopyId=-1");
			}
		}

		public void OnRubyHookButtonClick()
		{
			// The chosen auto mode is stored in shared static data, so it persists until the hook
			// button toggles it off or DoClose resets it.
			StaticData.Hook_Worldboss_Type = WorldBossAutoType.RUBY_AUTO;
			this.OnHookWindowClose();
		}

		public void OnNormalHookButtonClick()
		{
			StaticData.Hook_Worldboss_Type = WorldBossAutoType.NORMAL_AUTO;
			this.OnHookWindowClose();
		}

		public void OnHookButtonClick()
		{
			// Acts as a toggle: an active mode is switched off, and otherwise the mode picker
			// window opens.
			if (StaticData.Hook_Worldboss_Type != WorldBossAutoType.NONE)
			{
				StaticData.Hook_Worldboss_Type = WorldBossAutoType.NONE;
			}
			else
			{
				this.OnHookWindowOpen();
			}
		}
		
		void Update()
		{
			// The hook label is updated every frame, even before any reply has arrived.
			if (StaticData.Hook_Worldboss_Type != WorldBossAutoType.NONE)
			{
				this.m_HookLabel.text = LanguageTools.GetText(2910);
			}
			else
			{
				this.m_HookLabel.text = LanguageTools.GetText(2906);
			}

			// Everything below depends on reply data, so it waits until m_IsOpenCallBack is set.
			if (!this.m_IsOpenCallBack)
			{
				return;
			}

			if (StaticData.m_WorldBossData.m_ActiveState == WORLD_BOSS_STATE.CLOSE)
			{
				// More than 500 ms past the begin time while closed: the flag is cleared and a
				// refresh is sent, so this fires once until that reply sets the flag again.
				if ((ServerTimerTool.CurrentSysTime - StaticData.m_WorldBossData.m_BeginTime).TotalMilliseconds > 500)
				{
					this.m_IsOpenCallBack = false;
					WorldBossData.RefreshWorldBossData(new NetWork.Layer.HttpHandler(this.OnRefreshWorldBossDataCallBack));
					return;
				}
			}

			if (StaticData.m_WorldBossData.m_ActiveState == WORLD_BOSS_STATE.OPEN)
			{
				// More than 500 ms past the end time while open: a full enter request is sent
				// instead of a refresh, and m_AskAndRefreshDataSuecceed marks that its reply
				// should show the begin-time message.
				if ((ServerTimerTool.CurrentSysTime - StaticData.m_WorldBossData.m_EndTime).TotalMilliseconds > 500)
				{
					this.m_IsOpenCallBack = false;
					WorldBossData.AskWorldBossData(new NetWork.Layer.HttpHandler(this.OnAskWorldBossDataCallBack));
					this.m_AskAndRefreshDataSuecceed = true;
					return;
				}
			}

			if (StaticData.m_WorldBossData.m_ActiveState == WORLD_BOSS_STATE.OPEN)
			{
				// m_IsCanAttack is read from the shared data and is not computed on this page.
				if (StaticData.m_WorldBossData.m_IsCanAttack)
				{
					if (this.m_ShowChallengeButtonState != ShowChallengeButtonState.SHOW_ALIVE)
					{
						this.m_DeadInfo.SetActive(false);
						this.m_ChallengeButton.SetActive(true);
						this.m_RefreshButton.SetActive(false);
						this.m_AliveInfo.SetActive(true);
					}
					this.m_ShowChallengeButtonState = ShowChallengeButtonState.SHOW_ALIVE;
				}
				else
				{
					if (this.m_ShowChallengeButtonState != ShowChallengeButtonState.SHOW_DEAD)
					{
						this.m_DeadInfo.SetActive(true);
						this.m_ChallengeButton.SetActive(false);
						this.m_RefreshButton.SetActive(true);
						this.m_AliveInfo.SetActive(false);
					}
					this.m_ShowChallengeButtonState = ShowChallengeButtonState.SHOW_DEAD;

					// Cooldown is shown as mm:ss from the Minutes and Seconds components, e.g. 1
					// min 5 s left shows "01:05"; once the cooldown ends, the label keeps its last
					// value.
					TimeSpan timeSpan = StaticData.m_WorldBossData.m_NextAttackTime - ServerTimerTool.CurrentSysTime;
					
					if (timeSpan.Ticks > 0L)
					{
						this.m_DeadCDLabel.text = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
					}
				}
			}
			else
			{
				// Outside the open period, the cooldown info and refresh button are shown once,
				// when this state is first entered.
				if (this.m_ShowChallengeButtonState != ShowChallengeButtonState.ALL_HIDE)
				{
					this.m_DeadInfo.SetActive(true);
					this.m_ChallengeButton.SetActive(false);
					this.m_RefreshButton.SetActive(true);
					this.m_AliveInfo.SetActive(false);
				}
				this.m_ShowChallengeButtonState = ShowChallengeButtonState.ALL_HIDE;
			}

			if (StaticData.m_WorldBossData.m_ActiveState == WORLD_BOSS_STATE.OPEN)
			{
				// While the boss is alive the countdown runs to the end time; while it is dead the
				// countdown runs to the revive time, and when that reaches zero a refresh is sent
				// once.
				if (StaticData.m_WorldBossData.m_BossCurrentHp > 0L)
				{
					TimeSpan leftTime = StaticData.m_WorldBossData.m_EndTime - ServerTimerTool.CurrentSysTime;
					this.ShowLeftTime(leftTime);
				}
				else
				{
					TimeSpan leftTime = StaticData.m_WorldBossData.m_ReviveTime - ServerTimerTool.CurrentSysTime;
					this.ShowLeftTime(leftTime);
					if (leftTime.TotalMilliseconds <= 0)
					{	
						this.m_IsOpenCallBack = false;
						WorldBossData.RefreshWorldBossData(new NetWork.Layer.HttpHandler(this.OnRefreshWorldBossDataCallBack));
						return;
					}
				}
			}
		}

		private void ShowLeftTime(TimeSpan timeSpan)
		{
			// Uses the Hours, Minutes and Seconds components, e.g. 1 h 2 min 3 s gives "01:02:03";
			// days are not shown.
			this.m_LeftTimeLabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
		}

		public void OnBuyNormalBuffButtonClick()
		{
			// The confirm box calls BuyNormalBuffConfirm, which closes all boxes, sends buff type
			// 1 and records it in m_TmpBuyBuffType for the reply.
			BoxManager.CreateMessageBoxWithCofirmAndCancelButton(string.Format(LanguageTools.GetText(4726), WorldBossData.m_NormalBuffDiamondPrice), new BoxManager.MessageBoxDelegate(this.BuyNormalBuffConfirm));
		}

		private void BuyNormalBuffConfirm(bool b)
		{
			BoxManager.CleanAllBox();
			if (b)
			{
				WorldBossData.AskWorldBossFightBuff(1, new NetWork.Layer.HttpHandler(this.OnBuyBuffCallBack));
				this.m_TmpBuyBuffType = 1;
			}
		}

		private void OnBuyBuffCallBack(NetWork.Layer.Packet packet, bool success)
		{
			// Deducts the price matching the pending type, resets the type to -1 and takes the new
			// buff state from the reply; on failure the pending type stays set.
			if (success)
			{
				Com.Cyvenex.H1.Communication.SCBuyBattleBuff sCBuyBattleBuff = (Com.Cyvenex.H1.Communication.SCBuyBattleBuff)packet.csb;
				if (this.m_TmpBuyBuffType == 1)
				{
					StaticData.playerItemInfo.AddRuby(-WorldBossData.m_NormalBuffDiamondPrice);
				}
				else if (this.m_TmpBuyBuffType == 2)
				{
					StaticData.playerItemInfo.AddRuby(-WorldBossData.m_SuperBuffDiamondPrice);
				}
				this.m_TmpBuyBuffType = -1;
				StaticData.m_WorldBossData.m_BossBuffState = (BUFF_STATE)sCBuyBattleBuff.playerBuff;
				this.RefreshBuffUI();
			}
		}

		public void OnBuySuperBuffButtonClick()
		{
			BoxManager.CreateMessageBoxWithCofirmAndCancelButton(string.Format(LanguageTools.GetText(4727), WorldBossData.m_SuperBuffDiamondPrice), new BoxManager.MessageBoxDelegate(this.BuySuperBuffConfirm));
		}
		
		private void BuySuperBuffConfirm(bool b)
		{
			BoxManager.CleanAllBox();
			if (b)
			{
				// Type 2 selects the super buff, matched in OnBuyBuffCallBack to deduct
				// m_SuperBuffDiamondPrice.
				WorldBossData.AskWorldBossFightBuff(2, new NetWork.Layer.HttpHandler(this.OnBuyBuffCallBack));
				this.m_TmpBuyBuffType = 2;
			}
		}

		public void OnShopButtonClick()
		{
			PageManager.GetInstance().OpenPage("Shop_WorldBoss", ShopBase.GetOption(27));
		}

		public void OnHookWindowOpen()
		{
			this.m_HookWindow.SetActive(true);
		}

		public void OnHookWindowClose()
		{
			this.m_HookWindow.SetActive(false);
		}
	}
}
