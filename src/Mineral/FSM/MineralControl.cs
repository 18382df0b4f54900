/*
 * Drives the mine page through a state machine and keeps the one map object the page shows in
 * front. The constructor registers seven states with the inherited machine, with the enter state
 * as the default. The page's Update passes its frame time into the machine. The states and the
 * hero panels call back into the show and refresh methods. These rebuild or update the front map
 * from the shared list StaticData.myGumuInfo.lsMiningInfo, then set the empty label, loading panel
 * and arrows to match. Actions from the panels go through only while the machine waits in
 * UI_MINERAL_WAIT.
 */
using UnityEngine;

using UI;

namespace Mineral.FSM
{
    public partial class MineralControl : FSMControl
    {
        /// <summary>
        /// Index into lsMiningInfo of the map shown in front, -1 until a map is shown. ShowArrow
        /// compares it with the list bounds. MineralMove reads it as the start of a slide and
        /// writes the target back when the slide ends.
        /// </summary>
        public int m_nCurShowIndex = 0;
        /// <summary>
        /// MineralMove reads this on Enter as the index to slide to. A value outside the list
        /// builds no map, so that move ends at once with no slide.
        /// </summary>
        public int m_nBImgIndex = 0;
        /// <summary>
        /// Null means no map is built, and RefreshUIEnter then falls back to a full ShowUIEnter.
        /// </summary>
        public GameObject m_trFImg;	// front image
        /// <summary>
        /// Destroyed by MineralToBattle.Enter and by MineralSetDefend.Exit.
        /// </summary>
        public GameObject m_trBImg;	// back image

        /// <summary>
        /// Search price before discount for the next search number, which is the current count + 1.
        /// MineralEnter sets it. MineralFind charges it, then raises it for the following search.
        /// </summary>
        public int m_nCost;

        /// <summary>
        /// ShowSearchOrFirstMap refreshes this only when it is set and its object is active.
        /// </summary>
        public MineralLabelCtrl m_kMineralCtrl;

        /// <summary>
        /// Discount factor from the server, multiplied into the search cost when money is taken;
        /// 1 (no discount) until the server gives one.
        /// </summary>
        public float m_fZheKou = 1f;

        /// <summary>
        /// Init this fsm control with the pageControl
        /// </summary>
        /// <param name="page"></param>
        public MineralControl(GumuPage page)
        {
            // The view is stored before InitState because the state constructors read m_kView from
            // this control once, while they are built.
            this.m_kView = page;

            this.InitState();
            this.m_nCurShowIndex = -1;
            this.m_nCurShowIndex = -1;
            m_trFImg = null;
        }

        public GumuPage m_kView
        {
            get;
            private set;
        }

        /// <summary>
        /// Registers one instance of each state in the inherited machine gcs. The enter state is
        /// the default, so the machine starts there.
        /// </summary>
        private void InitState()
        {
            MineralEnter enter = new MineralEnter(StateID.UI_MINERAL_ENTER, this);
            this.gcs.AddState(enter);
            this.gcs.SetDefaultState(enter);

            MineralFind find = new MineralFind(StateID.UI_MINERAL_FIND, this);
            this.gcs.AddState(find);

            MineralMove move = new MineralMove(StateID.UI_MINERAL_MOVE, this);
            this.gcs.AddState(move);

            MineralShowHistory showHistory = new MineralShowHistory(StateID.UI_MINERAL_HISTORY, this);
            this.gcs.AddState(showHistory);

            MineralToBattle toBattle = new MineralToBattle(StateID.UI_MINERAL_BATTLE, this);
            this.gcs.AddState(toBattle);

            MineralSetDefend setDefend = new MineralSetDefend(StateID.UI_MINERAL_DEFEND, this);
            this.gcs.AddState(setDefend);

            MineralWaitUser waitUser = new MineralWaitUser(StateID.UI_MINERAL_WAIT, this);
            this.gcs.AddState(waitUser);
        }

