using Xunit;

public class CacheManagerTests
{
    [Fact]
    public void CachedMissStaysNullAndClearDropsRowsAndMisses()
    {
        CacheManager.Clear();
        CacheManager.Set("miss", null);
        CacheManager.Set("row", 1);
        CacheManager.Set("row", 2);
        Assert.True(CacheManager.IsExist("miss"));
        Assert.Null(CacheManager.Get("miss"));
        Assert.Equal(2, CacheManager.Get("row"));
        CacheManager.Clear();
        Assert.False(CacheManager.IsExist("miss"));
        Assert.False(CacheManager.IsExist("row"));
    }
}
