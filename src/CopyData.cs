using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

public partial class CopyData
{
    public const int NORMAL_COPY_TYPE = 22;
    public const int ELITE_COPY_TYPE = 20;

    public UI.ChapterData ࡎ;
    public int atv;
    public List<DictCopyLimit> aue = new List<DictCopyLimit>();
    public SubCopyType ࣇ;
    public int atz;
    public int ࡧ;
    public int ࠉ;
    public int ࡐ;
    public string atw = string.Empty;
    public string aub = string.Empty;

    public DictCopy dictCopy;
    public InstPlayerCopy instCopy;

    public CopyData(DictCopy data)
    {
        dictCopy = data;
    }

    public void Update(InstPlayerCopy data)
    {
        instCopy = data;
    }

    public void UpdateState()
    {
        bool l_isElite = ࡎ != null && ࡎ.ࣃ == ELITE_COPY_TYPE;
        CopyData l_before = null;
        if (ࡎ != null)
        {
            foreach (CopyData copy in ࡎ.ࢫ)
            {
                if (copy == this) break;
                l_before = copy;
            }
        }
        bool l_open = l_before == null || l_before.instCopy != null;
        SubCopyType l_state;
        if (instCopy != null)
        {
            l_state = l_isElite ? SubCopyType.ELITE_COPY_PASS : SubCopyType.NORMAL_COPY_PASS;
        }
        else if (l_isElite)
        {
            l_state = l_open ? SubCopyType.ELITE_COPY_NEW : SubCopyType.ELITE_COPY_UNOPEN;
        }
        else
        {
            l_state = l_open ? SubCopyType.NORMAL_COPY_NEW : SubCopyType.NORMAL_COPY_UNOPEN;
        }
        ࣇ = l_state;
        subCopyType = l_state;
    }
}
