/*
 * Holds one sign-in reward row for the UI, copying each field of a DictSignInReward on
 * construction and casting ValNum to int for itemCnt.
 */
using Com.Cyvenex.H1.DbModel;

namespace UI
{
    public class UISign
    {
        public int id;
        public int type;
        public int RUid;
        public int itemId;
        public int itemCnt;
        public int award;
        public int vipMaxTimes;

        public UISign(DictSignInReward data)
        {
            id = data.DayNum;
            type = data.ClassId;
            RUid = data.PropId;
            itemId = data.ObjId;
            itemCnt = (int)data.ValNum;
            award = data.VLId;
            vipMaxTimes = data.MultipleNum;
        }
    }
}
