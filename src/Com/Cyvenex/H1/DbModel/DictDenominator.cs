/*
 * Holds one DenominatorNum value with its Descs text and StaticName.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictDenominator
    {
        public int DDId;
        public int DenominatorNum;
        public string Descs;
        public string StaticName;
    }
}
