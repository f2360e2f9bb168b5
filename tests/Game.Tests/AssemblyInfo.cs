using Xunit;

// The engine stand-in is one global world: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
