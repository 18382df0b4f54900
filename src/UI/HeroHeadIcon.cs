/*
 * Draws a hero's head: the frame by quality, the icon, the star marks and the level. The
 * one-argument Init shows the level and stars with no gray; the UIHero overload turns hero data
 * into sprite names and numbers for the full overload, which does all the drawing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class HeroHeadIcon : MonoBehaviour
    {
        public UISprite frame;
        public UISprite icon;
        public UILabel levelLabel;
        public List<GameObject> stars = new List<GameObject>();

        public void Init(UIHero hero)
        {
            Init(hero, true, true, false);
        }

        public void Init(UIHero hero, bool showLevel, bool showStar, bool isGray)
        {
            Init(UIHero.HeroFrameName(hero.QualityId), hero.HeroIcon, hero.StarLevel, hero.LevelId, isGray, showStar, showLevel);
        }

        public void Init(string frameName, string iconName, int star, int level, bool isGray, bool showStar, bool showLevel)
        {
            frame.spriteName = frameName;
            icon.spriteName = iconName;
            // Gray tints only the icon sprite; the frame and stars keep their colours.
            icon.color = isGray ? Color.gray : Color.white;
            for (int i = 0; i < stars.Count; i++)
            {
                // Marks fill from the start of the list. With 5 marks and star 3, marks 0 to 2
                // show and 3 to 4 hide; a star count above the list size shows them all.
                stars[i].SetActive(showStar && i < star);
            }
            levelLabel.gameObject.SetActive(showLevel);
            // The level text is written even when the label is hidden.
            SetLevel(level);
        }

        public void SetLevel(int level)
        {
            levelLabel.text = level.ToString();
        }
    }
}
