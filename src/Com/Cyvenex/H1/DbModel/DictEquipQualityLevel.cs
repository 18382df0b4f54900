/*
 * Holds one equipment quality level row. The properties jbc, ࡧ and ࣈ return ExpNum, LevelNum and
 * GQId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictEquipQualityLevel
    {
        public int EQLId;
        public int GQId;
        public int LevelNum;
        public int ExpNum;
        public string EnchantingName;
        public int jbc { get { return ExpNum; } }
        public int ࡧ { get { return LevelNum; } }
        public int ࣈ { get { return GQId; } }
    }
}
