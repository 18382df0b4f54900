/*
 * A Unity component that holds the sprites and objects of one icon cell. Init sets the border and
 * icon sprite names, and fje returns the icon sprite.
 */
using UnityEngine;

namespace UI
{
    public class TemplateIcon : MonoBehaviour
    {
        public UISprite border;
        public UISprite icon;
        public UISprite fje { get { return icon; } }
        public GameObject equipIcon;
        public GameObject idBox;
        public UISprite ssStar;

        public void Init(string borderName, string iconName)
        {
            border.spriteName = borderName;
            icon.spriteName = iconName;
        }
    }
}
