/*
 * Runs a scrolling notice banner. Every `interval` seconds of fixed time, while the component is
 * enabled, it asks the server for new notices through its own HTTPManager, which is ticked in
 * Update. A non-empty reply joins the notices into one label, resets the label to the right edge
 * and fades the roll panel in. FixedUpdate then slides the label left one step at a time and wraps
 * it around. After hitTime passes, the panel fades out and is deactivated.
 */
using UnityEngine;
using NetWork;
using NetWork.Layer;
using Com.Cyvenex.H1.Communication;

namespace UI
{
	public class Marquee : MonoBehaviour {

		public string newGetMsg;
		public int hitTime;
		private HTTPManager httpMgr;
		public GameObject panel;
		public UISprite mainPanel;
		public UILabel text;
		public UIScrollView scrollView;
		public int textWidth;
		public int mainWidth;

		public int nowTextX;
		public TweenAlpha ht;
		public GameObject rollpanel;
		/// <summary>
		/// Seconds of accumulated fixed time between notice requests.
		/// </summary>
		public float interval = 10;
		/// <summary>
		/// Pixels the label moves left on each fixed step while the roll panel is active.
		/// </summary>
		public int movecup = 1;
		
		public float invokeTime;
		/// <summary>
		/// Mirrors the enabled state. Set by OnEnable and OnDisable, it stops requests while the
		/// component is disabled.
		/// </summary>
		bool isActived = false;

		// Use this for initialization
		void Start ()
		{
			mainWidth = mainPanel.width;
			scrollView.panel.SetRect(0, 0, mainWidth, 50);
			textWidth = text.width;
			rollpanel.SetActive(false);
			invokeTime = 0;
			//初始化跑马灯
			httpMgr = new HTTPManager();
			httpMgr.SetServerUrl(StaticData.ServerMeaageURL);
		}
		
		// Update is called once per frame
		void Update ()
		{
			// The manager is created in Start and is ticked every frame.
			httpMgr.OrderTick();
		}
		void FixedUpdate()
		{
			// Uses fixed time, so with an interval of 10 a request is attempted about every 10
			// seconds, and the timer restarts at 0.
			invokeTime += Time.fixedDeltaTime;
			//获取新消息
			if(invokeTime >= interval)//获取单次时间间隔
			{
				invokeTime = 0;
				InvokeGetServerContent();
			}
			
			if(rollpanel.activeSelf)
			{
				mainWidth = mainPanel.width;
				scrollView.panel.SetRect(0, 0, mainWidth, 50);
				
				Vector3 lastpos = text.gameObject.transform.localPosition; 
				nowTextX = (int)lastpos.x;
				nowTextX -= movecup;
				// The label has fully left the banner once its x is below the left edge minus its
				// width. For example, with mainWidth 600 and textWidth 400 it wraps when x drops
				// below -700 and restarts at 300, the right edge.
				if(nowTextX < -mainWidth / 2 - textWidth)
				{
					nowTextX = mainWidth / 2;
					hitTime--;
					if(hitTime <= 0)
					{
						HideRollPanel();
					}
				}

				text.gameObject.transform.localPosition = new Vector3(nowTextX, lastpos.y, lastpos.z) ;
			}
		}
		
		//跑马灯播放动画
		void HideRollPanel()
		{
			ht.from = 1.0f;
			ht.to = 0.0f;
			ht.duration = 0.8f;
			ht.ResetToBeginning();//把物体的TweenAlpha参数重置为start值
			ht.PlayForward();//正向动画开始播放
			// Deactivates the panel after the 0.8 s fade has had time to finish.
			Invoke("OnHidePanelComplete", 0.8f);
		}
		
		void OnHidePanelComplete()
		{
			rollpanel.SetActive(false);
		}
		
		void ShowRollPanel()
		{
			rollpanel.SetActive(true);
			ht.from = 0.0f;
			ht.to = 1.0f;
			ht.duration = 0.8f;
			ht.ResetToBeginning();//把物体的TweenAlpha参数重置为start值
			ht.PlayForward();//正向动画开始播放
	
			Invoke("OnShowRollPanelComplete", 0.8f);
		}
		
		void OnShowRollPanelComplete()
		{

		}
		
		//向游戏服务器索取新的公告内容
		void InvokeGetServerContent()
		{
			// Requests are skipped while the component is disabled, although the timer keeps being
			// reset.
			if(isActived)
			{
				//发送索取新公告的指令
				CSRefreshRollNotice cs = new CSRefreshRollNotice();
				httpMgr.Send(10271, cs, InvokeGetServerContentCallback);
			}
		}
		
		void InvokeGetServerContentCallback(Packet ret, bool isOK)
		{
			if(isOK)
			{
				SCRefreshRollNotice sc = (SCRefreshRollNotice)ret.csb;
				var newNotices = sc.notice;
				// An empty reply leaves the current text and the panel state as they are.
				if(newNotices.Count == 0)
				{
					return;
				}
				newGetMsg = string.Empty;
				//先将字段合并为一个字符串
				foreach(var notice in newNotices)
				{
					// Each notice is followed by four spaces, so consecutive notices stay apart
					// and the last one is separated from the wrap-around.
					newGetMsg += notice + "    ";
				}
				Debug.Log("[DEBUG] get new server message:" + newGetMsg);
				text.text = newGetMsg;
				textWidth = text.width;
				//水平位置设置到最右边
				Vector3 lastpos = text.gameObject.transform.localPosition;
				// Starts the new text at the right edge. textWidth was re-measured just above, so
				// the wrap test in FixedUpdate matches the new string.
				lastpos.x = mainWidth / 2;
				text.gameObject.transform.localPosition = lastpos;
				// The banner shows the new text for three full passes before HideRollPanel runs.
				hitTime = 3;
				ShowRollPanel();
			}
		}
		
		void OnEnable()
		{
			isActived = true;
		}
		
		void OnDisable()
		{
			isActived = false;
		}
		
	}
	
	
}
