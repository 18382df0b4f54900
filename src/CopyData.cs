/*
 * Holds one copy's dictionary row and the player's record of it, plus its stage levels, monsters
 * and shown drops, all gathered when it is built. UpdateState sets the copy's SubCopyType from two
 * facts: whether this copy has a player record, and whether the copy just before it in the same
 * BCId group has one. Update only stores the record, so UpdateState has to run after it for the
 * new state to show.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Cyvenex.H1.DbModel;

public partial class CopyData
{
    public UI.ChapterData ࡎ;
    public int atv { get { return dictCopy.Id; } }
    public List<DictCopyLimit> aue = new List<DictCopyLimit>();
    public SubCopyType ࣇ { get { return subCopyType; } set { subCopyType = value; } }
    public int atz { get { return CurrentTimes; } set { CurrentTimes = value; } }
    /// <summary>
    /// The getter reads starScore, but the setter writes the record's BestStar, and the setter does
    /// nothing when there is no record.
    /// </summary>
    public int ࡧ { get { return starScore; } set { if (instCopy != null) instCopy.BestStar = value; } }
    public int ࠉ { get { return CopyNeedPower; } }
    public int ࡐ;
    public string atw { get { return dictCopy.Desc; } }
    public string aub { get { return CopyIconId; } }

    public DictCopy dictCopy;
    public InstPlayerCopy instCopy;

    public CopyData(DictCopy data)
    {
        dictCopy = data;
        // Only levels whose CId equals this copy's Id are kept, in the OrderId order the list is
        // fetched in.
        copyList.AddRange(Com.Cyvenex.H1.Dao.DictCopyLevDao.GetList(string.Empty, "OrderId").Where(x => x.CId == data.Id));
        // The stage screen shows each monster and each shown drop once.
        foreach (DictCopyLev lev in copyList)
            foreach (DictCopyEnemy enemy in Com.Cyvenex.H1.Blo.DictCopyEnemyBlo.GetCopyEnemysByCopyLev(lev.copyLevelId))
                if (!MonsterList.Contains(enemy.HeroId)) MonsterList.Add(enemy.HeroId);
        // Only drops with IsShow == 1 are listed, and a TypeValue already present is skipped.
        foreach (DictCopyDrop drop in Com.Cyvenex.H1.Blo.DictGoodsBlo.getAllCopyDrops(new List<int> { data.Id }))
            if (drop.IsShow == 1 && !ItemList.Contains(drop.TypeValue)) ItemList.Add(drop.TypeValue);
    }

    public void Update(InstPlayerCopy data)
    {
        instCopy = data;
    }

    // A copy is open when it is the first of its chapter (by OrderId) or the copy before it is passed.
    public void UpdateState()
    {
        bool l_isElite = dictCopy.CType == (int)Com.Cyvenex.H1.DictEnum.DictClassEnum.EliteCopy;
        CopyData l_before = null;
        // Picks the same-BCId copy with the largest OrderId below this one's: with OrderIds 1, 3
        // and 5, copy 5 gets copy 3, and copy 1 gets none and is open.
        foreach (CopyData copy in StaticData.allCopys)
        {
            if (copy.dictCopy.BCId == dictCopy.BCId && copy.dictCopy.OrderId < dictCopy.OrderId
                && (l_before == null || copy.dictCopy.OrderId > l_before.dictCopy.OrderId))
            {
                l_before = copy;
            }
        }
        bool l_open = l_before == null || l_before.instCopy != null;
        // A player record means passed, whether or not the copy before it is open.
        if (instCopy != null)
        {
            subCopyType = l_isElite ? SubCopyType.ELITE_COPY_PASS : SubCopyType.NORMAL_COPY_PASS;
        }
        else if (l_isElite)
        {
            subCopyType = l_open ? SubCopyType.ELITE_COPY_NEW : SubCopyType.ELITE_COPY_UNOPEN;
        }
        else
        {
            subCopyType = l_open ? SubCopyType.NORMAL_COPY_NEW : SubCopyType.NORMAL_COPY_UNOPEN;
        }
    }
}
