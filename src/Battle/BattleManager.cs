/*
 * Runs one battle as a state machine and answers the battle states' questions about units on the
 * field. StartBattle builds the table of state objects once, reads the copy settings and enters
 * RESOURCES_LOAD. Update then feeds either fixed 0.033-second steps or the raw frame time into
 * UpdateState, which leaves, enters or updates the current state. EndBattle tears the field down
 * and resets the state fields to NONE. The player and rival unit lists are shared by all target
 * queries, which skip units flagged dead, fake or clone-without-attack; deaths, drops, pausing,
 * dialogs and relationship bonuses also pass through here.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.DbModel;
using Battle;
using UI;

namespace Battle
{
    public partial class BattleManager : MonoBehaviour
    {
        /// <summary>
        /// 英雄人数
        /// </summary>
        public const int HeroCountPerCamp = 5;

        /// <summary>
        /// 前方扩展间距X
        /// </summary>
        public const float FrontalDistanceX = 700f;

        /// <summary>
        /// 后方扩展间距X
        /// </summary>
        public const float BackwardDistanceX = 1020f;

        /// <summary>
        /// 后方偶数区域offset z
        /// </summary>
        public const float BackOffsetEvenZ = 20f;

        /// <summary>
        /// 奇数区域offset y
        /// </summary>
        public const float OddOffsetY = -65f;

        /// <summary>
        /// 快数区域offset z
        /// </summary>
        public const float OddOffsetZ = 20f;

        /// <summary>
        /// 偶数区域offset z
        /// </summary>
        public const float EvenOffsetZ = -20f;

        /// <summary>
        /// 头像加入UI
        /// </summary>
        public GameObject _heroIconUiRef;

        /// <summary>
        /// 粒子特效资源
        /// </summary>
        public GameObject _particleRef;

        /// <summary>
        /// 粒子特效缓存
        /// </summary>
        public Transform _particleContainer;

        /// <summary>
        /// 战斗飘字节点
        /// </summary>
        public Transform _battleTipContainer;

        public Transform _effectContainer;

        /// <summary>
        /// 战斗飘字资源
        /// </summary>
        public GameObject _wordTipRef;

        /// <summary>
        /// 副本类型
        /// </summary>
        public CopyType _copyType;

        /// <summary>
        /// 玩家是否胜利
        /// </summary>
        public bool _playerWin;

        /// <summary>
        /// 是否遇到boss
        /// </summary>
        public bool _meetBoss;

        /// <summary>
        /// 战斗音频
        /// </summary>
        public AudioClip _mainBGM;

        /// <summary>
        /// boss战音频
        /// </summary>
        public AudioClip _bossBGM;

        /// <summary>
        /// 副本位置坐标
        /// </summary>
        List<Vector3> _copyPos;

        /// <summary>
        /// 当前关卡编号
        /// </summary>
        public int _levelIndex;

        public int _storyId;

        /// <summary>
        /// Taken from EventDelayManger.GetInstance on the first StartBattle; Pause(attacker) uses
        /// it to schedule the delayed Continue, and Close is called on it at the start and end of
        /// each battle.
        /// </summary>
        public EventDelayManger _eventManager;

        public BattleUIObj _battleUI;

        /// <summary>
        /// 战斗中的怪物刷新点
        /// </summary>
        public GameObject _forwardPoint;

        /// <summary>
        /// 掉落宝箱资源
        /// </summary>
        public GameObject _monsterDropKitRef;

        /// <summary>
        /// 钻石加入
        /// </summary>
        public Transform _dropKitUiRef;

        /// <summary>
        /// pvp二人战斗顺序数组
        /// </summary>
        public List<GameObject> _pvpCharactors;

        /// <summary>
        /// pvp二人战斗顺序数组掩盖
        /// </summary>
        public List<GameObject> _hideHellow;

        /// <summary>
        /// 声音播放缓冲
        /// </summary>
        public BattleBuffer _audioBuffer;

        /// <summary>
        /// 帧同步
        /// </summary>
        public bool _isFrameSync;

        /// <summary>
        /// Simulated time already consumed in 0.033-second steps; Update keeps stepping until this
        /// is within one step of _currentTime.
        /// </summary>
        public float _allTime;

        /// <summary>
        /// 暂停
        /// </summary>
        private bool _isPause;

        /// <summary>
        /// 等待间隔时间
        /// </summary>
        public float _waitInterval;

        /// <summary>
        /// 战斗战斗帧率
        /// </summary>
        [SerializeField]
        private int _battleFrameSpeed;

        /// <summary>
        /// Real time accumulated from Time.deltaTime while frame sync is on; StartBattle resets it
        /// together with _allTime.
        /// </summary>
        public float _currentTime;

        /// <summary>
        /// The state object that receives OrderedUpdate; it is null before the first SwitchState
        /// and after EndBattle, which makes OrderedUpdate do nothing.
        /// </summary>
        public BattleFieldState _curFieldState;

        /// <summary>
        /// The requested state; SwitchState writes it and UpdateState compares it with _oldState
        /// and _nextState to detect a pending change.
        /// </summary>
        public BattleStateType _curState;

        /// <summary>
        /// Equals _curState once the previous state's Leave has been called for the latest request.
        /// </summary>
        public BattleStateType _oldState;//旧状态

        /// <summary>
        /// Equals _curState once the requested state's Enter has been called; NONE means nothing
        /// has been entered yet, so SwitchState enters at once.
        /// </summary>
        public BattleStateType _nextState;//新状态

        /// <summary>
        /// Parent transform for drop chests created by DropBossBox and DropBoxById.
        /// </summary>
        public Transform _battleRoot;

        /// <summary>
        /// Guards InitBattleStates, whose Dictionary.Add calls would throw on a second run with the
        /// same keys.
        /// </summary>
        public bool _stateInited;

        /// <summary>
        /// Boss chest sets dropped this battle; DropBossBox only drops while it is 0, and
        /// StartBattle resets it.
        /// </summary>
        private int _bossDropCount;

        /// <summary>
        /// Pending delayed call to Continue created by Pause(attacker); it is deleted before a new
        /// one is scheduled.
        /// </summary>
        private EventDelayManger.EventDelay _pauseEvent;

        /// <summary>
        /// 玩家作战单位
        /// </summary>
        public List<BattleCharactor> _playerCharactors = new List<BattleCharactor>();

        /// <summary>
        /// 敌人作战单位
        /// </summary>
        public List<BattleCharactor> _rivalCharactors = new List<BattleCharactor>();

        /// <summary>
        /// Player slots by unit index, x from -700 stepping 120 further left each slot;
        /// InitPosition assigns them to player units by list index.
        /// </summary>
        private Vector3[] _playerPosition = new Vector3[]
        {
            new Vector3(-700f, 80f, 240f),
            new Vector3(-820f, -40f,160f),
            new Vector3(-940f, 20f,200f),
            new Vector3(-1060f, -10f, 180f),
            new Vector3(-1180f, 50f, 220f)
        };

        /// <summary>
        /// Rival slots mirrored on positive x with z 10 higher than the player slots; used by
        /// InitPosition when there are at most HeroCountPerCamp rivals.
        /// </summary>
        private Vector3[] _rivalPosition = new Vector3[]
        {
            new Vector3(700f, 80, 250f),
            new Vector3(820f, -40, 170f),
            new Vector3(940f, 20, 210f),
            new Vector3(1060f, 10, 190f),
            new Vector3(1180f, 50, 230f)
        };

        /// <summary>
        /// Sort types per slot: entries 0-4 go to player indexes 0-4 and entries 5-9 to rival
        /// indexes 0-4, so player index 0 gets 2 and rival index 0 gets 1.
        /// </summary>
        private int[] _sortPosition = new int[]
        {
            2,10,6,8,4,1,9,5,7,3
        };

        /// <summary>
        /// Read from StaticData.CopyData in StartBattle and cast to float, like
        /// _nextLevelJumpScale.
        /// </summary>
        public float _curLevelJumpScale = 1f;

        public float _nextLevelJumpScale = 1f;

        /// <summary>
        /// 掉落的钻石、boss宝箱
        /// </summary>
        public List<GameObject> _dropKits = new List<GameObject>();

        /// <summary>
        /// 帧ID
        /// </summary>
        public List<SkillRelease> _castInfo = new List<SkillRelease>();

        /// <summary>
        /// Maps each BattleStateType to its single state object, built once by InitBattleStates;
        /// looking up a type not added there throws KeyNotFoundException.
        /// </summary>
        private Dictionary<BattleStateType, BattleFieldState> _fieldStateDictionary = new Dictionary<BattleStateType, BattleFieldState>();

        public void AddCast(int skillLv)
        {
            // Records a cast stamped with the current fixed-step frame counter; the argument is
            // stored in heroId. StartBattle clears the list.
            SkillRelease sr = new SkillRelease();
            sr.heroId = skillLv;
            sr.frameNum = _battleFrameSpeed;

            _castInfo.Add(sr);
        }

        public int FrameCount
        {
            get
            {
                // Advances only in frame-sync mode, one per 0.033-second step, and StartBattle
                // resets it to 0.
                return _battleFrameSpeed;
            }
        }

        // Update is called once per frame
        public void Update()
        {
            // Time.deltaTime is 0 while Time.timeScale is 0, which Pause() sets, so the whole
            // battle freezes while a dialog is shown.
            if (Time.deltaTime <= 0f)
            {
                return;
            }

            // Frame sync runs the simulation in fixed 0.033-second steps regardless of frame rate:
            // a 0.07-second frame runs two steps and carries about 0.004 seconds into the next
            // frame, while a 0.02-second frame may run none.
            if (_isFrameSync)
            {
                _currentTime += Time.deltaTime;

                // Stops early when _isPause is set, leaving the backlog in _currentTime to run
                // after resuming.
                while (_currentTime - _allTime >= 0.033f && !_isPause)
                {
                    _battleFrameSpeed++;
                    _allTime += 0.033f;

                    OrderedUpdate(0.033f);

                    // A step may turn frame sync off; the rest of the backlog is then not run, and
                    // later frames take the variable-time branch.
                    if (!_isFrameSync)
                    {
                        break;
                    }
                }
            }
            else
            {
                // Variable-step mode passes the raw frame time and does not advance the frame
                // counter.
                OrderedUpdate(Time.deltaTime);
            }
        }

        public void OrderedUpdate(float dt)
        {
            if (_curFieldState == null)//没状态
                return;
            UpdateState(dt);
        }

        /// <summary>
        /// 初始化战斗状态
        /// </summary>
        public void InitBattleStates()
        {
            // One state object per state type, each holding this manager; any type later passed to
            // SwitchState must be added here.
            _fieldStateDictionary.Add(BattleStateType.RESOURCES_LOAD, new ResourceLoadState(this));
            _fieldStateDictionary.Add(BattleStateType.BATTLE_PREPARE, new BattlePrepareState(this));
            _fieldStateDictionary.Add(BattleStateType.BATTLING, new BattlingState(this));
            _fieldStateDictionary.Add(BattleStateType.WAIT_FORWARD, new WaitingForwardState(this));
            _fieldStateDictionary.Add(BattleStateType.FORWARD_TO_NEXT, new BattleForwardToNextState(this));
            _fieldStateDictionary.Add(BattleStateType.CELEBRATE, new CelebrateState(this));
            _fieldStateDictionary.Add(BattleStateType.PAUSE, new PauseState(this));
            _fieldStateDictionary.Add(BattleStateType.RESULT, new ResultState(this));
            _fieldStateDictionary.Add(BattleStateType.END, new BattleEndState(this));
            _fieldStateDictionary.Add(BattleStateType.LAST_ATTACK_STATE, new LastAttackState(this));

            _stateInited = true;
        }

        /// <summary>
        /// 开始战斗
        /// </summary>
        public void StartBattle()
        {
            // Frame sync starts off each battle, and resetting both time accumulators keeps a
            // later sync run from replaying the previous battle's backlog.
            _isFrameSync = false;
            _allTime = 0;
            _currentTime = 0;

            // States, the event manager and the object pool are set up only on the first battle;
            // later battles reuse them.
            if (!_stateInited)
            {
                InitBattleStates();
                _eventManager = EventDelayManger.GetInstance();
                ObjectPoolManager.Init();
            }

            _battleFrameSpeed = 0;

            _eventManager.Close();

            _copyType = StaticData.CopyData._copyType;
            _curLevelJumpScale = (float)StaticData.CopyData.levelJumpScale;
            _nextLevelJumpScale = (float)StaticData.CopyData.nextLevelJumpScale;

            // The pvp objects are shown and their cover objects hidden on every start, whatever
            // the previous battle left.
            foreach (GameObject g in _pvpCharactors)
            {
                g.SetActive(true);
            }

            foreach (GameObject g in _hideHellow)
            {
                g.SetActive(false);
            }
            _battleUI.EnterBattle();

            //设置战斗主状态，启用update功能
            this.enabled = true;

            //切换状态为资源加载状态
            SwitchState(BattleStateType.RESOURCES_LOAD);

            // These resets run after RESOURCES_LOAD's Enter, because SwitchState enters
            // synchronously when _nextState is NONE, as EndBattle leaves it.
            _castInfo.Clear();
            _bossDropCount = 0;
        }

         public void EndBattle()
        {
            _eventManager.Close();
            // Every direct child of the manager is deactivated, which also hides their own
            // children.
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
            }
            // Drop kits still on the field are destroyed rather than collected, so no drop number
            // is added for them.
            if (_dropKits != null)
            {
                for (int i = 0; i < _dropKits.Count; i++)
                {
                    GameObject.Destroy(_dropKits[i]);
                }
                _dropKits.Clear();
            }
            _battleUI.ExitBattle();

            // Each state object clears its own data; the objects stay in the dictionary for the
            // next battle.
            foreach (var state in _fieldStateDictionary.Values)
            {
                state.Clear();
            }

            // Disabling the component stops Update until StartBattle enables it again.
            this.enabled = false;
            Resources.UnloadUnusedAssets();

            _eventManager.Close();

            // With all three state fields at NONE and no state object, the next SwitchState enters
            // its state at once instead of waiting for UpdateState.
            _oldState = BattleStateType.NONE;
            _curState = BattleStateType.NONE;
            _nextState = BattleStateType.NONE;
            _curFieldState = null;
        }

        public void SwitchState(BattleStateType state)
        {
            // Compares with the state object in effect; while a switch is still pending, that is
            // the old state.
            if (_curFieldState != null && _curFieldState.mState == state)//状态没变
                return;

            // With nothing entered yet, the state is entered synchronously and all three fields
            // agree, so UpdateState simply updates it from the next tick.
            if (_nextState == BattleStateType.NONE)
            {
                _nextState = state;
                _curFieldState = _fieldStateDictionary[state];
                _curFieldState.Enter();
                _oldState = state;
            }
            // Otherwise only the request is recorded: UpdateState leaves the old state on the next
            // tick and enters this one on the tick after. If SwitchState is called twice before
            // then, only the last requested state is entered.
            _curState = state;
        }

        /// <summary>
        /// 更新状态机
        /// </summary>
        private void UpdateState(float dt)
        {
            // First step of a switch: the previous state's Leave runs and no state updates this
            // tick.
            if (_oldState != _curState)//外部改变状态
            {
                _fieldStateDictionary[_oldState].Leave();
                _oldState = _curState;

                return;
            }

            // Second step, on the following tick: the requested state's Enter runs, again without
            // an update; its OrderedUpdate starts the tick after.
            if (_nextState != _curState)//切换状态
            {
                _nextState = _curState;
                _curFieldState = _fieldStateDictionary[_curState];
                _curFieldState.Enter();
                return;
            }

            if (_curFieldState != null)
                _curFieldState.OrderedUpdate(dt);
        }

        /// <summary>
        /// 生成粒子特效
        /// </summary> 
        public void CreateParticlePref(Transform parent, out GameObject obj, string path)
        {
            // Overload that passes true for the clip's scale flag.
            CreateParticlePref(parent, out obj, path, true);
        }

        public void CreateParticlePref(Transform parent, out GameObject obj, string path, bool scale)
        {
            // Each call creates a new instance of the shared particle prefab, names it after the
            // clip path and loads that clip into its UniParticalTool before handing it to the
            // pool.
            obj = Instantiate(_particleRef) as GameObject;
            obj.name = path;
            obj.GetComponent<UniParticalTool>().SetClip(path, scale);

            obj.transform.parent = parent;
            obj.transform.localScale = Vector3.one;
            
            ObjectPoolManager.New(obj);
        }

       public GameObject SpawnParticleWorld(GameObject prefab)
        {
            // Takes an instance from the pool, copies the prefab's name onto it, moves it under
            // the particle container and activates it; positioning is left to the caller.
            var obj = ObjectPoolManager.Spawn(prefab);
            obj.name = prefab.name;
            obj.transform.parent = _particleContainer.transform;
            obj.SetActive(true);

            return obj;
        }

        /// <summary>
        /// 生成文字飘字
        /// </summary>
        /// <returns>The word tip.</returns>
        public WordsTip SpawnWordTip()
        {
            // Pooled word tip placed under the tip container with unit scale and activated before
            // its WordsTip component is returned.
            var ob = ObjectPoolManager.Spawn(_wordTipRef);
            ob.transform.parent = _battleTipContainer;
            ob.transform.localScale = Vector3.one;
            WordsTip script = ob.GetComponent<WordsTip>();
            ob.SetActive(true);

            return script;
        }

        /// <summary>
        /// 组距离
        /// </summary>
        public float GetDistance(float xSource, float rSource, float xTarget, float rTarget)
        {
            // Edge-to-edge gap along x only: centre distance minus both radii, negative when the
            // two overlap. For x 0 and 300 with radii 50 and 40 the result is 210.
            float distance = Mathf.Abs(xSource - xTarget);
            return distance - (rSource + rTarget);
        }

        /// <summary>
        /// 得到最近的人,world坐标
        /// </summary>
        public BattleCharactor GetNeareast(BattleCharactor self, CampType type, out float dis)
        {
            // Searches the given camp for the unit with the smallest edge gap to self from
            // GetDistance; an unsupported camp gives null with dis 0.
            List<BattleCharactor> cs;
            if (type == CampType.PLAYER)
                cs = _playerCharactors;
            else if (type == CampType.RIVAL)
                cs = _rivalCharactors;
            else
            {
                dis = 0;
                return null;
            }

            BattleCharactor ret = null;
            float x = self.centerPos.x;
            float z = self.centerPos.z;
            float r = self.radius;

            float min = float.MaxValue;
            float minDisZ = min;
            for (int i = 0; i < cs.Count; i++)
            {
                // Self and units that are dead, fake or clones that do not attack are never
                // chosen.
                if (self == cs[i] || cs[i].isDead || cs[i].isFake || cs[i].isClonePlayNoAttack)
                    continue;

                float distance = GetDistance(x, r, cs[i].centerPos.x, cs[i].radius);
                // On a near-equal gap the unit closer in z wins; otherwise a strictly smaller gap
                // replaces the current pick and resets the z reference.
                if (Mathf.Approximately(min, distance))
                {
                    float disZ = Mathf.Abs(z - cs[i].centerPos.z);
                    if (disZ < minDisZ)
                    {
                        min = distance;
                        minDisZ = disZ;
                        ret = cs[i];
                    }
                }
                else if (distance < min)
                {
                    min = distance;
                    minDisZ = Mathf.Abs(z - cs[i].centerPos.z);
                    ret = cs[i];
                }
            }

            // With no eligible unit, ret stays null and dis is float.MaxValue.
            dis = min;
            return ret;
        }

        /// <summary>
        /// 得到最近的人,world坐标
        /// </summary>
        public BattleCharactor GetFast(BattleCharactor self, CampType type)
        {
            // Counterpart of GetNeareast that keeps the largest edge gap, the farthest eligible
            // unit along x, with the same z tie-break; returns null when none qualifies or the
            // camp is unsupported.
            List<BattleCharactor> cs;
            if (type == CampType.PLAYER)
                cs = _playerCharactors;
            else if (type == CampType.RIVAL)
                cs = _rivalCharactors;
            else
                return null;

            BattleCharactor ret = null;
            float x = self.centerPos.x;
            float z = self.centerPos.z;
            float r = self.radius;

            float min = float.MinValue;
            float minDisZ = min;
            for (int i = 0; i < cs.Count; i++)
            {
                if (self == cs[i] || cs[i].isDead || cs[i].isFake || cs[i].isClonePlayNoAttack)
                    continue;

                float dis = GetDistance(x, r, cs[i].centerPos.x, cs[i].radius);
                if (Mathf.Approximately(min, dis))
                {
                    float disZ = Mathf.Abs(z - cs[i].centerPos.z);
                    if (disZ < minDisZ)
                    {
                        min = dis;
                        minDisZ = disZ;
                        ret = cs[i];
                    }
                }
                else if (dis > min)
                {
                    min = dis;
                    minDisZ = Mathf.Abs(z - cs[i].centerPos.z);
                    ret = cs[i];
                }
            }

            return ret;
        }
        

        public BattleCharactor GetHpLeast(BattleCharactor source, CampType campType)
        {
            // Overload that lets self be returned.
            return GetHpLeast(source, campType, false);
        }

        /// <summary>
        /// 随机获取一个载入地图的角色
        /// </summary>
        /// <param name="campType">需要查找的阵营</param>
        /// <returns></returns>
        public BattleCharactor GetRandom(CampType campType)
        {
            //我方阵容
            List<BattleCharactor> enemys;
            if (campType == CampType.PLAYER)
            {
                enemys = _playerCharactors;
            }
            //敌方阵容/Boss
            else if (campType == CampType.RIVAL)
            {
                enemys = _rivalCharactors;
            }
            else
                return null;
            
            //填充可选目标索引
            List<int> idxList = new List<int>();
            // Only living, real, attacking units are candidates; their indexes are collected so
            // the random draw covers just those.
            for (int i = 0; i < enemys.Count; i++)
            {
                if (!enemys[i].isDead && !enemys[i].isFake && !enemys[i].isClonePlayNoAttack)
                    idxList.Add(i);
            }

            //如果可选列表有可选择项
            if (idxList.Count > 0)
            {
                // The index comes from BattleRandom, the same random source the drop layout uses.
                int r = BattleRandom.Range(0, idxList.Count);
                return enemys[idxList[r]];
            }
            // null when the camp has no eligible unit or is neither PLAYER nor RIVAL.
            return null;
        }

        public BattleCharactor GetMostNeedAnger(CampType campType)
        {
            List<BattleCharactor> enemys;
            if (campType == CampType.PLAYER)
            {
                enemys = _playerCharactors;
            }
            else if (campType == CampType.RIVAL)
            {
                enemys = _rivalCharactors;
            }
            else
                return null;

            // Picks the unit with the smallest positive gap between ultimateAnger and
            // currentAnger, so a unit already at its ultimate value is skipped and the gap must be
            // under 1001. Ties keep the earlier unit; gaps 300 and 120 pick the 120 unit.
            float minAnger = 1001;
            BattleCharactor retCharactor = null;
            foreach (BattleCharactor e in enemys)
            {
                if (e != null && !e.isDead && !e.isFake && e.currentAnger != e.ultimateAnger && e.ultimateAnger - e.currentAnger < minAnger)
                {
                    minAnger = e.ultimateAnger - e.currentAnger;
                    retCharactor = e;
                }
            }

            return retCharactor;
        }

        /// <summary>
        /// 得到血量最低的目标
        /// </summary>
        public BattleCharactor GetHpLeast(BattleCharactor self, CampType campType, bool excludeMyself)
        {
            // BOTH copies the player and rival lists into a new list so both camps are searched;
            // any other unsupported camp returns null.
            List<BattleCharactor> characers;
            if (campType == CampType.PLAYER)
            {
                characers = _playerCharactors;
            }
            else if (campType == CampType.RIVAL)
            {
                characers = _rivalCharactors;
            }
            else if(campType == CampType.BOTH)
            {
                characers = new List<BattleCharactor>();
                characers.AddRange(_playerCharactors);
                characers.AddRange(_rivalCharactors);
            }
            else 
                return null;

            BattleCharactor retCharactor = null;
            double leastHp = double.MaxValue;
            for (int i = 0; i < characers.Count; i++)
            {
                if (excludeMyself && self == characers[i])
                    continue;
                if (characers[i].isDead || characers[i].isFake || characers[i].isClonePlayNoAttack)
                    continue;

                // The strict comparison keeps the first unit among those with equal lowest HP.
                if (leastHp > characers[i].currentHp)
                {
                    leastHp = characers[i].currentHp;
                    retCharactor = characers[i];
                }
            }

            return retCharactor;
        }

        public BattleCharactor GetRangeHpRadioLeast(BattleCharactor sourceCharactor, CampType campType,
            float range_x, float range_z)
        {
            return GetRangeHpRadioLeast(sourceCharactor, campType, range_x, range_z, false);
        }
        public BattleCharactor GetRangeHpRadioLeast(BattleCharactor sourceCharactor, CampType campType, 
            float range_x, float range_z, bool excludeMyself)
        {
            // Candidates come from GetCharactorByRange, which already drops dead, fake and
            // non-attacking clone units.
            var characters = GetCharactorByRange(range_x, range_z, campType);

            BattleCharactor retCharactor = null;
            float leastHpRadio = 2.147483647E+09f;
            for (int i = 0; i < characters.Count; i++)
            {
                if (excludeMyself && sourceCharactor == characters[i])
                    continue;

                // HP ratio is currentHp over maxHp, so 300 of 1200 gives 0.25 and beats a unit at
                // 0.5. Ties keep the earlier unit; null when the range holds no candidate.
                float hpRadio = characters[i].currentHp / (float)characters[i].maxHp;
                if (leastHpRadio > hpRadio)
                {
                    leastHpRadio = hpRadio;
                    retCharactor = characters[i];
                }
            }

            return retCharactor;
        }

        public BattleCharactor GetHighestIntel(BattleCharactor self, CampType campType, bool includeMyself)
        {
            // Returns the eligible unit with the highest intelligence; since the start value is 0,
            // a unit is chosen only if its intelligence is above 0, and ties keep the earlier
            // unit.
            var characteres = GetCharactorsByCamp(campType);

            BattleCharactor ret = null;
            float mostInt = 0;
            foreach (var ch in characteres)
            {
                if(!includeMyself && self == ch)
                    continue;

                if (ch.intelligence > mostInt)
                {
                    mostInt = ch.intelligence;
                    ret = ch;
                }
            }

            return ret;
        }

        public BattleCharactor GetHighestIntel(BattleCharactor self, CampType campType)
        {
            // Overload that never returns self.
            return GetHighestIntel(self, campType, false);
        }

        public BattleCharactor GetHpRatioLeast(BattleCharactor self, CampType campType)
        {
            return GetHpRatioLeast(self, campType, false);
        }

        /// <summary>
        /// 得到最少HP比例的目标
        /// </summary>
        public BattleCharactor GetHpRatioLeast(BattleCharactor self, CampType campType, bool excludeMyself)
        {
            // Same selection as GetHpLeast but compares currentHp/maxHp and only accepts PLAYER or
            // RIVAL.
            List<BattleCharactor> characers;
            if (campType == CampType.PLAYER)
            {
                characers = _playerCharactors;
            }
            else if (campType == CampType.RIVAL)
            {
                characers = _rivalCharactors;
            }
                else 
                return null;

            BattleCharactor retCharactor = null;
            float leastHpRatio = 2.147483647E+09f;
            for (int i = 0; i < characers.Count; i++)
            {
                if (excludeMyself && self == characers[i])
                    continue;
                if (characers[i].isDead || characers[i].isFake || characers[i].isClonePlayNoAttack)
                    continue;

                float hpRatio = characers[i].currentHp / (float)characers[i].maxHp;
                if (leastHpRatio > hpRatio)
                {
                    leastHpRatio = hpRatio;
                    retCharactor = characers[i];
                }
            }

            return retCharactor;
        }

        public bool HasEnemyInBattle(BattleCharactor self, CampType campType)
        {
            // True as soon as one unit other than self is alive, real and attacking; false for an
            // unsupported camp or an empty list.
            List<BattleCharactor> cs;
            if (campType == CampType.PLAYER)
                cs = _playerCharactors;
            else if (campType == CampType.RIVAL)
                cs = _rivalCharactors;
            else
                return false;

            for (int i = 0; i < cs.Count; i++)
            {
                if (self == cs[i])
                    continue;

                if (!cs[i].isDead && !cs[i].isFake && !cs[i].isClonePlayNoAttack)
                    return true;
            }

            return false;
        }

        public List<BattleCharactor> GetCharactorByRange(float x, float z, CampType campType)
        {
            // x is the area's centre and z is passed as GetDistance's target radius, so a unit is
            // included when |centerPos.x - x| is at most radius + z. Example: a unit at 500 with
            // radius 40, x 400 and z 80 gives 100 - 120 = -20, so it is in range.
            List<BattleCharactor> battleCharactors = new List<BattleCharactor>();

            // BOTH gathers players first, then rivals.
            if (campType == CampType.PLAYER || campType == CampType.BOTH)
            {
                foreach (BattleCharactor chara in _playerCharactors)
                {
                    if (chara.isDead || chara.isFake || chara.isClonePlayNoAttack)
                        continue;
                    if (GetDistance(chara.centerPos.x, chara.radius, x, z) <= 0)
                        battleCharactors.Add(chara);
                }
            }
            if (campType == CampType.RIVAL || campType == CampType.BOTH)
            {
                foreach (BattleCharactor chara in _rivalCharactors)
                {
                    if (chara.isDead || chara.isFake || chara.isClonePlayNoAttack)
                        continue;
                    if (GetDistance(chara.centerPos.x, chara.radius, x, z) <= 0)
                        battleCharactors.Add(chara);
                }
            }
            return battleCharactors;
        }

        /// <summary>
        /// 英雄死亡
        /// </summary>
        public void OnCharactorDead(BattleCharactor dead, BattleCharactor fromCharactor)
        {
            //战斗之前或者胜利之后， 不触发以下逻辑
            if (_curFieldState.mState != BattleStateType.BATTLING)
                return;

            if (dead._campType == CampType.RIVAL)
            {
                //客户端控制的掉落
                if (_copyType == CopyType.LEVEL || _copyType == CopyType.ELITE || _copyType == CopyType.CAVERN || _copyType == CopyType.TRIAL)
                {
                    // Money, per-hero chest drops and, for bosses, the once-per-battle boss chest
                    // set are all created before the battling state handles the death.
                    DropMoney(dead);
                    DropBoxById(dead);
                    if (dead._data.isBoss)
                        DropBossBox(dead);
                }
            }

            ((BattlingState)_curFieldState).OnCharactorDead(dead);
        }

        public void DropBossBox(BattleCharactor dead)
        {
            // Only the first boss death in a battle drops the chest set; later boss deaths drop
            // nothing here until StartBattle resets the counter.
            if (_bossDropCount == 0)
            {
                _bossDropCount++;

                // Each entry maps a kit id to a count, and every single kit becomes its own chest
                // object.
                var dict = StaticData.DropData._dropKit;
                if (dict != null && dict.Count > 0)
                {
                    // Kits are laid out from a random start sx with a random spacing: local x 0
                    // and a draw of 100 give sx -100, and a spacing of 90 puts three kits at -100,
                    // -10 and 80. idx keeps counting across entries so kits never share a slot.
                    float sx = this.transform.localPosition.x - BattleRandom.OtherRange(-250f, 250f);
                    float sx_ = BattleRandom.OtherRange(80f, 115f);

                    int idx = 0;
                    foreach (var putqu in dict)
                    {
                        for (int i = 0; i < putqu.Value; ++i)
                        {
                            GameObject b_BattleBoxRef = Instantiate(_monsterDropKitRef) as GameObject;
                            b_BattleBoxRef.transform.parent = _battleRoot;
                            Vector3 pos = dead.GetPoint(BufferPositionType.BODY);
                            // Chests start at the dead unit's body point, moved to a fixed z of
                            // -280.
                            pos.z = -280f;
                            b_BattleBoxRef.transform.localPosition = pos;
                            b_BattleBoxRef.transform.localScale = Vector3.one;
                            DropKit drop = b_BattleBoxRef.GetComponent<DropKit>();
                            // Tracked in _dropKits so EndBattle can destroy uncollected chests and
                            // DropBoxFlyToTarget can remove collected ones.
                            _dropKits.Add(b_BattleBoxRef);
                            drop.SetDropData(putqu.Key, _dropKitUiRef.transform, sx + idx * sx_);

                            ++idx;
                        }
                    }
                }
            }
        }

        public void DropMoney(BattleCharactor dead)
        {
            // The amount comes from copy data by the dead unit's hero id; zero or less adds
            // nothing to the UI.
            int count = StaticData.CopyData.GetEnemyDropMoney((int)dead._heroId);
            if (count > 0)
            {
                _battleUI.AddDropMoney(count);
            }
        }

        public void DropBoxById(BattleCharactor dead)
        {
            // One chest per drop entry configured for this hero id, laid out like DropBossBox; the
            // index restarts each call, so each death starts its own row.
            var drops = StaticData.DropData.GetHeroDrops((int)dead._heroId);
            if (drops == null || drops.Count <= 0)
                return;

            float sx = this.transform.localPosition.x - BattleRandom.OtherRange(-250f, 250f);
            float sx_ = BattleRandom.OtherRange(80f, 115f);

            for (int i = 0; i < drops.Count; i++)
            {
                DictCopyDrop drop = drops[i];

                GameObject b_BattleBoxRef = Instantiate(_monsterDropKitRef) as GameObject;
                b_BattleBoxRef.transform.parent = _battleRoot;
                Vector3 pos = dead.GetPoint(BufferPositionType.BODY);
                pos.z = -280f;
                b_BattleBoxRef.transform.localPosition = pos;
                b_BattleBoxRef.transform.localScale = Vector3.one;
                DropKit script_1 = b_BattleBoxRef.GetComponent<DropKit>();
                _dropKits.Add(b_BattleBoxRef);
                script_1.SetDropData(drop.kitId, _dropKitUiRef.transform, sx + i * sx_);
            }
        }

        public List<BattleCharactor> GetCharactorsByCamp(CampType campType)
        {
            // Living, real, attacking units: players for PLAYER or BOTH, rivals for every camp
            // except PLAYER, so BOTH lists players first.
            List<BattleCharactor> ret = new List<BattleCharactor>();

            if (campType == CampType.PLAYER || campType == CampType.BOTH)
            {
                foreach (var ch in _playerCharactors)
                {
                    if (!ch.isDead && !ch.isFake && !ch.isClonePlayNoAttack)
                        ret.Add(ch);
                }
            }
            if (campType != CampType.PLAYER)
            {
                foreach (var ch in _rivalCharactors)
                {
                    if (!ch.isDead && !ch.isFake && !ch.isClonePlayNoAttack)
                        ret.Add(ch);
                }
            }

            return ret;
        }

        public int GetCampSurpluseCount(CampType campType)
        {
            // PLAYER counts players and any other camp counts rivals; unlike the target queries,
            // fake and clone units are counted too.
            int count = 0;
            if (campType == CampType.PLAYER)
            {
                foreach (var player in _playerCharactors)
                {
                    // Counts units that are not flagged dead and still have logic HP above 0,
                    // that is, units still standing.
                    if (!player.isDead && player.logicHp > 0)
                        count++;
                }
            }
            else
            {
                foreach (var rival in _rivalCharactors)
                {
                    if (!rival.isDead && rival.logicHp > 0)
                        count++;
                }
            }

            return count;
        }

        public bool IsOver()
        {
            //判断Enemy是否死亡
            bool allRivalDead = false;
            // A rival counts as standing when it is not flagged dead or still has logicHp above 0;
            // the flag is set on the first such rival.
            for (int i = 0; i < _rivalCharactors.Count; i++)
            {
                if (!_rivalCharactors[i].isDead || _rivalCharactors[i].logicHp > 0)
                {
                    allRivalDead = true;
                    break;
                }
            }
            // No standing rival, which includes an empty rival list, means the player has won;
            // this check runs first, so if both camps are down the result is a win.
            if (!allRivalDead)
            {
                _playerWin = true;
                return true;
            }

            //判断Player是否死亡
            bool allPlayerDead = false;
            for (int i = 0; i < _playerCharactors.Count; i++)
            {
                if (!_playerCharactors[i].isDead || _playerCharactors[i].logicHp > 0)
                {
                    allPlayerDead = true;
                    break;
                }
            }
            // No standing player ends the battle as a loss; with units standing on both sides the
            // battle goes on and _playerWin is left unchanged.
            if (!allPlayerDead)
            {
                _playerWin = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 初始化战斗位置
        /// </summary>
        public void InitPosition()
        {
            // Player units take slot i's position and sort type by list index; the slot tables
            // have five entries, matching HeroCountPerCamp.
            for (int i = 0; i < _playerCharactors.Count; i++)
            {
                _playerCharactors[i].centerPos = _playerPosition[i];
                _playerCharactors[i].sortPosType = _sortPosition[i];
            }

            // Rivals are placed only when there are at most HeroCountPerCamp of them; larger
            // groups keep whatever centerPos they already have.
            if (_rivalCharactors.Count <= HeroCountPerCamp)
            {
                if (_copyType == CopyType.WORLD_BOSS)
                {
                    // A lone world boss stands at a fixed spot with sort type 6; any other
                    // world-boss count uses the normal rival slots.
                    if (_rivalCharactors.Count == 1)
                    {
                        _rivalCharactors[0].centerPos = new Vector3(740, 0, 210);
                        _rivalCharactors[0].sortPosType = 6;
                        return;
                    }
                }

                for (int i = 0; i < _rivalCharactors.Count; i++)
                {
                    _rivalCharactors[i].centerPos = _rivalPosition[i];
                    // Rival sort types come from the second half of _sortPosition.
                    _rivalCharactors[i].sortPosType = _sortPosition[i + HeroCountPerCamp];
                }
            }
        }

        /// <summary>
        /// 坐标偏移量
        /// </summary>
        /// <param name="sumCount">对方总人数</param>
        public void CalculateExtentPosition(int sumCount)
        {
            // Builds per-unit offsets into _copyPos: x spreads 320 evenly over sumCount units, so
            // 5 units give 0, 80, 160, 240 and 320.
            _copyPos = new List<Vector3>(sumCount);

            float dist_x = 320f / (sumCount - 1);
            for (int i = 0; i < sumCount; ++i)
            {
                Vector3 offsetPos = new Vector3();

                offsetPos.x = dist_x * i;

                // Odd indexes use y OddOffsetY and z EvenOffsetZ, while even indexes use
                // BackOffsetEvenZ for both y and z, so the row alternates up and down.
                if ((i & 1) == 1)
                {
                    offsetPos.y = OddOffsetY;
                    offsetPos.z = EvenOffsetZ;
                }
                else
                {
                    offsetPos.y = BackOffsetEvenZ;
                    offsetPos.z = BackOffsetEvenZ;
                }

                _copyPos.Add(offsetPos);
            }
        }

        public void ClearCharactors(CampType type)
        {
            // Each unit releases its objects and resources before its GameObject is destroyed; the
            // list is cleared afterwards so queries stop seeing them.
            if (type == CampType.PLAYER || type == CampType.BOTH)
            {
                foreach (BattleCharactor bc in _playerCharactors)
                {
                    bc.ClearObj();
                    bc.UnloadResource();
                    Destroy(bc.gameObject);
                }

                _playerCharactors.Clear();
            }

            if (type == CampType.RIVAL || type == CampType.BOTH)
            {
                foreach (BattleCharactor bc in _rivalCharactors)
                {
                    bc.ClearObj();
                    bc.UnloadResource();
                    Destroy(bc.gameObject);
                }

                _rivalCharactors.Clear();
            }

            // The shared audio buffer is unloaded only when both camps are cleared and _levelIndex
            // has reached the copy's level count.
            if (type == CampType.BOTH && _audioBuffer != null && _levelIndex >= StaticData.CopyData.levelCount)
            {
                _audioBuffer.UnloadResource();
            }
        }

        public void ClearCharactorsWithoutIndex(List<int> indexs)
        {
            // Keeps only the rivals whose list indexes appear in indexs and destroys the rest; an
            // empty list destroys every rival. The walk below expects indexes in ascending order.
            if (indexs.Count == 0)
            {
                foreach (BattleCharactor bc in _rivalCharactors)
                {
                    bc.ClearObj();
                    bc.UnloadResource();
                    Destroy(bc.gameObject);
                }

                _rivalCharactors.Clear();
                return;
            }

            int count = 0;
            // First pass walks the rivals against the next kept index: a smaller position is
            // destroyed and nulled, an equal one advances count. With indexs [1,3] and 5 rivals it
            // destroys 0 and 2, then breaks at 3 with count 2.
            for (int i = 0; i < _rivalCharactors.Count; i++)
            {
                if (i < indexs[count])
                {
                    BattleCharactor bc = _rivalCharactors[i];
                    bc.ClearObj();
                    bc.UnloadResource();
                    Destroy(bc.gameObject);

                    _rivalCharactors[i] = null;
                }
                else
                {
                    count++;
                    if (count >= indexs.Count) break;
                }
            }

            // Second pass destroys everything after the last kept index, only index 4 in that
            // example.
            for (int i = indexs[count - 1] + 1; i < _rivalCharactors.Count; i++)
            {
                BattleCharactor bc = _rivalCharactors[i];
                bc.ClearObj();
                bc.UnloadResource();
                Destroy(bc.gameObject);

                _rivalCharactors[i] = null;
            }

            // Nulls are removed last so indexes stay stable during both passes; i-- rechecks the
            // position that RemoveAt shifted down. The example leaves the former rivals 1 and 3.
            for (int i = 0; i < _rivalCharactors.Count; i++)
            {
                if (_rivalCharactors[i] == null)
                {
                    _rivalCharactors.RemoveAt(i--);
                }
            }
        }

        public void Pause()
        {
            // Freezes the whole battle: Time.timeScale 0 makes Update return early, and _isPause
            // also stops the frame-sync loop; Resume undoes both.
            _isPause = true;
            Time.timeScale = 0;
        }

        public void Pause(BattleCharactor attacker)
        {
            // Freezes every living unit except the attacker so its action can play; player units
            // already casting an ultimate keep running, while for rivals only the dead check
            // applies.
            foreach (BattleCharactor c in _playerCharactors)
            {
                if (!c.isDead && !c.IsUltimateCasting() && c != attacker)
                {
                    c.Pause();
                }
            }

            foreach (BattleCharactor c in _rivalCharactors)
            {
                if (!c.isDead && c != attacker)
                {
                    c.Pause();
                }
            }

            // Any pending Continue is deleted first so only one is scheduled.
            if (_pauseEvent != null)
            {
                _eventManager.Delete(_pauseEvent);
            }

            if (_pauseEvent != null)
            {
                _eventManager.Delete(_pauseEvent);
            }

            // Continue runs after the attacker's skill maxDamageFrame, counted by the event
            // manager; meanwhile the battle UI tint is dimmed to 0.3 grey.
            _pauseEvent = _eventManager.CreateEvent(Continue, attacker._skillInfo.maxDamageFrame);
            _battleUI.detailColor = new Color(0.3f, 0.3f, 0.3f);
        }

        public void Resume()
        {
            _isPause = false;

            // Restores the time scale chosen by the auto button: 1.5 in AUTO2, otherwise normal
            // speed.
            if (_battleUI._autoButton._autoState == AutoState.AUTO2)
            {
                Time.timeScale = 1.5f;
            }
            else
            {
                Time.timeScale = 1;
            }
        }

        public void Continue()
        {
            // Resumes every unit in both camps, including those Pause(attacker) skipped, and
            // restores the white UI tint.
            foreach (BattleCharactor c in _playerCharactors)
            {
                c.Resume();
            }

            foreach (BattleCharactor c in _rivalCharactors)
            {
                c.Resume();
            }
            _battleUI.detailColor = Color.white;
        }

        public void DropBoxFlyToTarget(GameObject boxObj)
        {
            // A collected kit leaves the tracking list before it is destroyed and adds one to the
            // UI's drop number.
            _dropKits.Remove(boxObj);
            Destroy(boxObj);
            _battleUI.AddDropNumber(1);
        }

        public void ShowBattleWord(Texture2D word)
        {
            _battleUI._battleWord.ShowWord(word);
        }

        public void ShowDialog()
        {
            // Reads entry _levelIndex - 1 of levelStories, so level 1 reads entry 0.
            List<DictCopyLevelStory> stories = StaticData.CopyData.levelStories[_levelIndex - 1];
            ShowBattleDialog(stories);
        }

        public void ShowBattleDialog(List<DictCopyLevelStory> stories)
        {
            // The battle is frozen while the dialog shows, and Resume is passed as the callback
            // that unfreezes it.
            Pause();
            _battleUI._battleDialog.Show(stories, Resume);
        }

        public static BattleManager GetInstance()
        {
            // Searches the scene for the object tagged BattleManager on every call.
            GameObject battleObject = GameObject.FindWithTag("BattleManager");
            return battleObject.GetComponent<BattleManager>();
        }


        private void AddPropToBattleCharactorDirectly(BattleCharactor battleCharactor, int key, float value)
        {
            // Converts a flat relationship value to the stat's own scale before applying it:
            // accuracy times 0.005, physical reduction and damage threshold times 0.01, ult_cd
            // times 10; the other listed keys pass unchanged. Example: 20 for key 17 becomes 0.1.
            if (battleCharactor == null)
            {
                return;
            }

            float realValue = value;
            switch (key)
            {
                case 3://strength
                case 4://agility
                case 5://intelligence
                case 6://speed
                case 7://def_p
                case 8://res_p
                case 9://atk_speed
                case 10://hp
                case 11://atk_p
                case 12://crit_p
                case 14://atk_physic
                case 15://atk_magic
                case 18://crit_d
                case 19://def_dispel
                case 20://atk_dispel
                    realValue = value;
                    break;
                case 17: //acc_p
                    realValue = value * 0.005f;
                    break;
                case 23: //physic_rein
                    realValue = value * 0.01f;
                    break;
                case 83: //ult_cd
                    realValue = value * 10f;
                    break;
                case 111://dmg_thld
                    realValue = value * 0.01f;
                    break;
                // Unlisted keys keep the raw value, and AddPropToBattleCharactor then ignores
                // them.
                default:
                    break;
            }

            AddPropToBattleCharactor(battleCharactor, key, realValue);
        }

        private void AddPropToBattleCharactorByPercent(CharactorData hero, BattleCharactor battleCharactor, int key, float value)
        {
            // Percent bonuses scale the hero's base data, not the battle unit's current values;
            // without hero data nothing is applied.
            if (hero == null || battleCharactor == null)
            {
                return;
            }

            // Stays 0 for unlisted keys, so they add nothing. Example: strength 200 and value 0.1
            // add 20 strength.
            float realValue = 0.0f;
            switch (key)
            {
                case 3: //strength
                    realValue = hero.strength * value;
                    break;
                case 4://agility
                    realValue = hero.agility * value;
                    break;
                case 5://intelligence
                    realValue = hero.intelligence * value;
                    break;
                case 10://hp
                    realValue = (float)(hero.hp * value);
                    break;
                case 14://atk_physic
                    realValue = hero.atk_p * value;
                    break;
                case 15://atk_magic
                    realValue = hero.atk_d * value;
                    break;
                case 6://speed
                    realValue = hero.speed * value;
                    break;
                case 11://atk_p
                    realValue = hero.atk_p_pe * value;
                    break;
                case 8://res_p
                    realValue = hero.res_p * value;
                    break;
                case 18://crit_d
                    realValue = hero.crit_d * value;
                    break;
                case 7://def_p
                    realValue = hero.def_p * value;
                    break;
                case 12://crit_p
                    realValue = hero.crit_p * value;
                    break;
                case 9://atk_speed
                    realValue = hero.atk_speed * value;
                    break;
                case 19://def_dispel
                    realValue = hero.def_dispel * value;
                    break;
                case 20://atk_dispel
                    realValue = hero.atk_dispel * value;
                    break;
                case 17: //acc_p
                    realValue = hero.acc_p * value;
                    break;
                case 23: //physic_rein
                    realValue = hero.physic_rein * value;
                    break;
                case 83: //ult_cd
                    realValue = hero.ult_cd * value;
                    break;
                case 111://dmg_thld
                    realValue = hero.dmg_thld * value;
                    break;
                default:
                    break;
            }

            AddPropToBattleCharactor(battleCharactor, key, realValue);
        }

        private void AddPropToBattleCharactor(BattleCharactor battleCharactor, int key, float realValue)
        {
            // Applies an already scaled value to the stat for key: some stats go through
            // AddIncrement on their stat objects, others are added directly; unknown keys do
            // nothing.
            switch (key)
            {
                case 3:
                    battleCharactor.AddStrength(realValue);
                    break;
                case 4:
                    battleCharactor.AddAgility(realValue);
                    break;
                case 5:
                    battleCharactor.AddIntlligence(realValue);
                    break;
                case 10:
                    // The HP bonus raises maximum and current HP by the same amount, so a unit at
                    // full HP stays full.
                    battleCharactor.maxHp += realValue;
                    battleCharactor.currentHp += realValue;
                    break;
                case 14:
                    // Attack values are truncated to int, so 12.9 adds 12.
                    battleCharactor.currentAtk += (int)realValue;
                    break;
                case 15:
                    battleCharactor.currentSkey += (int)realValue;
                    break;
                case 6:
                    battleCharactor.currentMoveSpeed.AddIncrement(realValue);
                    break;
                case 11:
                    battleCharactor.currentAtkPercent.AddIncrement(realValue);
                    break;
                case 8:
                    battleCharactor.currentResist_p.AddIncrement(realValue);
                    break;
                case 18:
                    battleCharactor.currentCritDamagePercent += realValue;
                    break;
                case 7:
                    battleCharactor.currentDefPercent.AddIncrement(realValue);
                    break;
                case 12:
                    battleCharactor.currentCriPercent.AddIncrement(realValue);
                    break;
                case 9:
                    battleCharactor.currentAtkSpeedPercent.AddIncrement(realValue);
                    break;
                case 19:
                    battleCharactor.currentDispelDef += realValue;
                    break;
                case 17:
                    battleCharactor.currentAccurancy += realValue;
                    break;
                case 20:
                    battleCharactor.currentDispelAtk.AddIncrement(realValue);
                    break;
                case 23:
                    battleCharactor.currentPhysicalReduction += realValue;
                    break;
                case 83:
                    battleCharactor.currentArtifact += realValue;
                    break;
                case 111:
                    battleCharactor.damageThreshold += realValue;
                    break;
                default:
                    break;
            }
        }

        public BattleCharactor GetBattleCharactorById(List<BattleCharactor> battleCharactors, int hereId)
        {
            // Returns the first unit whose charId matches, or null.
            BattleCharactor retCharactor = null;
            foreach (BattleCharactor temp in battleCharactors)
            {
                if (temp.charId == hereId)
                {
                    retCharactor = temp;
                    break;
                }
            }
            return retCharactor;

        }

        /// <summary>
        /// 计算羁绊的加成</summary>
        /// <param name="camp">我方5英雄</param>
        /// <param name="allHeroList">我方拥有的英雄</param>
        public void CalculateRelationShip(List<BattleCharactor> camp, List<CharactorData> allHeroList)
        {
            //只取出玩家英雄
            List<BattleCharactor> onlyCamp = new List<BattleCharactor>();
            // Immortal units neither receive bonuses nor count toward a relationship's required
            // heroes.
            foreach (var hero in camp)
            {
                if(hero._data.isImmortal)
                    continue;
                onlyCamp.Add(hero);
            }

            foreach (BattleCharactor battleCharactor in onlyCamp)
            {
                int id = battleCharactor.charId;
                // Heroes with no relationship entries are skipped.
                if (!RelationData.heroRelations.ContainsKey(id))
                {
                    continue;
                }

                List<RelationData> relationDatas = RelationData.heroRelations[id];
                //羁绊标签
                foreach (RelationData data in relationDatas)
                {
                    // A relationship is active only when every required hero id belongs to a
                    // non-immortal unit in the camp.
                    List<int> config = data.GetAllNeedHeroId();

                    bool isActive = true;
                    foreach (int c in config)
                    {
                        if (GetBattleCharactorById(onlyCamp, c) == null)
                        {
                            isActive = false;
                            break;
                        }
                    }
                    //羁绊条件符合
                    if (isActive)
                    {
                        // Every attribute of every listed hero in an active relationship is
                        // applied to the unit being processed; bonuses add onto current values, so
                        // running this twice on the same units stacks them.
                        foreach (RelationHero relationHero in data.heroes)
                        {
                            foreach (RelationAttr detail in relationHero.attrs)
                            {
                                int key = detail.mType;
                                //加成类型
                                if (detail.addType == "p")
                                {
                                    // For percent bonuses the base data is the allHeroList entry
                                    // whose _id equals the relation hero's id; if none matches, d
                                    // stays null and nothing is applied.
                                    CharactorData d = null;
                                    foreach (var data_ in allHeroList)
                                        if (relationHero.heroId == data_._id)
                                        {
                                            d = data_;
                                            break;
                                        }
                                    AddPropToBattleCharactorByPercent(d, battleCharactor, key, detail.value);
                                }
                                else if (detail.addType == "a")
                                {
                                    // An add type of "a" adds a flat amount; any add type other
                                    // than "p" or "a" is ignored.
                                    AddPropToBattleCharactorDirectly(battleCharactor, key, detail.value);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
