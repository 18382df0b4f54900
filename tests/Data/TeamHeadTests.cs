/*
 * Checks that team 7 resolves to a picture of its own and an unknown team 99 to the placeholder
 * text.
 */
using Com.Cyvenex.H1.Blo;
using Xunit;

namespace Tests.Data
{
    // DictTeamHeadBlo builds only together with UI.UIHero (heroes area).
    [Collection("Data")]
    public class TeamHeadTests
    {
        [Fact]
        public void TeamHead_OwnPictureOrPlaceholder()
        {
            DataDb.UseFull();
            Assert.Equal("head_default2", DictTeamHeadBlo.GetTeamHeadByTeamId(7));
            Assert.Equal("测试", DictTeamHeadBlo.GetTeamHeadByTeamId(99));
        }
    }
}
