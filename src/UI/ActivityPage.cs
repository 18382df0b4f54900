/*
 * Requests the activity panel from the server when the page opens, converts each returned activity
 * into an ActivityData and lists them as buttons in a grid. Clicking a button marks only that one
 * selected and fills the detail area with its title, description, progress bar and reward icons,
 * split into currency entries and item entries. typeList, moneyList and goodList track the spawned
 * objects, so each refresh and DoClose can destroy the old ones. GoodItem and MoneyItem each
 * render one item reward or one currency reward.
 */
using UnityEngine;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using System.Collections.Generic;
using Activity;
using Com.Cyvenex.H1.DbModel;
using System;
using ActivityDefineTargetReward = Com.Cyvenex.H1.DbModel.ActivityDefineTargetReward;

namespace UI
{
    public class ActivityPage : Page
    {
        //活动数据列表
        List<ActivityData> activityDatas;

        public GameObject typeItem;
        public GameObject typeGrid;
        public GameObject typeScrollView;
        public GameObject activityTitle;
        public GameObject describe;
        public GameObject scheduleBG;
        public GameObject scheduleText;

        /// <summary>
        /// 计算数值 （次数/最大次数）*长度 的长度
        /// </summary>
        public GameObject scheduleLength;

        /// <summary>
        /// 货币挂点
        /// </summary>
        public GameObject moneyGrid;

        /// <summary>
        /// 物品挂点
        /// </summary>
        public GameObject goodGrid;

        /// <summary>
        /// 奖励滚动区域
        /// </summary>
        public GameObject rewardScrollView;

        /// <summary>
        /// 货币模型
        /// </summary>
        public GameObject item1;

        /// <summary>
        /// 物品模型
        /// </summary>
        public GameObject item2;

        /// <summary>
        /// 物品面板background
        /// </summary>
        public GameObject goodBG;

        List<GameObject> typeList = new List<GameObject>();
        List<GameObject> moneyList = new List<GameObject>();
        List<GameObject> goodList = new List<GameObject>();

        #region unity life
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
        #endregion

        #region init
        private void initTypes()
        {
        }
        #endregion
        protected override void DoOpen()
        {
            base.DoOpen();

            // The list is built only when request 10273's reply reaches OnActivity, not here.
            NetManager.Instance.SendHttp(10273, new CSGetActivityPanel(), OnActivity, true);
        }

        private void OnActivity(Packet pack, bool success)
        {
            // A failed reply leaves activityDatas and the existing buttons unchanged.
            if (success)
            {
                // Replaced rather than appended to, so every successful reply rebuilds the list
                // from that reply alone.
                activityDatas = new List<ActivityData>();
                SCGetActivityPanel info = (SCGetActivityPanel)pack.csb;
                List<ActivityInfo> list = info.activityInfos;
                foreach (ActivityInfo i in list)
                {
                    ActivityData data = new ActivityData();
                    data.activityDefine = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toActivityDefine(i.activityDefine);
                    data.rewards = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toActivityDefineTargetRewards(i.activityDefineRewards);
                    // progressMin becomes the current count and progressMax the total in
                    // showCurrentType's "current/total" text and bar width.
                    data.genernalPro1 = i.progressMin;
                    data.genernalPro2 = i.progressMax;
                    activityDatas.Add(data);
                }
                showActivityTypes();
            }
        }

        private void showActivityTypes()
        {
            // Old buttons go first so a second reply does not add duplicates next to them.
            while (typeList.Count > 0)
            {
                Destroy(typeList[0]);
                typeList.RemoveAt(0);
            }

            foreach (ActivityData data in activityDatas)
            {
                GameObject obj = UnityEngine.Object.Instantiate(typeItem) as GameObject;
                obj.GetComponent<Activity.ActivityTypeButn>().data = data;
                typeGrid.GetComponent<UIGrid>().AddChild(obj.transform);
                obj.transform.localScale = Vector3.one;
                obj.GetComponent<Activity.ActivityTypeButn>().freshData();
                typeList.Add(obj);

                // All buttons share one handler, which tells them apart by the GameObject it
                // receives.
                UIEventListener.Get(obj).onClick = typeItemClick;
            }
            typeScrollView.GetComponent<UIScrollView>().ResetPosition();
            typeGrid.GetComponent<UIGrid>().repositionNow = true;

            // With no activities nothing gets selected and the detail area keeps whatever it
            // showed before.
            if (typeList.Count > 0)
                typeItemClick(typeList[0]);
        }

