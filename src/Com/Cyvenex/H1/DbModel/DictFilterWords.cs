/*
 * Holds one filter word with its Level and the int flags IsChat and IsPlayerName.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictFilterWords
    {
        public int Id;
        public string Name;
        public int Level;
        public int IsChat;
        public int IsPlayerName;
    }
}
