namespace Com.Cyvenex.H1.DbModel
{
    public class DictCopy
    {
        public int Id;
        public string Name;
        public int BCId;
        public int CostPower;
        public int AddPExp;
        public int AddHexp;
        public string Desc;
        public int BattleLimit;
        public int OrderId;
        public int DropMoney;
        public double PosX;
        public double PosY;
        public string IconName;
        public double AttackerChangeNum;
        public double DefenderChangeNum;
        public int ࡰ;
        public CopyType copyType;
        public int outAmount;
    }
}
