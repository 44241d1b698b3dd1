using Xunit;

// The jobs share the program's static state (CAppInfo's start mode and batch path), as the
// program itself does, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
