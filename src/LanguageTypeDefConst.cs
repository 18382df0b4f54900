// Text ids of the hero-selection refusals and hire states.
public static class LanguageTypeDefConst
{
    public const int selectHero_TeamFull = 2031;
    public const int selectHero_HaveInTeam = 4629;
    public const int selectHero_HaveEmploy = 4627;
    public const int selectHero_NotEmploy = 4626;
    public const int selectHero_NotWork = 4634;
    public const int selectHero_Wounded = 4630;
    public const int selectHero_Wounded_Hint = 4631;
}
