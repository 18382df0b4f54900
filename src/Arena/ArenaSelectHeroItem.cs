namespace Arena
{
    // A hero on the arena team picker.
    public class ArenaSelectHeroItem : SelectheroItemBase
    {
    }
}
