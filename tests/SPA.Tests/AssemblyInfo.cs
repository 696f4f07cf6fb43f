using Xunit;

// The providers share the running Microsoft Project stand-in and the saved filter file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
