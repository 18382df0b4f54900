namespace Com.Cyvenex.H1.DbModel
{
    public class InstPlayerUserGuide
    {
        public int ActionId;
        public int LevelId;
        public bool ActionFlag;
        public bool LevelFlag;
        public int? jso;
        public int? ࠌ;
        public int? jsp;
        public bool? ࡦ;
    }
}
