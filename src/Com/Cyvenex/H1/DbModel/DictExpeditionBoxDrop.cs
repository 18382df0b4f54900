/*
 * Holds one expedition box drop row, with ClassId, ObjId and PropId fields, ValNum and ValMaxNum
 * values, a ValType string and MinChargeOdds and MaxChargeOdds.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictExpeditionBoxDrop
    {
        public int EBDId;
        public string Type;
        public int ClassId;
        public int ObjId;
        public int PropId;
        public double ValNum;
        public double ValMaxNum;
        public string ValType;
        public int MinChargeOdds;
        public int MaxChargeOdds;
    }
}
