/*
 * Holds the FightPower of equipment GoodsId at level LevelId; EquipID and Lv are read-only
 * aliases.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictEquipLevelFightPower
    {
        public int ELFId;
        public int GoodsId;
        public int LevelId;
        public double FightPower;
        public int EquipID { get { return GoodsId; } }
        public int Lv { get { return LevelId; } }
        /// <summary>
        /// Power wraps FightPower in double?, so it is never null.
        /// </summary>
        public double? Power { get { return FightPower; } }
    }
}
