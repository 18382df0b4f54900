namespace Com.Cyvenex.H1.DbModel
{
    public class InstGameConfig
    {
        public string Key;
        public string Value;
        public string ࢩ;
        public string ࢻ;
    }
}
