/*
 * Holds one property row of a goods item: PropId with its base ValNum, a LevelProp value and a
 * ValType string.
 */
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
        /// <summary>
        /// jcd, ࡎ, ࢡ and ࢢ return GoodsId, PropId, ValNum and LevelProp; they have no setters, so a
        /// value is changed only through its field.
        /// </summary>
        public int jcd { get { return GoodsId; } }
        public int ࡎ { get { return PropId; } }
        public double ࢡ { get { return ValNum; } }
        public double ࢢ { get { return LevelProp; } }
    }
}
