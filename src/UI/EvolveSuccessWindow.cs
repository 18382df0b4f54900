/*
 * Compares a hero's three attributes before and after a star-up. The after side uses the hero's
 * current values and icon. The before side uses the star table's growth values and an icon drawn
 * for one star lower. Each step label shows level times the difference between the two, to two
 * decimals, in gray.
 */
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication.DbModel;
using UnityEngine;

namespace UI
{
    public class EvolveSuccessWindow : MonoBehaviour
    {
        public GameObject mBeforeHeroHeadIcon;
        public GameObject mAfterHeroHeadIcon;
        public UILabel mBeforeStrValue;
        public UILabel mBeforeIntValue;
        public UILabel mBeforeAgiValue;
        public UILabel mAfterStrValue;
        public UILabel mAfterIntValue;
        public UILabel mAfterAgiValue;
        public UILabel mStepStr;
        public UILabel mStepInt;
        public UILabel mStepAgi;

        private void Start()
        {
        }

        private void Update()
        {
        }

        public void Init(UIHero hero)
        {
            this.mAfterHeroHeadIcon.GetComponent<HeroHeadIcon>().Init(hero, true, true, false);
            // The before icon uses the hero's type frame and icon with StarLevel - 1, so a hero at
            // star 1 asks for star 0.
            this.mBeforeHeroHeadIcon.GetComponent<HeroHeadIcon>().Init("UI_hero_kuang_" + hero.TypeId.ToString(), hero.HeroIcon, hero.StarLevel - 1, hero.Level, false, true, true);
            this.mAfterStrValue.text = hero.Str.ToString("f2");
            this.mAfterIntValue.text = hero.Int.ToString("f2");
            this.mAfterAgiValue.text = hero.Agi.ToString("f2");
            // The before values come from the star table for the previous star. The hero's current
            // Str, Int and Agi are therefore compared against that table's growth numbers, not
            // against stored earlier values.
            float strGrowthById = DictHeroStarBlo.GetSTRGrowthById(hero.HeroId, hero.StarLevel - 1);
            float intGrowthById = DictHeroStarBlo.GetINTGrowthById(hero.HeroId, hero.StarLevel - 1);
            float aGIGrowthById = DictHeroStarBlo.GetAGIGrowthById(hero.HeroId, hero.StarLevel - 1);
            this.mBeforeStrValue.text = strGrowthById.ToString("f2");
            this.mBeforeIntValue.text = intGrowthById.ToString("f2");
            this.mBeforeAgiValue.text = aGIGrowthById.ToString("f2");
            // Level times the gap between the current growth and that growth, e.g. level 10,
            // Str 3.50, growth 3.00 gives 5.00.
            float num4 = hero.Level * (hero.Str - strGrowthById);
            float num5 = hero.Level * (hero.Int - intGrowthById);
            float num6 = hero.Level * (hero.Agi - aGIGrowthById);
            // Each label reads as an opening bracket, the attribute name, a plus and the
            // difference, for example "(name + 5.00)". Str takes its name from GetText, while Int
            // and Agi index LanguageTools.lang directly.
            this.mStepStr.text = RichTextColorData.GetColoredRichText("(" + LanguageTools.GetText(0x3f9) + " + " + num4.ToString("f2") + ")", RichTextColorData.GRAY);
            this.mStepInt.text = RichTextColorData.GetColoredRichText("(" + LanguageTools.lang[0x3fb] + " + " + num5.ToString("f2") + ")", RichTextColorData.GRAY);
            this.mStepAgi.text = RichTextColorData.GetColoredRichText("(" + LanguageTools.lang[0x3fa] + " + " + num6.ToString("f2") + ")", RichTextColorData.GRAY);
        }
    }
}
