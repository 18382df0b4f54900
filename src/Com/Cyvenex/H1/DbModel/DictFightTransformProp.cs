/*
 * Holds one row from PropId to ToPropId for CareerId, with ValNum and a ValType string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictFightTransformProp
    {
        public int FTP;
        public int CareerId;
        public int PropId;
        public int ToPropId;
        public double ValNum;
        public string ValType;
    }
}
