using Com.Cyvenex.H1.Communication;
using UI;
using NetWork.Layer;
namespace UI
{
    /// <summary>
    /// Automatic boss challenge driven by Update: NONE goes to AUTO_CD, then FIGHT or WAIT_CD_BACK,
    /// and back to NONE when a battle reply arrives.
    /// </summary>
    public class WorldBossAuto : UnityEngine.MonoBehaviour
    {

        const float WORLDBOSS_REFRESH_CHALLING = 5.0f; // 刷新挑战次数，5秒
        public WorldBossPage worldBossPage;




        private WorldBossAutoFightState autoState = WorldBossAutoFightState.NONE;
        /// <summary>
        /// Countdown before each auto attempt; it is reset to 5 seconds on enable and whenever a
        /// fight starts.
        /// </summary>
        private float WorldBossAutoCD = WORLDBOSS_REFRESH_CHALLING;
        private float WaitFightCD = WORLDBOSS_REFRESH_CHALLING;

        // Use this for initialization
        void Start()
        {
            worldBossPage = this.GetComponent<WorldBossPage>();
        }

        public void OnEnable()
        {
            autoState = WorldBossAutoFightState.NONE;
            WorldBossAutoCD = WORLDBOSS_REFRESH_CHALLING;
        }

        // Update is called once per frame
        void Update()
        {
            if (StaticData.autoType == WorldBossAutoType.NONE)
            {
                return;
            }
            // While the event is closed or its state is unknown, the machine is held at NONE so it
            // starts fresh once the event reopens.
            if (StaticData.worldBossData.state == WORLD_BOSS_STATE.CLOSE || StaticData.worldBossData.state == WORLD_BOSS_STATE.NONE)
            {
                autoState = WorldBossAutoFightState.NONE;
                return;
            }
            switch (autoState)
            {
                case WorldBossAutoFightState.NONE:
                    ChangeToAutoCd();
                    break;
                case WorldBossAutoFightState.AUTO_CD:
                    // A dead boss pauses the countdown without leaving AUTO_CD.
                    if (StaticData.worldBossData.bossCurrentHp <= 0)
                    {
                        return;
                    }
                    WorldBossAutoCD -= UnityEngine.Time.deltaTime;
                    // An empty team skips the wait so that ChangeToFight opens hero selection at
                    // once.
                    if (WorldBossAutoCD <= 0 || StaticData.myWorldBossList.Count == 0)
                    {
                        if (StaticData.worldBossData.inCD)
                        {
                            if (StaticData.autoType == WorldBossAutoType.NORMAL_AUTO)
                            {
                                // Normal auto waits an extra 5 seconds after the cooldown before
                                // attacking; ruby auto does not.
                                if (WaitFightCD > 0)
                                {
                                    WaitFightCD -= UnityEngine.Time.deltaTime;
                                    return;
                                }
                            }

                            WaitFightCD = WORLDBOSS_REFRESH_CHALLING;
                            ChangeToFight();
                        }
                        else
                        {
                            if (StaticData.autoType == WorldBossAutoType.RUBY_AUTO)
                            {
                                // Ruby auto pays to clear the cooldown only if the player holds at
                                // least the current price, and then waits in WAIT_CD_BACK for inCD
                                // to flip.
                                if (StaticData.playerBackpackData.Ruby >= StaticData.worldBossData.killCD)
                                {
                                    UnityEngine.Debug.Log("begin kill cd time");
                                    WorldBossData.KillCDTime(OnKillCDTimeCallBack);
                                    autoState = WorldBossAutoFightState.WAIT_CD_BACK;
                                }
                                else
                                {
                                    // Not enough ruby turns auto mode off entirely, not just this
                                    // attempt.
                                    BoxManager.CreateMsgBox(LanguageTools.GetText(4728));
                                    autoState = WorldBossAutoFightState.NONE;
                                    StaticData.autoType = WorldBossAutoType.NONE;
                                    return;
                                }
                            }
                        }
                    }
                    break;
                case WorldBossAutoFightState.WAIT_CD_BACK:
                    // inCD turns true once the server time passes cdInTime, which the kill-CD
                    // reply sets to now.
                    if(StaticData.worldBossData.inCD)
                    {
                        ChangeToFight();
                    }
                    break;
            }
        }

        //进入AutoCD状态
        public void ChangeToAutoCd()
        {
            WorldBossAutoCD = WORLDBOSS_REFRESH_CHALLING;
            autoState = WorldBossAutoFightState.AUTO_CD;
        }

        public void ChangeToFight()
        {
            UnityEngine.Debug.Log("Change to fight");
            autoState = WorldBossAutoFightState.FIGHT;
            WorldBossAutoCD = WORLDBOSS_REFRESH_CHALLING;
            // Without a team, auto stops and the hero selection page opens.
            if (StaticData.myWorldBossList.Count == 0)
            {
                autoState = WorldBossAutoFightState.NONE;
                PageManager.GetInstance().OpenPage("SelectHero", "Class=26&CopyId=-1");
                UnityEngine.Debug.Log("No Team, Please Pick.");
                return;
            }
            WorldBossData.GetWorldBossFightInfo(StaticData.myWorldBossList, AttackWorldBossCallBack);
        }

        //kill wolrdboss fight cd
        public void OnKillCDTimeCallBack(Packet a_packet, bool a_success)
        {
            UnityEngine.Debug.Log("kill cd over");
            if (a_success)
            {
                SCClearWorldBossBattleCD msgJson = (SCClearWorldBossBattleCD)a_packet.csb;
                // The ruby is deducted locally using the price before killCDTimes updates, which
                // is the same price checked before sending.
                StaticData.playerBackpackData.AddRuby(-StaticData.worldBossData.killCD);
                StaticData.worldBossData.killCDTimes = msgJson.killCDTimes;
                StaticData.worldBossData.cdInTime = ServerTimerTool.AccurateTime;
            }
        }

        //fight boss
        private void AttackWorldBossCallBack(Packet a_packet, bool a_success)
        {
            UnityEngine.Debug.Log("ask battle info error");
            // The state returns to NONE on both success and failure, so the next Update begins a
            // new countdown.
            autoState = WorldBossAutoFightState.NONE;
            if (a_success)
            {
                SCBeginBattleWorldBoss recvMsg = (SCBeginBattleWorldBoss)a_packet.csb;
                StaticData.worldBossData.GenerageWorldBossBattleData(recvMsg);

                StaticData.PrepairPlayerHeros(StaticData.myWorldBossList, null);

                StaticData.worldBossData.damageShow = recvMsg.damage;
                StaticData.worldBossData.chipsShow = recvMsg.dropMoney;
                StaticData.battleReturnStale.SetWorldBossData();
                StaticData.battleDropDlg.SetData(recvMsg.drops);
                ManagerController.defultControl.UIToBattle();
            }
            else
            {
                // After a failed request the wait is 10 seconds instead of 5. ChangeToAutoCd then
                // resets it to 5 on the next frame.
                WorldBossAutoCD = WORLDBOSS_REFRESH_CHALLING + 5;
            }
        }
    }

}
