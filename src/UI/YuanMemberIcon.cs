/*
 * Sets the border and hero sprites on a TemplateIcon and shows or hides its effect, which may be
 * absent.
 */
using UnityEngine;

namespace UI
{
    public class YuanMemberIcon : TemplateIcon
    {
        public GameObject effect;

        public void Init(string borderId, string iconId, bool isEffectActive)
        {
            border.spriteName = borderId;
            icon.spriteName = iconId;
            if (effect != null)
            {
                effect.SetActive(isEffectActive);
            }
        }
    }
}
