using Xunit;

// The program keeps its state in FormDL4's statics and in one registry: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
