/*
 * Sets a stage entry's icon sprite and name label.
 */
using UnityEngine;

namespace UI
{
    public class CopyItem : MonoBehaviour
    {
        public UISprite icon;
        public UILabel nameLabel;

        public void Init(string iconName, string copyName)
        {
            icon.spriteName = iconName;
            nameLabel.text = copyName;
        }
    }
}
