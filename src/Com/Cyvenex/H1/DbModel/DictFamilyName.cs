/*
 * Holds one family name string; CName returns FamilyName.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictFamilyName
    {
        public int Id;
        public string FamilyName;
        public string CName { get { return FamilyName; } }
    }
}
