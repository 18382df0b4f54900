/*
 * Walks the list once. Property rewards are applied at once, and goods are summed per objId so
 * that StaticData.AddEquipment gets one total per item in a single call.
 */
using System.Collections.Generic;
using UI;

/// Credits rewards to the player: class 0 a player property (by prop id), class 2 goods.
public static class ObjHelper
{
    public static void AddObject(List<ObjCondition> list)
    {
        Dictionary<int, int> goods = new Dictionary<int, int>();
        foreach (ObjCondition c in list)
        {
            int num = (int)c.num;
            if (c.classId == 0)
            {
                // Prop ids not listed here, and classes other than 0 and 2, are skipped.
                switch (c.propId)
                {
                    case 0: StaticData.userData.AddExp(num); break;
                    case 1: StaticData.userData.AddMoney(num); break;
                    case 2: StaticData.userData.AddRuby(num); break;
                    case 24: StaticData.userData.AddPower(num); break;
                    case 27: StaticData.userData.AddPvpMoney(num); break;
                    case 103: StaticData.userData.AddWorldBossMoney(num); break;
                }
            }
            else if (c.classId == 2)
            {
                int old;
                goods.TryGetValue(c.objId, out old);
                // Two entries for objId 5 with 3 and 2 give 5.
                goods[c.objId] = old + num;
            }
        }
        // AddEquipment is not called when no goods were given.
        if (goods.Count > 0)
        {
            StaticData.AddEquipment(goods);
        }
    }
}
