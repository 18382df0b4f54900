/*
 * Equipment record of six fields; every property only returns one of them: Location, EquipPos and
 * jog give EquipLocation, Exp and jof give EnchantExp, equipmentId and jod give GoodsId, job gives
 * Id, joe gives Level, and ࢋ gives HeroId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstHeroEquip
    {
        public long Id;
        public int HeroId;
        public int GoodsId;
        public int EquipLocation;
        public int Level;
        public int EnchantExp;
        public int Location { get { return EquipLocation; } }
        public int equipmentId { get { return GoodsId; } }
        public int EquipPos { get { return EquipLocation; } }
        public int Exp { get { return EnchantExp; } }
        public long job { get { return Id; } }
        public int jod { get { return GoodsId; } }
        public int joe { get { return Level; } }
        public int jof { get { return EnchantExp; } }
        public int jog { get { return EquipLocation; } }
        public int ࢋ { get { return HeroId; } }
    }
}
