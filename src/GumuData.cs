using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using UI;

// The mine mode's data: the player's mines and the searched one, the heroes that may defend,
// the mine-attack heroes' HP, and the flags the select pages raise when they close.
public class GumuData
{
    public List<MineralInfo> lsMiningInfo = new List<MineralInfo>();
    public List<MineralSearchInfo> m_lsMiningSearchInfo = new List<MineralSearchInfo>();
    public Dictionary<int, MinermiraViosHero> TenentHeros = new Dictionary<int, MinermiraViosHero>();
    public Dictionary<int, MineralAttackHero> attackHeroMaps = new Dictionary<int, MineralAttackHero>();
    public bool m_bShowEditDefend;
    public bool m_bShowAttackOrDepend;

    public bool IsMineralInvoked { get { return m_bShowEditDefend; } set { m_bShowEditDefend = value; } }
    public bool is_refresh_attack { get { return m_bShowAttackOrDepend; } set { m_bShowAttackOrDepend = value; } }
    public Dictionary<int, MineralAttackHero> m_hero_check_info_dict { get { return attackHeroMaps; } }

    public GumuData(SCAskPlayerMineralList sc)
    {
        Refresh(sc);
    }

    // Takes the player's mines from the reply; a searched mine not yet attacked stays.
    public void Refresh(SCAskPlayerMineralList sc)
    {
        lsMiningInfo.RemoveAll(m => m.type == MineralInfo.MineralType.Mine);
        foreach (MineralSearchInfo info in sc.mineralList)
        {
            MineralInfo mine = new MineralInfo(info);
            mine.type = MineralInfo.MineralType.Mine;
            lsMiningInfo.Add(mine);
        }
        ReSort();
        RefreshDefendHeros();
    }

    // Own mines first by id, the searched mine last.
    public void ReSort()
    {
        lsMiningInfo.Sort((a, b) => a.type != b.type ? a.type.CompareTo(b.type) : a.pmid.CompareTo(b.pmid));
    }

    public void RemoveMineral(long pmid)
    {
        lsMiningInfo.RemoveAll(m => m.pmid == pmid);
    }

    // Every active hero may defend; one already defending one of the player's mines is marked.
    public void RefreshDefendHeros()
    {
        TenentHeros.Clear();
        foreach (UIHero hero in StaticData.ActivedHeroList)
        {
            MinermiraViosHero viosHero = new MinermiraViosHero(hero);
            viosHero.selected = lsMiningInfo.Exists(m => m.type == MineralInfo.MineralType.Mine && m.defender.lsHeros != null
                && m.defender.lsHeros.Exists(h => h.instPlayerHeros.HeroId == viosHero.heroId));
            TenentHeros[viosHero.heroId] = viosHero;
        }
    }

    // A won attack (pmid > 0) makes the attacked mine the player's, still without defenders,
    // and asks for the defender setup on the way back to the mine page.
    public void BatttleOverRefresh(long pmid)
    {
        MineralInfo mine = GumuPage.curMineralInfo;
        if (pmid <= 0 || mine == null)
        {
            return;
        }
        mine.pmid = pmid;
        mine.type = MineralInfo.MineralType.Mine;
        mine.defender.lsHeros = new List<HeroInfo>();
        mine.m_bIsDefend = true;
        ReSort();
        RefreshDefendHeros();
    }
}
