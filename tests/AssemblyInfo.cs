// The game keeps its state in statics (StaticData, CacheManager, the engine's scene), so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
