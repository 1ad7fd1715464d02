// The client keeps its state in statics (App, configs, Application paths), so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
