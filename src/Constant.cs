/// <summary>
/// Named integer shop ids: five consecutive ones from 1 to 5, plus WORLD_BOSS_SHOP_ID at 27.
/// </summary>
public static class Constant
{
    public const int NPC_SHOP_ID = 1;
    public const int YZ_SHOP_ID = 2;
    public const int PVP_SHOP_ID = 3;
    public const int DWARF_SHOP_ID = 4;
    public const int SKULL_SHOP_ID = 5;
    public const int WORLD_BOSS_SHOP_ID = 27;
}
