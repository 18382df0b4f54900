/*
 * Draws a hero portrait from a SimpleHeroInfo, falling back to the hero table for the icon, name
 * and stars when the info lacks them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class PortraitIcon : MonoBehaviour
    {
        public UISprite border;
        public UISprite icon;
        public UILabel levelLabel;
        public UILabel nameLabel;
        public List<GameObject> stars = new List<GameObject>();

        public void Init(SimpleHeroInfo info)
        {
            UIHero hero = UIHero.GetHeroById(info.HeroId);
            // An info icon takes precedence; otherwise the hero's icon is used, or an empty name
            // if the id is unknown.
            icon.spriteName = !string.IsNullOrEmpty(info.icon) ? info.icon : (hero != null ? hero.HeroIcon : string.Empty);
            // A HeroHQId above 0 chooses the frame; otherwise info.quality does.
            border.spriteName = UIHero.HeroFrameName(info.HeroHQId > 0 ? info.HeroHQId : info.quality);
            levelLabel.gameObject.SetActive(info.isShowLv || info.isPvp);
            levelLabel.text = "Lv" + info.HeroLv;
            // Takes the first non-null of num, then name, then the hero name; an empty num still
            // wins because ?? tests only for null.
            SetName(info.num ?? info.name ?? (hero != null ? hero.Name : string.Empty));
            // PvP info supplies its own star count; otherwise the table's count is used, or 0 for
            // an unknown hero.
            int star = info.isPvp ? info.HeroStarId : (hero != null ? hero.StarLevel : 0);
            for (int i = 0; i < stars.Count; i++)
            {
                stars[i].SetActive((info.isNeedSetStar || info.isPvp) && i < star);
            }
        }

        public void SetName(string text)
        {
            nameLabel.text = text;
        }
    }
}
