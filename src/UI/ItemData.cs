/*
 * Looks up an item by id by passing the id straight to UIEquipment.GetEquipById.
 */
namespace UI
{
    public static class ItemData
    {
        public static UIEquipment GetItemInfoById(int id)
        {
            return UIEquipment.GetEquipById(id);
        }
    }
}
