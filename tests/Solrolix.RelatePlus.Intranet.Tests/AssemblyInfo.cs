using Xunit;

// The host stand-in keeps its stores in static singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
