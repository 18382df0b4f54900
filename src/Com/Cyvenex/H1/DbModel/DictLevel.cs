namespace Com.Cyvenex.H1.DbModel
{
    public class DictLevel
    {
        public int LevelId;
        public int Exp;
        public int? MaxExp;
        public int ࡈ;
        public int ࡊ;
        public int ࡒ;
    }
}
