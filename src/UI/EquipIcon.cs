/*
 * Fills an equipment icon: the icon and frame sprites by name, and the count label with the number
 * written as decimal text.
 */
using UnityEngine;

namespace UI
{
    public class EquipIcon : MonoBehaviour
    {
        public UISprite icon;
        public UISprite frame;
        public UILabel numLabel;
        public int showNumFlag;

        public void Init(string iconName, string frameName, int num)
        {
            icon.spriteName = iconName;
            frame.spriteName = frameName;
            numLabel.text = num.ToString();
        }
    }
}
