/*
 * Shows an award's sprite and amount, choosing the sprite from the award type.
 */
using UnityEngine;

namespace UI
{
    public class AwardIcon : MonoBehaviour
    {
        public enum AwardType
        {
            EXP = 0,
            GAME_MONEY = 1,
            RMB_MONEY = 2,
            POWER = 24,
            PVP_MONEY = 27,
            BOSS_MONEY = 103
        }

        public UISprite icon;
        public UILabel numLabel;

        public void InitData(AwardType type, int num)
        {
            switch (type)
            {
                case AwardType.EXP: icon.spriteName = "UI_EXP"; break;
                case AwardType.GAME_MONEY: icon.spriteName = "UI_yinbi_little"; break;
                case AwardType.RMB_MONEY: icon.spriteName = "UI_yuanbao_little"; break;
                // Any other type builds its sprite name from the enum's number; for example,
                // BOSS_MONEY gives "UI_award_103" and POWER gives "UI_award_24".
                default: icon.spriteName = "UI_award_" + (int)type; break;
            }
            numLabel.text = num.ToString();
        }
    }
}
