namespace UI
{
    // What an expedition chest result holds (ExpeditionBoxResult.ClassId): a prop (money,
    // expedition points), an equipment, or a hero.
    public enum BoxResultClassId { Prop = 0, Hero = 1, Equipment = 2 }
}
