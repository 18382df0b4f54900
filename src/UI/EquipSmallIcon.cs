/*
 * Shows a small item hint in which, for each UIItemHintState, at most one of the icon, the
 * can-equip mark and the can-not-equip mark is visible.
 */
using UnityEngine;

namespace UI
{
    public enum UIItemHintState
    {
        EQUIPPED,
        CAN_EQUIP,
        CAN_NOT_EQUIP,
        NO_ROOM
    }

    public class EquipSmallIcon : MonoBehaviour
    {
        public UISprite icon;
        public GameObject canEquip;
        public GameObject canNotEquip;

        public void Init(UIItemHintState state, string iconName)
        {
            // NO_ROOM hides all three objects, and the sprite name is still written even when the
            // icon is hidden.
            icon.gameObject.SetActive(state == UIItemHintState.EQUIPPED);
            icon.spriteName = iconName;
            canEquip.SetActive(state == UIItemHintState.CAN_EQUIP);
            canNotEquip.SetActive(state == UIItemHintState.CAN_NOT_EQUIP);
        }
    }
}
