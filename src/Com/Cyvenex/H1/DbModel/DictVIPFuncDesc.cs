/*
 * Record attaching a FuncDesc text and a ViewNum to a VLId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictVIPFuncDesc
    {
        public int VFDId;
        public int VLId;
        public string FuncDesc;
        public int ViewNum;
    }
}
