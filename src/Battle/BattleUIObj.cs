/*
 * Runs the battle screen as a scene singleton: EnterBattle zeroes the round, money and drop
 * counters and shows the loading view. The counter methods add to a running total and echo it to
 * their label. ShowResult shows one result panel, and a click on it switches the battle manager to
 * END. The helper classes below hold per-battle pieces: a tick-driven round clock, a story dialog
 * that keeps a continuation until it is dismissed, and small holders for the auto mode, word
 * texture, HP list and skill panel.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.DbModel;
using UI;
using UnityEngine;

namespace Battle
{
    public delegate void TimeoverCallback();

    // The battle screen: round and drop counters, timer, dialog and word panels, the forward
    // button and the result panels.
    public class BattleUIObj : MonoBehaviour
    {
        /// <summary>
        /// Awake and EnterBattle both set this, so GetInstance returns whichever screen awoke or
        /// entered last.
        /// </summary>
        private static BattleUIObj instance;

        public GameObject title;
        public GameObject loading;
        public GameObject forwardPop;
        public GameObject mMask;
        public GameObject winPanel;
        public GameObject losePanel;
        public GameObject dialogPanel;
        public SweepLast winDrops;
        public Transform mDefenderPoint;
        public UILabel roundLabel;
        public UILabel moneyLabel;
        public UILabel dropLabel;
        public UISprite background;
        public FightTimer mTimer = new FightTimer();
        public AutoButton _autoButton = new AutoButton();
        public BattleWord _battleWord = new BattleWord();
        public BattleDialog _battleDialog = new BattleDialog();
        public HpController hpController = new HpController();
        public SkillPanel normalSkillPanel = new SkillPanel();
        public Color detailColor = Color.white;
        public int roundNum;
        public int dropMoney;
        public int dropNumber;
        public bool isWin;

        public Color bkColor
        {
            get { return detailColor; }
            set { detailColor = value; }
        }

        public static BattleUIObj GetInstance()
        {
            return instance;
        }

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// The counters start at zero here, so the first ResetRoundNum of a battle shows round 1.
        /// Both result panels are hidden, and the dialog helper is bound to this screen's panel
        /// before any story is shown.
        /// </summary>
        public void EnterBattle()
        {
            instance = this;
            gameObject.SetActive(true);
            _battleDialog.panel = dialogPanel;
            roundNum = 0;
            dropMoney = 0;
            dropNumber = 0;
            if (winPanel != null)
                winPanel.SetActive(false);
            if (losePanel != null)
                losePanel.SetActive(false);
            if (loading != null)
                loading.SetActive(true);
        }

        public void ExitBattle()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// This advances the round rather than clearing it: with maxSubLevel 3, successive calls
        /// after EnterBattle show 1/3, 2/3 and 3/3.
        /// </summary>
        public void ResetRoundNum()
        {
            roundNum++;
            if (roundLabel != null)
                roundLabel.text = roundNum + "/" + StaticData.levelDatas.maxSubLevel;
        }

        public void AddDropMoney(int count)
        {
            dropMoney += count;
            if (moneyLabel != null)
                moneyLabel.text = dropMoney.ToString();
        }

        public void AddDropNumber(int count)
        {
            dropNumber += count;
            if (dropLabel != null)
                dropLabel.text = dropNumber.ToString();
        }

        public void SetBackground(string name)
        {
            if (background != null)
                background.spriteName = name;
        }

        public void ShowForwordBtn()
        {
            if (forwardPop == null)
                return;
            forwardPop.SetActive(true);
            // Assigning onClick replaces any earlier handler, so repeated calls do not stack. The
            // click only raises StaticData.isForwarding and leaves the popup shown.
            UIEventListener.Get(forwardPop).onClick = delegate { StaticData.isForwarding = true; };
        }

        // A click on the shown result panel leaves the battle.
        public void ShowResult(bool win)
        {
            isWin = win;
            GameObject panel = win ? winPanel : losePanel;
            if (winPanel != null)
                winPanel.SetActive(win);
            if (losePanel != null)
                losePanel.SetActive(!win);
            if (panel != null)
                UIEventListener.Get(panel).onClick = CloseResult;
            // A won stage lists the drops of its end reply (CelebrateState.SendOver) as the sweep result lists a sweep's.
            if (shownDrops != null)
                Destroy(shownDrops);
            // Drop lists appear only for wins whose battle type is at or below CopyType.TRIAL in
            // enum order; other wins and every loss show the bare panel.
            if (win && BattleManager.GetInstance().mBattleType <= CopyType.TRIAL)
            {
                // winDrops serves as a template. The clone is parented with worldPositionStays
                // false, so it takes its place from the win panel's local layout.
                shownDrops = (GameObject)Instantiate(winDrops.gameObject);
                shownDrops.transform.SetParent(winPanel.transform, false);
                shownDrops.SetActive(true);
                List<CopyDropItem> drops = new List<CopyDropItem>();
                // Each drop kit pair becomes one item, with the key as goods id and the value as
                // count.
                foreach (KeyValuePair<int, int> kit in StaticData.levelRewards._dropKit)
                    drops.Add(new CopyDropItem { goodsId = kit.Key, goodsNum = kit.Value });
                shownDrops.GetComponent<SweepLast>().InitBR(drops);
            }
        }

        private GameObject shownDrops;

        public void CloseResult(GameObject go)
        {
            BattleManager.GetInstance().SwitchState(BattleStateType.END);
        }
    }

    // The round clock of BattlingState, driven by the logic ticks.
    public class FightTimer
    {
        public float remainTime;
        public bool isPaused;
        private TimeoverCallback callback;

        public void ResetTimer(TimeoverCallback timeover, float time)
        {
            callback = timeover;
            remainTime = time;
            isPaused = false;
        }

        /// <summary>
        /// The timer counts down only while it is unpaused and armed, and any overshoot is clamped
        /// to zero. Example: with 0.3 s left, a 0.5 s tick fires the callback once and leaves
        /// remainTime at 0.
        /// </summary>
        public void OrderedUpdate(float deltaTime)
        {
            if (isPaused || callback == null)
                return;
            remainTime -= deltaTime;
            if (remainTime <= 0f)
            {
                remainTime = 0f;
                // The callback is cleared before it runs, so it fires once per ResetTimer and may
                // itself call ResetTimer to arm a new round.
                TimeoverCallback timeover = callback;
                callback = null;
                timeover();
            }
        }

        /// <summary>
        /// Only ResetTimer clears the pause.
        /// </summary>
        public void Pause()
        {
            isPaused = true;
        }
    }

    public class AutoButton
    {
        public AutoState _autoState = AutoState.AUTO;
    }

    public class BattleWord
    {
        public Texture2D word;

        public void ShowWord(Texture2D texture)
        {
            word = texture;
        }
    }

    // Shows a level's story lines; the battle stays paused until the dialog panel is clicked.
    public class BattleDialog
    {
        public GameObject panel;
        public List<DictCopyLevelStory> stories;
        private Action onClose;

        /// <summary>
        /// With no stories or no panel, the continuation runs at once through Close, so callers get
        /// it back even when nothing is shown.
        /// </summary>
        public void Show(List<DictCopyLevelStory> storyList, Action close)
        {
            stories = storyList;
            onClose = close;
            if (stories == null || stories.Count == 0 || panel == null)
            {
                Close();
                return;
            }
            panel.SetActive(true);
            UIEventListener.Get(panel).onClick = delegate { Close(); };
        }

        public void Close()
        {
            stories = null;
            if (panel != null)
                panel.SetActive(false);
            // The continuation is taken and cleared before it runs, so repeated clicks or Close
            // calls invoke it at most once, and it may call Show again.
            Action close = onClose;
            onClose = null;
            if (close != null)
                close();
        }
    }

    public class HpController
    {
        public List<BattleCharactor> charactors = new List<BattleCharactor>();

        /// <summary>
        /// Copies the list, so later changes to the caller's list do not reach it.
        /// </summary>
        public void Init(List<BattleCharactor> list)
        {
            charactors = new List<BattleCharactor>(list);
        }
    }

    public class SkillPanel
    {
        public bool isShown = true;

        public void Hide()
        {
            isShown = false;
        }
    }
}
