using Xunit;

// Every test works on the one database that db/setup.sh prepares, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
