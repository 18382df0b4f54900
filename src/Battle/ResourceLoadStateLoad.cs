using System.Collections;
using System.Collections.Generic;

namespace Battle
{
    public partial class ResourceLoadState
    {
        // Loads every unit's skills, waits a frame at a time until all of them report loaded,
        // then starts the battle at the first wave.
        private IEnumerator AsynLoad()
        {
            List<BattleCharactor> all = new List<BattleCharactor>(mBattleCtrl.playerCharactors);
            all.AddRange(mBattleCtrl.enemyCharactors);
            foreach (BattleCharactor charactor in all)
            {
                charactor.LoadResource();
            }
            if (mBattleCtrl.propertyInfluence != null)
            {
                mBattleCtrl.propertyInfluence.LoadResource();
            }
            foreach (BattleCharactor charactor in all)
            {
                while (!charactor.LoadComplete())
                {
                    yield return null;
                }
            }
            mBattleCtrl.mSubLevel = 1;
            completeBattleCharactorResource = true;
        }
    }
}
