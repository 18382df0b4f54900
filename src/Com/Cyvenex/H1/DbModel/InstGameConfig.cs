/*
 * String key/value pair; ࢩ returns Value and ࢻ returns Key.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstGameConfig
    {
        public string Key;
        public string Value;
        public string ࢩ { get { return Value; } }
        public string ࢻ { get { return Key; } }
    }
}