        /// <summary>
        /// page 界面的 update 函数执行时，同步执行 FSM 的 Update
        /// </summary>
        /// <param name="fTime"></param>
        public void Update(float fTime)
        {
            if (this.gcs != null)
            {
                this.gcs.UpdateMachine(fTime);
            }
        }

        /// <summary>
        /// 进入界面时执行此函数，主要为了更新界面显示
        /// </summary>
        public void ShowUIEnter()
        {
            m_trFImg = null;

            // An empty list shows the empty label and loading panel instead of a map. Otherwise
            // both are hidden and a map is built.
            if (StaticData.myGumuInfo.lsMiningInfo.Count <= 0)
            {
                m_kView.m_objEmptyLabel.SetActive(true);
                m_kView.m_objLoadingSearch.SetActive(true);
            }
            else
            {
                m_kView.m_objEmptyLabel.SetActive(false);
                m_kView.m_objLoadingSearch.SetActive(false);

                ShowSearchOrFirstMap();
            }
        }

        /// <summary>
        /// Keeps the current front map and refreshes it in place if its mine, matched by pmid, is
        /// still in the list. If no map is shown, it runs a full ShowUIEnter. If the mine has left
        /// the list, it destroys the map and rebuilds from the list the way ShowUIEnter does.
        /// </summary>
        public void RefreshUIEnter()
        {
            if (m_trFImg == null)
            {
                ShowUIEnter();
                return;
            }

            if(m_trFImg != null)
            {
                bool isExist = false;

                MineralMap map = m_trFImg.GetComponent<MineralMap>();
                foreach(MineralInfo info in StaticData.myGumuInfo.lsMiningInfo)
                {
                    if(info.pmid == map.m_kInfo.pmid)
                    {
                        map.RefreshMap(info);
                        isExist = true;
                        break;
                    }
                }

                if(!isExist)
                {
                    GameObject.Destroy(m_trFImg);
                    m_trFImg = null;

                    if (StaticData.myGumuInfo.lsMiningInfo.Count <= 0)
                    {
                        m_kView.m_objEmptyLabel.SetActive(true);
                        m_kView.m_objLoadingSearch.SetActive(true);
                    }
                    else
                    {
                        m_kView.m_objEmptyLabel.SetActive(false);
                        m_kView.m_objLoadingSearch.SetActive(false);

                        ShowSearchOrFirstMap();
                    }
                }
            }
        }

        /// <summary>
        /// Called after a search, a leave or a failed request. It hides both placeholders without
        /// checking the list and rebuilds the front map. ShowSearchOrFirstMap turns them back on if
        /// the list is empty.
        /// </summary>
        public void RefreshUIAfterSearch()
        {
            m_kView.m_objEmptyLabel.SetActive(false);
            m_kView.m_objLoadingSearch.SetActive(false);

            ShowSearchOrFirstMap();
        }

