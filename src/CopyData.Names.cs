/*
 * Adds alias properties to CopyData so that many names read the same dictCopy and instCopy values;
 * most getters dereference dictCopy, so it must be set before use. Only CurrentTimes writes,
 * creating the player-copy record on demand.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

public partial class CopyData
{
    public SubCopyType subCopyType;
    public int ResetTime;
    public int cutTime;
    public int starCount;
    public int copyMonsterNum;
    public int dictEventTypeId { get { return dictCopy.DictEventTypeId; } }
    public float copyHelp = 1f;
    public float iconID = 1f;
    public List<DictCopyLev> copyList = new List<DictCopyLev>();
    public List<int> MonsterList = new List<int>();
    public List<int> ItemList = new List<int>();

    public int key { get { return dictCopy.Id; } }
    public int CopyId { get { return dictCopy.Id; } }
    public int dictCopyId { get { return dictCopy.Id; } }
    public int OriginalCopyId { get { return dictCopy.Id; } }
    public string CopyName { get { return dictCopy.Name; } }
    public string CopyIconId { get { return dictCopy.IconName; } }
    public int CopyNeedPower { get { return dictCopy.CostPower; } }
    public int needAction { get { return dictCopy.CostPower; } }
    public int CanPlayTimes { get { return dictCopy.BattleLimit; } }
    public int enterCnt { get { return dictCopy.BattleLimit; } }
    public int limit { get { return dictCopy.BattleLimit; } }
    public int Exp { get { return dictCopy.AddHexp; } }
    /// <summary>
    /// Reads 0 when no InstPlayerCopy exists; setting it first creates one with CId taken from
    /// dictCopy.Id, so a count can be stored before any record was loaded.
    /// </summary>
    public int CurrentTimes { get { return instCopy == null ? 0 : instCopy.Times; } set { if (instCopy == null) instCopy = new InstPlayerCopy { CId = dictCopy.Id }; instCopy.Times = value; } }
    /// <summary>
    /// E.g. BattleLimit 5 and Times 2 give 3; with no record it equals BattleLimit.
    /// </summary>
    public int nLeftTimes { get { return CanPlayTimes - CurrentTimes; } }
    /// <summary>
    /// Reads 0 when there is no player-copy record.
    /// </summary>
    public int starScore { get { return instCopy == null ? 0 : instCopy.BestStar; } }
    public SubCopyType dictSubCopyClass { get { return subCopyType; } }
    public SubCopyType SubType { get { return subCopyType; } }
    public DictCopy CopyBaseData { get { return dictCopy; } }
    public DictCopy copyBasic { get { return dictCopy; } }
    public DictCopy mMain { get { return dictCopy; } }
    public DictCopy mapCfgData { get { return dictCopy; } }
    public DictCopy dictCopyMap { get { return dictCopy; } }
    public DictCopy copyData { get { return dictCopy; } }
}
