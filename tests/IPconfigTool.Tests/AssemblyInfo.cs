using Xunit;

// The tests that talk UDP share the tool's local port and the stand-in's ports.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
