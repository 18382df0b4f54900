using Com.Cyvenex.H1.Communication;
using UI;

// One hero of a mine-attack team with its remaining HP and anger (percent); a hired hero keeps
// its hire record.
public class MineralAttackHero
{
    public int m_hero_id;
    public float HP = 100f;
    public float MP;
    public bool bIsDependGuangLian;
    public UIEmploy emp;
    public UIEmploy m_employ;
    public int ceh { get { return m_hero_id; } }
    public float cei { get { return HP; } }
    public float ࢦ { get { return MP; } }
    public UIEmploy ࢁ { get { return emp; } }

    public int heroId { get { return m_hero_id; } }
    public int id { get { return m_hero_id; } }
    public UIEmploy mData { get { return emp; } }
    public bool is_dead { get { return HP <= 0f; } }
    public float m_spare_hp { get { return HP; } }
    public float m_spare_power { get { return MP; } }

    // An own hero: the HP and anger left from its last mine battle, full HP otherwise.
    public MineralAttackHero(int heroId)
    {
        m_hero_id = heroId;
        MineralAttackHero last = null;
        if (StaticData.attackEnemys != null && StaticData.attackEnemys.attackHeroMaps.TryGetValue(heroId, out last))
        {
            HP = last.HP;
            MP = last.MP;
        }
    }

    public MineralAttackHero(UIEmploy employ)
    {
        m_hero_id = employ.mHeroId;
        emp = employ;
        m_employ = employ;
        HP = employ.hp;
        MP = employ.anger;
    }

    public MineralAttackHero(HeroInfo info)
    {
        m_hero_id = info.instPlayerHeros.HeroId;
        HP = info.spareHP;
        MP = info.sparePower;
    }

    public void refresh(float hp, float power)
    {
        HP = hp;
        MP = power;
        if (emp != null)
        {
            emp.hp = hp;
            emp.anger = power;
        }
    }
}