        /// <summary>
        /// Clears the selection on every button, selects obj, then redraws the detail area from
        /// obj's ActivityData; obj must carry an ActivityTypeButn.
        /// </summary>
        void typeItemClick(GameObject obj)
        {
            foreach (GameObject v in typeList)
            {
                v.GetComponent<ActivityTypeButn>().notSelect();
            }
            obj.GetComponent<ActivityTypeButn>().doSelect();
            showCurrentType(obj.GetComponent<ActivityTypeButn>().data);
        }

        /// <summary>
        /// Redraws the detail area for one activity: text fields and progress bar first, then it
        /// destroys the previous reward icons and spawns new ones from data.rewards.
        /// </summary>
        public void showCurrentType(ActivityData data)
        {
            rewardScrollView.GetComponent<UIScrollView>().ResetPosition();
            activityTitle.GetComponent<UILabel>().text = data.activityDefine.name; //赋予标题内容
            describe.GetComponent<UILabel>().text = "[000000]" + data.activityDefine.describe + "[-]"; //赋予描述文字

            //进度条
            if (data.genernalPro1 < 0)
            {
                // A negative current count hides the bar together with its text.
                scheduleBG.SetActive(false);
            }
            else
            {
                scheduleBG.SetActive(true);
                scheduleText.GetComponent<UILabel>().text = data.genernalPro1 + "/" + data.genernalPro2;
                // Width is the completed fraction of 550 pixels, truncated: 3 of 10 gives 0.3 ×
                // 550 = 165. The float cast keeps 3/10 from becoming 0.
                int lenth = (int)((float)data.genernalPro1 / data.genernalPro2 * 550);
                // The floor of 15 keeps a visible sliver, so 0 of 10 still draws 15 pixels wide.
                if (lenth < 15)
                {
                    scheduleLength.GetComponent<UISprite>().width = 15;
                }
                else
                {
                    scheduleLength.GetComponent<UISprite>().width = lenth;
                }
                 
            }
            //奖励面板显示
            if (data.rewards.Count > 0)
            {
                goodBG.SetActive(true);
            }
            else
            {
                goodBG.SetActive(false);
            }

            //初始化挂点下的物体
            while (moneyList.Count > 0)
            {
                // Removed from the grid before Destroy because Destroy only takes effect at the
                // end of the frame; without this step the grid would still lay out the old icons.
                moneyGrid.GetComponent<UIGrid>().RemoveChild(moneyList[0].transform);
                Destroy(moneyList[0]);
                moneyList.RemoveAt(0);
            }
            while (goodList.Count > 0)
            {
                goodGrid.GetComponent<UIGrid>().RemoveChild(goodList[0].transform);
                Destroy(goodList[0]);
                goodList.RemoveAt(0);
            }

            //确定挂点下的物品
            foreach (ActivityDefineTargetReward info in data.rewards)
            {
                // moneyType 0, 1 and 2 become currency icons and -1 becomes an item icon; null
                // entries and any other type are skipped.
                if (info != null && (info.moneyType == 1 || info.moneyType == 2 || info.moneyType == 0))
                {
                    GameObject obj = UnityEngine.Object.Instantiate(item1) as GameObject;
                    moneyGrid.GetComponent<UIGrid>().AddChild(obj.transform);
                    obj.transform.localScale = Vector3.one;
                    obj.GetComponent<MoneyItem>().info = info;
                    obj.GetComponent<MoneyItem>().refreshDisplay();
                    moneyList.Add(obj);
                }
                else if (info != null && info.moneyType == -1)
                {
                    GameObject obj = UnityEngine.Object.Instantiate(item2) as GameObject;
                    goodGrid.GetComponent<UIGrid>().AddChild(obj.transform);
                    obj.transform.localScale = Vector3.one;
                    // For items, moneyValue is passed on as the star level, so a value of 0 or
                    // less hides the star label.
                    obj.GetComponent<GoodItem>().InitItem(info.itemId, (int)info.moneyValue);
                    goodList.Add(obj);
                }
            }

            //赋值挂点下物体的位置
            moneyGrid.GetComponent<UIGrid>().repositionNow = true;
            goodGrid.GetComponent<UIGrid>().repositionNow = true;
        }

