/*
 * Holds one level row with Exp and a nullable MaxExp.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictLevel
    {
        public int LevelId;
        public int Exp;
        public int? MaxExp;
        /// <summary>
        /// ࡈ returns MaxExp and can be null; ࡊ and ࡒ return LevelId and Exp.
        /// </summary>
        public int? ࡈ { get { return MaxExp; } }
        public int ࡊ { get { return LevelId; } }
        public int ࡒ { get { return Exp; } }
    }
}
