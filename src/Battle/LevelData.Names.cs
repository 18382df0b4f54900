namespace Battle
{
    public partial class LevelData
    {
        public CopyType ࢼ;
        public int cej;
        public float cel;
    }
}
