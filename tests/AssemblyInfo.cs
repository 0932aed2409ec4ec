using Xunit;

// ZWaveManager.LibraryMode and the flash Constants are static, and the fixtures change the
// current directory: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
