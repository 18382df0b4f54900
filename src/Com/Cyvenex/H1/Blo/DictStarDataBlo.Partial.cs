/*
 * Adds a static getter ࡥ that returns AllDictStarData as it is.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Blo
{
    public partial class DictStarDataBlo
    {
        public static List<DictStar> ࡥ { get { return AllDictStarData; } }
    }
}
