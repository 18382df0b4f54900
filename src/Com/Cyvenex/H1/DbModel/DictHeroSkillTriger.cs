/*
 * Holds one trigger row of skill HSId: STId with TigerNum and a ValType string; TriggerType
 * returns STId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkillTriger
    {
        public int HSTId;
        public int HSId;
        public int STId;
        public double TigerNum;
        public string ValType;
        public int TriggerType { get { return STId; } }
    }
}
