namespace Com.Cyvenex.H1.DbModel
{
    public class DictGoodsProp
    {
        public int GPId;
        public int GoodsId;
        public int ClassId;
        public int ObjId;
        public int PropId;
        public double ValNum;
        public double LevelProp;
        public string ValType;
        public int jcd;
        public int ࡎ;
        public double ࢡ;
        public double ࢢ;
    }
}
