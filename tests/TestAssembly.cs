// The tests share the configuration file in the startup folder, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
