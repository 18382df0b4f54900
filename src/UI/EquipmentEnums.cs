/*
 * Item kinds numbered from 1, an equipment's ownership state, and goods quality grades from 2 to
 * 5.
 */
namespace UI
{
    public enum EquipmentType
    {
        EQUIPMENT = 1,
        SOUL_STONE = 2,
        EQUIP_FRAGMEN = 3,
        SWEEP_ROULEAU = 4,
        EXP_WATER = 5,
        ROULEAU_FRAGMEN = 6,
        ENCHANTING = 7,
        ONLY_SELL = 8
    }

    public enum EquipmentState
    {
        NOT_HAVE,
        HAVE_CANNOT_DRESS,
        HAVE_CAN_DRESS,
        DRESSED,
        /// <summary>
        /// HAD_DRESS and HAVE_CAN_DRESS_AND_SORT share DRESSED's value 3, so they compare equal to
        /// it and to each other.
        /// </summary>
        HAD_DRESS = DRESSED,
        HAVE_CAN_DRESS_AND_SORT = DRESSED
    }
}

public enum GoodsQuality
{
    GREEN = 2,
    BLUE = 3,
    PURPLE = 4,
    ORANGE = 5
}
