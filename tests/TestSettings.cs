using Xunit;

// Windows Forms under Mono is not safe to initialise from several threads at once, so the tests run
// one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
