using UI;

// A hero offered as a mine defender: its sort keys and whether it is on this mine's team.
public class MinermiraViosHero
{
    public int heroId;
    public int heroType;
    public int heroQuality;
    public int heroLv;
    public bool selected;

    public int id { get { return heroId; } }

    public MinermiraViosHero(UIHero hero)
    {
        heroId = hero.HeroId;
        heroType = (int)hero.Position;
        heroQuality = hero.QualityId;
        heroLv = hero.LevelId;
    }
}
