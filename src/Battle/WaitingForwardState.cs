/*
 * Pauses between battle waves. Enter resets the characters, then either shows the forward button
 * or, when StaticData.isForwarding is set, switches straight to FORWARD_TO_NEXT. OrderedUpdate
 * polls that flag afterward.
 */
namespace Battle
{
    /// <summary>
	/// 战斗中途等待状态
	/// </summary>
	public class WaitingForwardState : BattleFieldState
	{
		public WaitingForwardState (BattleManager ctrl) : base(ctrl)
		{
		    mState = BattleStateType.WAIT_FORWARD;
		}
			
		public override void Enter()
		{
			
			mBattleCtrl.battleUIManager.normalSkillPanel.Hide();
            foreach (BattleCharactor charactor in mBattleCtrl.playerCharactors)
			{
                // Characters whose transformation is active with transformTurnCount at zero or
                // below keep their objects and state; all others go back to the idle animation.
                if (charactor.hasTransformActive == false || (charactor.hasTransformActive && charactor.transformTurnCount > 0))                
                {
                    charactor.ClearObj();
                    charactor.charactorState = CharactorState.WAITING;
                    charactor.animCtrl.Play("daiji",true);   
                }

			    charactor.hasPlayedOpeningMotion = false;
			}
			foreach (BattleCharactor charactor in mBattleCtrl.enemyCharactors)
			{
			    charactor.ClearObj();
			}
            if (!StaticData.isForwarding)
            {
                BattleUIObj.GetInstance().ShowForwordBtn();
            }
            else
            {
                mBattleCtrl.SwitchState(BattleStateType.FORWARD_TO_NEXT);
            }

		    // Runs even after the switch to FORWARD_TO_NEXT above.
		    mBattleCtrl.Continue();
		}

		public override void OrderedUpdate(float interval)
		{
            if (StaticData.isForwarding)
			{
				BattleUIObj.GetInstance().forwardPop.SetActive(false);
				mBattleCtrl.SwitchState (BattleStateType.FORWARD_TO_NEXT);
			}
		}
	}
}
