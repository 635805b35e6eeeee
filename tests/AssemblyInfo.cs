using Xunit;

// The engine stand-in keeps one scene and one frame clock for the process.
[assembly: CollectionBehavior (DisableTestParallelization = true)]
