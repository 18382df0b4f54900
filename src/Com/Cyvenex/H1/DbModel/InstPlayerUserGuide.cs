/*
 * Guide flags record; jsp turns ActionFlag into 1 or 0, while jso, ࠌ and ࡦ return the other fields
 * as nullables that are never null.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstPlayerUserGuide
    {
        public int ActionId;
        public int LevelId;
        public bool ActionFlag;
        public bool LevelFlag;
        public int? jso { get { return ActionId; } }
        public int? ࠌ { get { return LevelId; } }
        public int? jsp { get { return ActionFlag ? 1 : 0; } }
        public bool? ࡦ { get { return LevelFlag; } }
    }
}
