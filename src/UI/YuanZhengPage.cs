/*
 * Draws a fifteen-stage map from the shared StaticData.expeditionInfo. Its curIndex, counted from
 * 1 with 16 or more meaning there is no current stage, decides which candle and chest sprites show
 * as cleared, current or locked, how many clouds and map sections are visible, and where the boat
 * marker sits. DoOpen loads textures and redraws, DoClose releases them, and OnEnable redraws
 * again. Clicks on candles and chests either use cached stage data or ask the server, and the
 * callbacks update expeditionInfo before redrawing through Refresh, which also fades clouds, or
 * ForceFresh. A confirmed reset clears the local data on the server's reply and redraws from
 * scratch.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UI
{
	public class YuanZhengPage : Page
	{
		public UILabel gesTitle;
		public UILabel gesInfo;
		public UILabel gesJifen;
		public UILabel gesBtn;
		public UILabel gesGoldValue;
		/// <summary>
		/// Per-stage clickable items, indexed by stage minus one. OnCopyItemClick parses the stage
		/// id from each name after its first four characters, so the names must keep that layout.
		/// </summary>
		public List<GameObject> candleObjArray;
		//鼠标点击检测区
		public List<GameObject> treasureObjArray;
		
		public GameObject copyInfoWindowObj;
		public GameObject preTreasureObj;
		public GameObject treasureResultWindowOject;
		public GameObject copyRootObj;
		public GameObject copyScrollView;
		/// <summary>
		/// Marker that MapInit places on the current stage's item and hides when there is no
		/// current stage.
		/// </summary>
		public GameObject boatObj;
		
		//当前
		private GameObject treasureObj;
		
		/// <summary>
		/// Three map sections that MapInit reveals step by step as curIndex grows.
		/// </summary>
		public List<GameObject> mapObjArray;
        /// <summary>
        /// Eleven cloud overlays in four groups: 0-3, 4-6, 7-8 and 9-10. Each group is cleared as
        /// curIndex reaches 4, 7, 10 and 13, and InitTextures and ForceFresh index up to 10.
        /// </summary>
        public List<GameObject> cloudObjArray;
		
		public GameObject mapFather;
		
		public AudioClip newCopySound;
		public AudioClip unnewCopySound;
		
		public YuanZhengIntroduce introduceObj;
		
		/// <summary>
		/// Candle sprite names for a stage that is locked or not yet opened, one per stage and
		/// indexed by stage minus one.
		/// </summary>
		private string[] treasureTextureName = new string[]{
			"baituoshan",
			"cunluo",
			"damo",
			"emei",
			"gaibang",
			"guangmingding",
			"gumu",
			"haidao",
			"heimuya",
			"heliu",
			"huashan",
			"hupo",
			"jiaxing",
			"jingangzong",
			"jueqinggu"
		};
		
		/// <summary>
		/// Candle sprites for a stage that is passed or opened. Each entry must stay at the same
		/// position as its partner in treasureTextureName.
		/// </summary>
		private string[] newTreasureTextureName = new string[]{
			"hui_baituoshan",
			"hui_cunluo",
			"hui_damo",
			"hui_emei",
			"hui_gaibang",
			"hui_guangmingding",
			"hui_gumu",
			"hui_haidao",
			"hui_heimuya",
			"hui_heliu",
			"hui_huashan",
			"hui_hupo",
			"hui_jiaxing",
			"hui_jingangzong",
			"hui_jueqinggu"
		};
		
		// Use this for initialization
		void Start ()
		{
			// Fills the static labels from localized text ids.
			gesTitle.text = LanguageTools.GetText(4151);
			gesInfo.text = LanguageTools.GetText(4152);
			gesJifen.text = LanguageTools.GetText(4153);
			gesBtn.text = LanguageTools.GetText(4154);
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}
		
		/// <summary>
		/// Loads textures, redraws, and marks guide entry 12 as shown if it has not been shown yet.
		/// </summary>
		protected override void DoOpen()
		{
			InitTextures();	
			ForceFresh();
			if(!StaticData.player.guideInfo.funcGuide[12])
				StaticData.player.guideInfo.SetIsShowed(12);
		}
		
		/// <summary>
		/// Each cloud slot gets texture variant 1, 2 or 3 by its fixed position. ReleaseTextures,
		/// called from DoClose, frees these same names.
		/// </summary>
		public void InitTextures()
		{
			mapObjArray[0].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_map_1");
			mapObjArray[1].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_map_2");
			mapObjArray[2].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_map_3");
			cloudObjArray[0].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_yun_1");
			cloudObjArray[1].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_yun_3");
			cloudObjArray[2].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_yun_1");
			cloudObjArray[3].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_yun_1");
			cloudObjArray[4].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_yun_1");
			cloudObjArray[5].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_yun_1");
			cloudObjArray[6].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_yun_3");
			cloudObjArray[7].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_yun_1");
			cloudObjArray[8].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_yun_2");
			cloudObjArray[9].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_yun_2");
			cloudObjArray[10].GetComponent<UITexture>().mainTexture = ResourceManager.GetInstance().GetCopyBackgroundTexture("UI_xz_yun_2");
		}
		
		/// <summary>
		/// Frees the textures by name, including UI_xz_map_ying, which InitTextures does not load.
		/// </summary>
		public void ReleaseTextures()
		{
			ResourceManager.GetInstance().DeleteCopyBackgroundTexture("UI_xz_map_1");
			ResourceManager.GetInstance().DeleteCopyBackgroundTexture("UI_xz_map_2");
			ResourceManager.GetInstance().DeleteCopyBackgroundTexture("UI_xz_map_3");
			ResourceManager.GetInstance().DeleteCopyBackgroundTexture("UI_xz_map_ying");
			ResourceManager.GetInstance().DeleteCopyBackgroundTexture("UI_xz_yun_1"); 
			ResourceManager.GetInstance().DeleteCopyBackgroundTexture("UI_xz_yun_2");
			ResourceManager.GetInstance().DeleteCopyBackgroundTexture("UI_xz_yun_3");
		}
		
		protected override void DoClose()
		{
			ReleaseTextures();
			// When a guide is in progress, closing the page reports the guide level to the server.
			if(StaticData.player.guideInfo.shouldGuide)
				GuideManager.Instance.UpdateLevelIdToServer();
		}
		
		public void OpenIntroduce()
		{
			// The panel deactivates itself at the end of CloseIntroduce, so it is reactivated
			// before it opens.
			introduceObj.gameObject.SetActive(true);
			introduceObj.OpenIntroduce();
		}
		
		private void OnEnable()
		{
			// Redraws from the current data every time the object becomes active. Together with
			// DoOpen, this can redraw twice in a single open.
			ForceFresh();
		}
		
		/// <summary>
		/// Unlike Refresh, this snaps the clouds to their final state without tweens. First every
		/// cloud is made visible and opaque, then whole groups are hidden according to curIndex.
		/// For example, curIndex 8 falls in the 7-9 range and hides clouds 0-6.
		/// </summary>
		private void ForceFresh()
		{
			MapInit();
			
			for(int i = 0; i < cloudObjArray.Count; i++)
			{
				cloudObjArray[i].SetActive(true);
				// Restores any alpha that a MoveCloud TweenAlpha may have faded.
				cloudObjArray[i].GetComponent<UITexture>().alpha = 1f;
			}
			// curIndex 1-3 keeps every cloud. Zero, negative values and 13 or above fall through
			// to the last branch and hide all eleven.
			if(StaticData.expeditionInfo.curIndex > 0 && StaticData.expeditionInfo.curIndex < 4)
			{
			}
			else if(StaticData.expeditionInfo.curIndex >= 4 && StaticData.expeditionInfo.curIndex < 7)
			{
				cloudObjArray[0].SetActive(false);
				cloudObjArray[1].SetActive(false);
				cloudObjArray[2].SetActive(false);
				cloudObjArray[3].SetActive(false);
			}
			else if(StaticData.expeditionInfo.curIndex >= 7 && StaticData.expeditionInfo.curIndex < 10)
			{
				cloudObjArray[0].SetActive(false);
				cloudObjArray[1].SetActive(false);
				cloudObjArray[2].SetActive(false);
				cloudObjArray[3].SetActive(false);
				cloudObjArray[4].SetActive(false);
				cloudObjArray[5].SetActive(false);
				cloudObjArray[6].SetActive(false);
			}
			else if(StaticData.expeditionInfo.curIndex >= 10 && StaticData.expeditionInfo.curIndex < 13)
			{
				cloudObjArray[0].SetActive(false);
				cloudObjArray[1].SetActive(false);
				cloudObjArray[2].SetActive(false);
				cloudObjArray[3].SetActive(false);
				cloudObjArray[4].SetActive(false);
				cloudObjArray[5].SetActive(false);
				cloudObjArray[6].SetActive(false);
				cloudObjArray[7].SetActive(false);
				cloudObjArray[8].SetActive(false);
			}
			else
			{
				cloudObjArray[0].SetActive(false);
				cloudObjArray[1].SetActive(false);
				cloudObjArray[2].SetActive(false);
				cloudObjArray[3].SetActive(false);
				cloudObjArray[4].SetActive(false);
				cloudObjArray[5].SetActive(false);
				cloudObjArray[6].SetActive(false);
				cloudObjArray[7].SetActive(false);
				cloudObjArray[8].SetActive(false);
				cloudObjArray[9].SetActive(false);
				cloudObjArray[10].SetActive(false);
			}
		}
		
		/// <summary>
		/// Fades out only the group unlocked at exactly this curIndex, which is 4, 7, 10 or 13; any
		/// other value does nothing. It is reached only through Refresh, after a chest reply.
		/// </summary>
		private void MoveCloud()
		{
			if(StaticData.expeditionInfo.curIndex == 4)
			{
				cloudObjArray[0].GetComponent<TweenAlpha>().PlayForward();
				cloudObjArray[1].GetComponent<TweenAlpha>().PlayForward();
				cloudObjArray[2].GetComponent<TweenAlpha>().PlayForward();
				cloudObjArray[3].GetComponent<TweenAlpha>().PlayForward();
			}
			else if(StaticData.expeditionInfo.curIndex == 7)
			{
				cloudObjArray[4].GetComponent<TweenAlpha>().PlayForward();
				cloudObjArray[5].GetComponent<TweenAlpha>().PlayForward();
				cloudObjArray[6].GetComponent<TweenAlpha>().PlayForward();
			}
			else if(StaticData.expeditionInfo.curIndex == 10)
			{
				cloudObjArray[7].GetComponent<TweenAlpha>().PlayForward();
				cloudObjArray[8].GetComponent<TweenAlpha>().PlayForward();
			}
			else if(StaticData.expeditionInfo.curIndex == 13)
			{
				cloudObjArray[9].GetComponent<TweenAlpha>().PlayForward();
				cloudObjArray[10].GetComponent<TweenAlpha>().PlayForward();
			}
		}

		/// <summary>
		/// Redraws the map, then animates the cloud group for the new curIndex instead of snapping
		/// it as ForceFresh does.
		/// </summary>
		private void Refresh()
		{
			MapInit();
			MoveCloud();
		}

		/// <summary>
		/// Rebuilds every stage from curIndex. Earlier stages show as cleared, the current one
		/// follows idToCopyDict and its IsOpened and IsTreasureOpend flags, and later ones are
		/// locked. It also rebinds click handlers, picks the boat target and shows the map
		/// sections.
		/// </summary>
		private void MapInit()
		{
			// Shows yzPoint through a localized format string.
			gesGoldValue.text = string.Format(LanguageTools.GetText(4155), StaticData.expeditionInfo.yzPoint);
			
			// Stages before curIndex are done. For example, curIndex 5 marks indexes 0-3 as
			// cleared, with open chests whose colliders are off so they no longer receive clicks.
			for(int i=0;i<StaticData.expeditionInfo.curIndex-1;i++)
			{
				candleObjArray[i].GetComponent<UISprite>().spriteName = newTreasureTextureName[i];
				candleObjArray[i].GetComponent<BoxCollider>().enabled = true;
				
				// Chest style rule, repeated below with the _bankai and _close suffixes: indexes
				// 2, 5, 8 and 11 use style 2, index 14 uses style 3, and all others use style 1.
				if(i%3==2&&i!=14)
					treasureObjArray[i].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_2_kai";
				else if(i==14)
					treasureObjArray[i].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_3_kai";
				else
					treasureObjArray[i].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_1_kai";
				 
				treasureObjArray[i].GetComponent<BoxCollider>().enabled = false;
			}
			
			int index = StaticData.expeditionInfo.curIndex;
			
			// At 16 there is no current stage to draw, and the loop below does not run either,
			// because it starts at index.
			if(index != 16)
			{
				//如果副本id索引已经存在字典
				if(StaticData.expeditionInfo.idToCopyDict.ContainsKey(index) && StaticData.expeditionInfo.idToCopyDict[index].IsOpened)
				{
					// The current stage is cached and opened, so its candle shows the passed
					// sprite and stays clickable.
					candleObjArray[index-1].GetComponent<UISprite>().spriteName = newTreasureTextureName[index-1];
					candleObjArray[index-1].GetComponent<BoxCollider>().enabled = true;
					
					// A claimed chest shows as open and stops taking clicks. An unclaimed chest
					// shows as half-open, stays clickable and plays newCopySound.
					if(StaticData.expeditionInfo.idToCopyDict[index].IsTreasureOpend)
					{
						if((index-1)%3==2&&index-1!=14)
							treasureObjArray[index-1].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_2_kai";
						else if(index-1==14)
							treasureObjArray[index-1].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_3_kai";
						else
							treasureObjArray[index-1].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_1_kai";
					
						treasureObjArray[index-1].GetComponent<BoxCollider>().enabled = false;
					}
					else
					{
						if((index-1)%3==2&&index-1!=14)
							treasureObjArray[index-1].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_2_bankai";
						else if(index-1==14)
							treasureObjArray[index-1].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_3_bankai";
						else
							treasureObjArray[index-1].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_1_bankai";
					
						treasureObjArray[index-1].GetComponent<BoxCollider>().enabled = true;
						treasureObjArray[index-1].GetComponent<UIPlaySound>().audioClip = newCopySound;
					}
					
				}
				else
				{
					// The stage is not cached or not opened. The candle keeps its locked sprite
					// but stays clickable, and the chest shows as closed with unnewCopySound.
					candleObjArray[index-1].GetComponent<UISprite>().spriteName = treasureTextureName[index-1];
					candleObjArray[index-1].GetComponent<BoxCollider>().enabled = true;
					
					if((index-1)%3==2&&index-1!=14)
						treasureObjArray[index-1].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_2_close";
					else if(index-1==14)
						treasureObjArray[index-1].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_3_close";
					else
						treasureObjArray[index-1].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_1_close";
					
					treasureObjArray[index-1].GetComponent<BoxCollider>().enabled = true;
					treasureObjArray[index-1].GetComponent<UIPlaySound>().audioClip = unnewCopySound;
				}
			}
			
			//自动设置其他副本参数
			for(int i = index; i < 15;i++)
			{
				// Indexes from curIndex through 14 are future stages. Their candles ignore clicks,
				// while their closed chests stay clickable and OnTreasureClick answers them with
				// the preview window.
				candleObjArray[i].GetComponent<UISprite>().spriteName = treasureTextureName[i];
				candleObjArray[i].GetComponent<BoxCollider>().enabled = false;
				
				if(i%3==2&&i!=14)
					treasureObjArray[i].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_2_close";
				else if(i==14)
					treasureObjArray[i].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_3_close";
				else
					treasureObjArray[i].GetComponent<UISprite>().spriteName = "UI_xz_baoxiang_1_close";
				
				treasureObjArray[i].GetComponent<BoxCollider>().enabled = true;
				treasureObjArray[i].GetComponent<UIPlaySound>().audioClip = unnewCopySound;
			}
			
			for(int i = 0; i < 15; i++)
			{
				// The handlers are assigned rather than added, so repeated MapInit calls do not
				// stack listeners.
				UIEventListener.Get(candleObjArray[i]).onClick = OnCopyItemClick;
				UIEventListener.Get(treasureObjArray[i]).onClick = OnTreasureClick;
			}
			
			if(StaticData.expeditionInfo.curIndex >= 16)
            {
				// With no current stage there is no boat target, so the boat is hidden further
				// down.
				treasureObj = null;
            }
			else
            {
				// Repeats the current-candle setup from above, keeping its collider on and its
				// locked sprite while the stage is not opened.
				candleObjArray[StaticData.expeditionInfo.curIndex - 1].GetComponent<BoxCollider>().enabled = true;
				if (!(StaticData.expeditionInfo.idToCopyDict.ContainsKey(StaticData.expeditionInfo.curIndex) && StaticData.expeditionInfo.idToCopyDict[StaticData.expeditionInfo.curIndex].IsOpened))
					candleObjArray[StaticData.expeditionInfo.curIndex - 1].GetComponent<UISprite>().spriteName = treasureTextureName[StaticData.expeditionInfo.curIndex - 1];
				// The boat targets the chest when the current stage is cached and opened, and the
				// candle otherwise.
				if (StaticData.expeditionInfo.idToCopyDict.ContainsKey(StaticData.expeditionInfo.curIndex))
				{
					if(StaticData.expeditionInfo.idToCopyDict[StaticData.expeditionInfo.curIndex].IsOpened)
                    {
						treasureObj = treasureObjArray[StaticData.expeditionInfo.curIndex-1];
					}
					else
                    {
						treasureObj = candleObjArray[StaticData.expeditionInfo.curIndex - 1];
					}
				}
				else
				{
					treasureObj = candleObjArray[StaticData.expeditionInfo.curIndex - 1];
				}
			}
			
			// curIndex up to 3 shows section 0, 4-8 adds section 1, and 9 or above adds section 2.
			// For example, curIndex 6 shows sections 0 and 1.
			if(StaticData.expeditionInfo.curIndex > 3 && StaticData.expeditionInfo.curIndex <= 8)
			{
				mapObjArray[0].SetActive(true);
				mapObjArray[1].SetActive(true);
				mapObjArray[2].SetActive(false);
			}
			else if(StaticData.expeditionInfo.curIndex <= 3)
			{
				mapObjArray[0].SetActive(true);
				mapObjArray[1].SetActive(false);
				mapObjArray[2].SetActive(false);
			}
			else if(StaticData.expeditionInfo.curIndex > 8)
			{
				mapObjArray[0].SetActive(true);
				mapObjArray[1].SetActive(true);
				mapObjArray[2].SetActive(true);
			}
			
			if(treasureObj != null)
			{
				boatObj.SetActive(true);
				// The position is read while the sprite's pivot is Top, and the pivot is then set
				// to Right.
				treasureObj.GetComponent<UISprite>().pivot = UIWidget.Pivot.Top;
				// The boat goes to the item's local position plus its parent's. For example, an
				// item at (10,-20) under a parent at (100,0) puts the boat at (110,-20).
				Vector3 v3 = treasureObj.transform.localPosition + treasureObj.transform.parent.transform.localPosition;
				boatObj.transform.localPosition = v3;
				treasureObj.GetComponent<UISprite>().pivot = UIWidget.Pivot.Right;
			}
			else
			{
				boatObj.SetActive(false);
			}
		}
		
		private void OnCopyItemClick(GameObject btn)
		{
			// A non-numeric suffix makes Convert.ToInt32 throw. For example, four characters
			// followed by 7 yields stage 7.
			int id = Convert.ToInt32(btn.name.Substring(4));
			// Stores the id for the reply callback, and a later click overwrites it.
			_copyInfoId = id;
			// A cached stage opens its info window at once, and any other stage is fetched first.
			if(StaticData.expeditionInfo.idToCopyDict.ContainsKey(id))
			{
				copyInfoWindowObj.GetComponent<YuanZhengCopyInfoWindow>().Init(id);
				copyInfoWindowObj.SetActive(true);
			}
			else
			{
				ExpeditionInfo.AskExpeditionSingleCopyInfo(id, new NetWork.Layer.HttpHandler (AskExpeditionSingleCopyInfoCallBack));
			}
		}

		/// <summary>
		/// Stage id waiting for a single-stage reply, or -1 before the first click.
		/// </summary>
		private int _copyInfoId = -1;
		
		/// <summary>
		/// On success, stores the stage data in expeditionInfo, creating it if it is null, and
		/// opens the window for _copyInfoId. On failure it does nothing.
		/// </summary>
		private void AskExpeditionSingleCopyInfoCallBack(NetWork.Layer.Packet msg, bool success)
		{
			if(success)
			{
				SCInitExpeditionCopy _sc = (SCInitExpeditionCopy)msg.msgContent;
				
				//状态刷新
				if(StaticData.expeditionInfo == null)
				{
					StaticData.expeditionInfo = new ExpeditionInfo();
				}
				StaticData.expeditionInfo.SetData(_sc.info);
				
				copyInfoWindowObj.GetComponent<YuanZhengCopyInfoWindow>().Init(_copyInfoId);
				copyInfoWindowObj.SetActive(true);
			}
		}

		private void OnTreasureClick(GameObject btn)
		{
			// The stage number comes from the name after its first eight characters.
			int index = Convert.ToInt32(btn.name.Substring(8));
			if(StaticData.expeditionInfo.idToCopyDict.ContainsKey(index))
			{
				// Only an opened stage with an unclaimed chest asks the server. An opened stage
				// whose chest is already claimed does nothing, and every other case shows the
				// preview with the reward for index minus one.
				if(StaticData.expeditionInfo.idToCopyDict[index].IsOpened)
				{
					if(!StaticData.expeditionInfo.idToCopyDict[index].IsTreasureOpend)
					{
						ExpeditionInfo.AskTreasure(index, new NetWork.Layer.HttpHandler(AskTreasureCallBack));
					}
				}
				else
				{
					preTreasureObj.GetComponent<PreTreasureWindow>().Init(ExpeditionInfo.GetTreasureMoneyByIndex(index - 1));
					preTreasureObj.SetActive(true);
				}
			}
			else
			{
				preTreasureObj.GetComponent<PreTreasureWindow>().Init(ExpeditionInfo.GetTreasureMoneyByIndex(index - 1));
				preTreasureObj.SetActive(true);
			}	
		}
		
		private void AskTreasureCallBack(NetWork.Layer.Packet msg, bool success)
		{
			if(success)
			{
				// Totals the reply items. Prop 28 sets the exploit value and prop 1 sets money,
				// and a later duplicate replaces the earlier one rather than adding to it.
				int resultMoney = 0;
				int resultExploit = 0;
				Dictionary<int, int> dictionary = new Dictionary<int, int>();
				List<int> heroIdList = new List<int>();
				int _playerMusicType = -1;
				SCExpeditionBox _sc =  (SCExpeditionBox)msg.msgContent;
				foreach(ExpeditionBoxResult result in _sc.result)
				{
					if(result.ClassId == (int)BoxResultClassId.Prop)
					{
						if(result.propId == 28)
							resultExploit = result.valNum;
						else if(result.propId == 1)
							resultMoney = result.valNum;
					}
					else if(result.ClassId == (int)BoxResultClassId.Equipment)
					{
						// Dictionary.Add throws if the same equipment id appears twice in one
						// reply.
						dictionary.Add(result.ObjId, result.valNum);
					}
					else if(result.ClassId == (int)BoxResultClassId.Hero)
					{
						heroIdList.Add(result.ObjId);
						// _playerMusicType ends up reflecting the last hero in the reply: 0 for
						// the master, 1 otherwise, and -1 when no hero came.
						if(UIHero.GetHeroById(result.ObjId).isMaster)
						{
							_playerMusicType = 0;
						}
						else
						{
							_playerMusicType = 1;
						}
						
						Com.Cyvenex.H1.DbModel.InstPlayerHero _proHero = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerHero(result.hero);
						List<Com.Cyvenex.H1.DbModel.InstHeroSkill> _skillList = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstHeroSkills(result.heroSkills);
						// Converts the proto hero and skills to model objects and stores them with
						// the hero id.
						UIHero.TotalGetHero(result.ObjId, _proHero,_skillList);
					}
				}
				
				// Credits money, the YZ currency and equipment before the result window shows
				// them.
				StaticData.player.AddMoney(resultMoney);
				StaticData.player.AddYZMoney(resultExploit);
				StaticData.AddEquipment(dictionary);
				
				treasureResultWindowOject.GetComponent<TreasureResultWindow>().Init(resultMoney,resultExploit,dictionary,heroIdList);
				treasureResultWindowOject.SetActive(true);
				
				StaticData.expeditionInfo.OpenTreasure();
				// Refresh redraws from expeditionInfo, so it runs after OpenTreasure updates that
				// data.
				Refresh();
				
				// The page always shows heroIdList[0], with type=0 for a non-master and type=1 for
				// the master.
				if(_playerMusicType == 1)
				{
					PageManager.GetInstance().OpenPage("GetNewHeroPage","heroid=" + heroIdList[0].ToString() + "&type=0");
				}
				else if (_playerMusicType == 0)
				{
					PageManager.GetInstance().OpenPage("GetNewHeroPage","heroid=" + heroIdList[0].ToString() + "&type=1");
				}
			}
		}
		
		
		public void OnResetButtonClick()
		{
			// A reset needs yzPoint above zero, and otherwise only a popup text is shown.
			if(StaticData.expeditionInfo.yzPoint>0)
			{
				string mes = LanguageTools.GetText(4159);
				BoxManager.CreateMessageBoxWithCofirmAndCancelButton(mes, ConfirmResetExpedition);
			}
			else
			{
				string mes = LanguageTools.GetText(4158);
				BoxManager.CreatePopupTextBox(mes);
			}
		}
		
		private void ConfirmResetExpedition(bool selected)
		{
			// On confirm, the reset request is sent and the UIEmploy expedition data is cleared
			// right away, without waiting for the reply. Cancel closes every message box.
			if(selected)
			{
				ExpeditionInfo.ResetExpedition(new NetWork.Layer.HttpHandler(ResetExpeditionCallBack));
				UIEmploy.ClearEmployExpeditionHeroInfo();
				
				UIEmploy.ClearExpeditonEmploy();
			}
			else
			{
				BoxManager.CleanAllBox();
			}
		}
		
		private void ResetExpeditionCallBack(NetWork.Layer.Packet msg, bool isOk)
		{
			// On success, the list's scroll bar is set back to 0 and its position is updated. The
			// local data is then reset and ForceFresh redraws with the clouds snapped rather than
			// tweened.
			if(isOk)
			{
				copyScrollView.GetComponent<UIScrollView>().verticalScrollBar.value = 0.0f;
				copyScrollView.GetComponent<UIScrollView>().UpdatePosition();
				copyScrollView.GetComponent<UIScrollView>().UpdateScrollbars();
				
				StaticData.expeditionInfo.ResetData();
				ForceFresh();
			}
		}
		
		public void OnYuanZhengShopButtonClick()
		{
			// Opens the shop page with the option built for this shop type.
			PageManager.GetInstance().OpenPage("Shop_Yuanzheng", ShopBase.GetOption((int)ShopType.YUANZHENG_SHOP));
		}
	}
}
