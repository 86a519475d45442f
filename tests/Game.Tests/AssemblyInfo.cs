using Xunit;

// The engine stand-in, the singletons and the data folder setting are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