        /// <summary>
        /// Updates the shown map in place from the list entry with the same pmid. Does nothing when
        /// no map is shown or that mine is no longer listed.
        /// </summary>
        public void RefreshMineralMap()
        {
            if (m_trFImg != null)
            {                
                MineralMap map = m_trFImg.GetComponent<MineralMap>();
                foreach (MineralInfo info in StaticData.myGumuInfo.lsMiningInfo)
                {
                    if (info.pmid == map.m_kInfo.pmid)
                    {
                        map.RefreshMap(info);
                        Debug.Log("Gumu RefreshMineralMap Cur!");
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Always destroys and rebuilds the front map. The first entry of type Search wins, or else
        /// entry 0. For example, if only index 2 is a Search, index 2 is shown and m_nCurShowIndex
        /// becomes 2. With an empty list the placeholders return and the protect, history and
        /// give-up buttons are hidden.
        /// </summary>
        private void ShowSearchOrFirstMap()
        {
            Debug.Log("Gumu ShowSearchOrFirstMap");
            int count = StaticData.myGumuInfo.lsMiningInfo.Count;
            if (m_trFImg != null)
            {
                GameObject.Destroy(m_trFImg);
                m_trFImg = null;
            }

            for (int i = 0; i < count; i++)
            {
                if (StaticData.myGumuInfo.lsMiningInfo[i].type == MineralInfo.MineralType.Search)
                {
                    m_nCurShowIndex = i;
                    m_trFImg = CreateMineralMap(StaticData.myGumuInfo.lsMiningInfo[i]);
                    break;
                }
            }

            if (m_trFImg == null && StaticData.myGumuInfo.lsMiningInfo.Count > 0)
            {
                m_nCurShowIndex = 0;
                m_trFImg = CreateMineralMap(StaticData.myGumuInfo.lsMiningInfo[0]);
            }

            if (m_trFImg == null)
            {
                m_kView.m_objEmptyLabel.SetActive(true);
                m_kView.m_objLoadingSearch.SetActive(true);

                m_kView.m_trProtectBtn.gameObject.SetActive(false);
                m_kView.m_trShowHistoryBtn.gameObject.SetActive(false);
                m_kView.m_trGiveUpBtn.gameObject.SetActive(false);
            }

            ShowArrow();

            if (m_kMineralCtrl != null && m_kMineralCtrl.gameObject.activeSelf)
            {
                m_kMineralCtrl.RefreshLabel();
            }
        }

        /// <summary>
        /// Hides the left arrow at index 0 or below and the right arrow at the last index or
        /// beyond. For example, with 3 mines at index 2, count is 2, so only the left arrow shows.
        /// With one mine at index 0 both arrows hide.
        /// </summary>
        public void ShowArrow()
        {
            int count = StaticData.myGumuInfo.lsMiningInfo.Count - 1;
            int cur = m_nCurShowIndex;
            m_kView.m_objlLArrow.SetActive(true);
            m_kView.m_objlRArrow.SetActive(true);
            if (cur <= 0)
            {
                m_kView.m_objlLArrow.SetActive(false);
            }
            if (cur >= count)
            {
                m_kView.m_objlRArrow.SetActive(false);
            }
        }

        /// <summary>
        /// Instantiates the map prefab from Resources under the page's front container, centered at
        /// unit scale, and initializes it with the mine and this control. Returns null for a null
        /// mine. Callers store the result in m_trFImg or slide it in themselves.
        /// </summary>
        public GameObject CreateMineralMap(MineralInfo info)
        {
            if (info == null)
            {
                return null;
            }
            string path = "UI/Gumu/MineralMap";
            GameObject mapObj = Object.Instantiate(Resources.Load(path)) as GameObject;
            mapObj.transform.parent = m_kView.m_trFront.transform;
            mapObj.transform.localPosition = Vector3.zero;
            mapObj.transform.localScale = Vector3.one;
            mapObj.GetComponent<UI.MineralMap>().Init(info, this);

            return mapObj;
        }

        /// <summary>
        /// Forwards to the waiting state only. In any other state the request is ignored.
        /// </summary>
        public void EnterToBattle()
        {
            if (this.gcs.GetCurrentStateID() == StateID.UI_MINERAL_WAIT)
            {
                (this.gcs.GetCurrentState() as MineralWaitUser).GotoBattleBefore();
            }
        }

        /// <summary>
        /// Like EnterToBattle, this only acts while waiting, and it leads to the defend state
        /// instead.
        /// </summary>
        public void EnterToDefend()
        {
            if (this.gcs.GetCurrentStateID() == StateID.UI_MINERAL_WAIT)
            {
                (this.gcs.GetCurrentState() as MineralWaitUser).GotoSetDefend();
            }
        }

        /// <summary>
        /// 根据当前状态判断是否可以有动作
        /// </summary>
        /// <returns></returns>
        public bool CouldAction()
        {
            if (this.gcs.GetCurrentStateID() == StateID.UI_MINERAL_WAIT)
            {
                return true;
            }

            return false;
        }
    }
}
