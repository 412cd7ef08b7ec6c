using Xunit;

// MyMusic, HTMLGenerator and AlbumDataManager keep the library in static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
