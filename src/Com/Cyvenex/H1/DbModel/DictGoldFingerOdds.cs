/*
 * Holds one row giving a Multiple for the range MinMolecule to MaxMolecule.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictGoldFingerOdds
    {
        public int GFOId;
        public int MinMolecule;
        public int MaxMolecule;
        public int Multiple;
    }
}
