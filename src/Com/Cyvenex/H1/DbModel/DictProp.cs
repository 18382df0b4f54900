/*
 * Holds one property id with its name and StaticName.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictProp
    {
        public int PropId;
        public string PropName;
        public string StaticName;
    }
}
