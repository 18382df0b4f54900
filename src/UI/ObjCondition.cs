/*
 * Holds a class id, an object id, a property id and an amount, all set by the constructor.
 * itemClass, itemId, dbId and itemNum are read-only second names for the same four fields.
 */
namespace UI
{
    public class ObjCondition
    {
        public int classId;
        public int objId;
        public int propId;
        public float num;

        public int itemClass { get { return classId; } }
        public int itemId { get { return objId; } }
        public int dbId { get { return propId; } }
        public float itemNum { get { return num; } }

        public ObjCondition(int classId, int objId, int propId, float num)
        {
            this.classId = classId;
            this.objId = objId;
            this.propId = propId;
            this.num = num;
        }
    }
}
