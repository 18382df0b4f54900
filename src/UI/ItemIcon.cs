/*
 * Draws an item icon. The border and icon sprites are set by name, and flags show or hide the
 * count object and the selection mark. The name label is set separately through SetName.
 */
using UnityEngine;

namespace UI
{
    public class ItemIcon : MonoBehaviour
    {
        public UISprite border;
        public UISprite icon;
        public UILabel nameLabel;
        public GameObject numObject;
        public GameObject selectMark;

        /// <summary>
        /// Init leaves the name label untouched, so a name set earlier stays.
        /// </summary>
        public void Init(string borderName, string iconName, bool showNum, bool selected)
        {
            border.spriteName = borderName;
            icon.spriteName = iconName;
            numObject.SetActive(showNum);
            selectMark.SetActive(selected);
        }

        public void SetName(string text)
        {
            nameLabel.text = text;
        }
    }
}
