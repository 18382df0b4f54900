/*
 * Fills a reward row's icon and count label, from a task reward record or from raw ids, then sets
 * the row's measured width from the two widgets.
 */
using Com.Cyvenex.H1.DbModel;
using UnityEngine;

namespace UI
{
    /// One reward row: class 0 a player property (by prop id), class 2 goods; icon and count.
    public class RewardListItem : MonoBehaviour
    {
        public UISprite icon;
        public UILabel numLabel;
        public float lineHeight;
        public float m_ClipWidth;

        public void Init(DictTaskReward reward)
        {
            // StagingNum becomes the class id, GoodsID the object id, ParameterType the prop id
            // and GotNum the count.
            Init(reward.StagingNum.Value, reward.GoodsID.Value, reward.ParameterType.Value, (int)reward.GotNum.Value);
        }

        public void Init(int classId, int objId, int propId, int num, Color color)
        {
            Init(classId, objId, propId, num);
            numLabel.color = color;
        }

        public void Init(int classId, int objId, int propId, int num)
        {
            if (classId == 2)
            {
                icon.spriteName = UIEquipment.GetEquipById(objId).Icon;
            }
            else
            {
                // Any class but 2 goes by propId: 0, 1 and 2 pick fixed sprites, and any other id,
                // such as 5, gives "UI_award_5".
                icon.spriteName = propId == 0 ? "UI_EXP" : (propId == 1 ? "UI_yinbi_little" : (propId == 2 ? "UI_yuanbao_little" : "UI_award_" + propId));
            }
            numLabel.text = "x" + num;
            // Both lineHeight and m_ClipWidth get the icon width plus the label width, taken after
            // the text is set.
            lineHeight = icon.width + numLabel.width;
            m_ClipWidth = lineHeight;
        }
    }
}
