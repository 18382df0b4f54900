using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Sets up one round, then moves straight on to BATTLING inside Enter.
    /// </summary>
    public class BattlePrepareState : BattleFieldState
    {
        public BattlePrepareState(BattleManager manager)
            : base(manager)
        {
            mState = BattleStateType.BATTLE_PREPARE;
        }

        public override void Enter()
        {
            // Seeds are reset each round, so every wave replays from the same random state.
            BattleRandom.SetSeed(StaticData.mGameRandomSeed);
            BattleRandom.SetSeedOther(StaticData.mRandomSeed);
            mParent.InitPosition();
            // Attacker relationships are computed only on the first wave. Defenders get them for
            // every wave.
            if (mParent.mSubLevel == 1)
            {
                mParent.CalculateRelationShip(mParent.mAttackers, StaticData.mPlayers);
            }
            mParent.CalculateRelationShip(mParent.mDefenders, StaticData.levelDatas.enemys[mParent.mSubLevel - 1]);

            BattleUIObj.GetInstance().ResetRoundNum();
            mParent.SwitchState(BattleStateType.BATTLING);
            // This state is entered by the manager's update, so the switch above is pending and
            // BattlingState.Enter sets the flag true on a later frame.
            mParent.mIsBattling = false;
        }
        public void ReadyCharactors()
        {
            
        }
        public override void OrderedUpdate(float deltaTime)
        {
        }
    }
}
