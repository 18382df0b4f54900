/*
 * Holds one buff export row: DefaultNum and GrowUpNum for SEId, with a ValType string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkillBuffExport
    {
        public int HSBEId;
        public int HSBId;
        public int SEId;
        public double DefaultNum;
        public double GrowUpNum;
        public string ValType;
    }
}