        protected override void DoClose()
        {

            // Buttons are destroyed without RemoveChild, unlike the reward icons below;
            // activityDatas stays until the next reply replaces it.
            while (typeList.Count > 0)
            {
                Destroy(typeList[0]);
                typeList.RemoveAt(0);
            }

            while (moneyList.Count > 0)
            {
                moneyGrid.GetComponent<UIGrid>().RemoveChild(moneyList[0].transform);
                Destroy(moneyList[0]);
                moneyList.RemoveAt(0);
            }
            while (goodList.Count > 0)
            {
                goodGrid.GetComponent<UIGrid>().RemoveChild(goodList[0].transform);
                Destroy(goodList[0]);
                goodList.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// Item reward icon; InitItem must run before any press, because OnPress passes the m_Equipment
    /// read there.
    /// </summary>
    public class GoodItem : TemplateIcon
    {
        #region 纹饰相关

        public UISprite WenshiBg;

        #endregion

        #region 装备相关
        public GameObject starLabel;
        protected UIEquipment m_Equipment;
        protected Vector3 descpos = Vector3.zero;
        #endregion



        /// <summary>
        /// Looks up the equipment by itemId. Soul stones are drawn with the icon and the WenshiBg
        /// quality frame and hide ssStar; everything else is drawn through TemplateIcon.Init and
        /// hides WenshiBg. It then sets the star label and the popup offset.
        /// </summary>
        public virtual void InitItem(int itemId, int starLevel)
        {
            m_Equipment = StaticData.equipments[itemId];
            if (m_Equipment.ChildType == EquipmentType.SOUL_STONE)
            {
                this.icon.spriteName = m_Equipment.icon_id;
                WenshiBg.spriteName = m_Equipment.QualityIconName;
                this.ssStar.gameObject.SetActive(false);
            }
            else
            {
                Init(m_Equipment.QualityIconName, m_Equipment.icon_id);
                this.WenshiBg.gameObject.SetActive(false);
            }

            if (starLevel > 0)
            {
                starLabel.SetActive(true);
                starLabel.GetComponent<UILabel>().text = starLevel.ToString();
            }
            else
            {
                starLabel.SetActive(false);
            }

            SetDescPos();

        }

        /// <summary>
        /// Takes the largest width and the largest height among all child widgets, which may belong
        /// to different widgets, and anchors the popup at half that width and full height: widgets
        /// of 100x60 and 80x80 give (50, 80).
        /// </summary>
        void SetDescPos()
        {
            float w = 0;
            float h = 0;
            foreach (UIWidget child in gameObject.GetComponentsInChildren<UIWidget>())
            {
                if (child.width > w)
                {
                    w = child.width;
                }
                if (child.height > h)
                {
                    h = child.height;
                }
            }

            descpos = new Vector3(w * 0.5f, h);
        }

        /// <summary>
        /// NGUI sends true on press and false on release, so the description stays visible only
        /// while the icon is held.
        /// </summary>
        void OnPress(bool value)
        {
            if (value == true)
            {
                DescManager.Instance.CallItemDesc(transform, descpos, m_Equipment);
            }
            else
            {
                DescManager.Instance.HideDesc();
            }
        }
    }

    public class MoneyItem : MonoBehaviour
    {
        public ActivityDefineTargetReward info;
        public GameObject icon;
        public GameObject num;

        /// <summary>
        /// Types 1, 2 and 0 each get a fixed sprite and size; any other type leaves the icon as it
        /// was, while the amount label is always set.
        /// </summary>
        public void refreshDisplay()
        {
            if (info.moneyType == 1)
            {
                icon.GetComponent<UISprite>().spriteName = "UI_yinbi_little";
                icon.GetComponent<UISprite>().width = 44;
                icon.GetComponent<UISprite>().height = 46;
            }else if (info.moneyType == 2)
            {
                icon.GetComponent<UISprite>().spriteName = "UI_yuanbao_little";
                icon.GetComponent<UISprite>().width = 46;
                icon.GetComponent<UISprite>().height = 34;
            }else if (info.moneyType == 0)
            {
                icon.GetComponent<UISprite>().spriteName = "UI_EXP";
                icon.GetComponent<UISprite>().width = 64;
                icon.GetComponent<UISprite>().height = 26;
            }
            num.GetComponent<UILabel>().text = info.moneyValue.ToString();
        }
    }
}
