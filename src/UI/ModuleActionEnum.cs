/*
 * Module numbers for actions; the values are sparse: 1, then 8 to 15.
 */
namespace UI
{
    public enum ModuleActionEnum
    {
        JiangHu = 1,
        Shop = 8,
        HuaShanLuanJian = 9,
        TaoHuaDao = 10,
        JingLian = 11,
        ZongMengJingDi = 12,
        XueZhanWuLin = 13,
        MenPai = 14,
        GuMu = 15
    }
}
