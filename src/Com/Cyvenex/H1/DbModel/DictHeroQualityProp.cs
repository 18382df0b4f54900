namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroQualityProp
    {
        public int HQPId;
        public int HeroId;
        public int HQId;
        public int PropId;
        /// <summary>
        /// ValueRatio returns ValNum unchanged; no scaling by ValType happens in this type.
        /// </summary>
        public double ValNum;
        public string ValType;
        public int HeroID { get { return HeroId; } }
        public int HeroQualityID { get { return HQId; } }
        public int PropTypeID { get { return PropId; } }
        public double ValueRatio { get { return ValNum; } }
    }
}
