/*
 * Fills the head icon from an arena chat hero entry, taking the frame from hqId and using an empty
 * icon name when heroId matches no hero.
 */
using UnityEngine;
using UI;

public class PVPViewHeroItems : MonoBehaviour
{
    public HeroHeadIcon headIcon;

    public void InitHeroHead(Com.Cyvenex.H1.Communication.ChatArenaHeroInfo info)
    {
        UIHero hero = UIHero.GetHeroById(info.heroId);
        headIcon.Init(UIHero.HeroFrameName(info.hqId), hero != null ? hero.HeroIcon : string.Empty, info.starId, info.level, false, true, true);
    }
}
