/*
 * Counts drops per key. Dictionary rows add one per row, keyed by kitId, and are kept for hero
 * lookups. Reply items add goodsNum, keyed by goodsId. Each SetData clears first, so only the
 * latest call's data remains.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.DbModel;

public class DropGoodsKit
{
    public List<DictCopyDrop> drops = new List<DictCopyDrop>();

    public Dictionary<int, int> _dropKit = new Dictionary<int, int>();

    private void AddKit(int key, int count)
    {
        int old;
        // A missing key leaves old at 0, so two rows with kitId 7 give a count of 2.
        _dropKit.TryGetValue(key, out old);
        _dropKit[key] = old + count;
    }

    public void SetData(List<DictCopyDrop> copyDrops)
    {
        Clear();
        drops.AddRange(copyDrops);
        foreach (DictCopyDrop drop in copyDrops)
        {
            AddKit(drop.kitId, 1);
        }
    }

    public void SetData(List<CopyDropItem> items)
    {
        // This overload leaves drops empty, so GetHeroDrops then finds nothing.
        Clear();
        foreach (CopyDropItem item in items)
        {
            AddKit(item.goodsId, item.goodsNum);
        }
    }

    public void Clear()
    {
        drops.Clear();
        _dropKit.Clear();
    }

    public List<DictCopyDrop> GetHeroDrops(int heroId)
    {
        return drops.FindAll(drop => drop.TypeValue == heroId);
    }
}
