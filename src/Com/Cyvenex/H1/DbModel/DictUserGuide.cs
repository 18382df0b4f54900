/*
 * Guide record whose operateName and Step properties return Name and Type unchanged.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictUserGuide
    {
        public int UGId;
        public string Name;
        public string Type;
        public int OrderNum;
        public int DollarCost;
        public string operateName { get { return Name; } }
        public string Step { get { return Type; } }
    }
}
