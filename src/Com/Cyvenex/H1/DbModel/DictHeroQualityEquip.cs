namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroQualityEquip
    {
        public int HQGId;
        public int HeroId;
        public int HQId;
        public int EquipLocation;
        public int GoodsId;
        /// <summary>
        /// Quality and ࡱ both return HQId; jdh, ࢮ and ࢶ return EquipLocation, GoodsId and HeroId.
        /// </summary>
        public int Quality { get { return HQId; } }
        public int jdh { get { return EquipLocation; } }
        public int ࡱ { get { return HQId; } }
        public int ࢮ { get { return GoodsId; } }
        public int ࢶ { get { return HeroId; } }
    }
}
