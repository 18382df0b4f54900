/*
 * Two static helpers tested without the game fixture: the bond count over a relation cache filled
 * by hand, and the rich-text colour wrapper.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using UI;
using Xunit;

namespace Tests.Heroes
{
    public class HeroTests
    {
        [Fact]
        public void BondCount_NeedsEveryMemberOfTheBond()
        {
            RelationData bond = new RelationData { SummaryId = 1 };
            bond.NeedHero.Add(new RelationHero(new DictHeroRelation { HeroId = 1 }));
            bond.NeedHero.Add(new RelationHero(new DictHeroRelation { HeroId = 2 }));
            // The cache is static and shared, so it is cleared first; the bond is stored only
            // under hero 1's key.
            RelationData.RelationHeroCache.Clear();
            RelationData.RelationHeroCache[1] = new List<RelationData> { bond };
            Assert.Equal(1, RelationData.GetRelationNum(new List<int> { 1, 2, 3 }));
            // Heroes 1 and 3 lack member 2, so the bond does not count.
            Assert.Equal(0, RelationData.GetRelationNum(new List<int> { 1, 3 }));
        }

        [Fact]
        public void ColoredRichText_WritesNguiHexColour()
        {
            Assert.Equal("[fcc818]gold[-]", RichTextColorData.GetColoredRichText("gold", RichTextColorData.color_Yellow));
        }
    }
}
