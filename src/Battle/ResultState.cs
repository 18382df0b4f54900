/*
 * Shows the battle result after cleanup. Enter frees the characters, pooled objects, delayed
 * events and SWF resources, and resets the timers. OrderedUpdate unloads unused assets once
 * battleTime reaches 0.25 and calls ShowResultUI once it reaches 0.3.
 */
using Logger = LoggerHelper.Logger;
using UnityEngine;


namespace Battle
{
	/// <summary>
	/// 结果
	/// </summary>
	public class ResultState : BattleFieldState
	{
		public ResultState(BattleManager ctrl) : base(ctrl)
		{
		    mState = BattleStateType.RESULT;
		}

		public override void Enter()
		{

            mBattleCtrl.ClearCharactors(CampType.BOTH);
			ObjectPoolManager.ClearAll ();
			EventDelayManger.GetInstance().ClearAllEvent();

            ResourceManager.GetInstance().UnloadAllSwf();

			battleTime = 0;
            completeBattleEnd = false;
			// Resets the time scale to 1 so the result UI runs at normal speed.
			Time.timeScale = 1;
            summoned = false; 
		}

		public void ShowResultUI()
		{
            // ShowResult takes the win: always true for WORLD_BOSS, the negation of isResultFailed
            // otherwise.
            if (StaticData.battleInfo.copyType == CopyType.WORLD_BOSS)
            {
                BattleUIObj.GetInstance().ShowResult(true);
            }
			else if ((StaticData.battleInfo.copyType == CopyType.LEVEL || StaticData.battleInfo.copyType == CopyType.WULIN)
                && StaticData.battleInfo.isBarrage && !StaticData.battleInfo.isReplayMode)
            {
                BattleUIObj.GetInstance().ShowResult(!mBattleCtrl.isResultFailed);
            }
            else
            {
                BattleUIObj.GetInstance().ShowResult(!mBattleCtrl.isResultFailed);
			}				
	    }

		private float battleTime = 0;
        private bool completeBattleEnd = false;
	    public override void OrderedUpdate(float interval)
	    {
	        if (!completeBattleEnd)
	        {
	            // Until the unload runs, this block falls through, so battleTime grows by interval
	            // twice per tick; with interval 0.1 the unload runs on the second tick (0.3) and
	            // the result shows on the third (0.4).
	            battleTime += interval;

	            if (battleTime >= 0.25f)
	            {
	                Resources.UnloadUnusedAssets();
	                completeBattleEnd = true;
	                return;
	            }
	        }

            if (!summoned)
            {
                battleTime += interval;
                if (battleTime >= 0.3f)
                {
                    // Set before showing so ShowResultUI runs only once.
                    summoned = true;
                    ShowResultUI();
                }
            }
	    }

        private bool summoned;
		public override void Leave()
		{
		}
	}
}
