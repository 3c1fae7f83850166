// The devices keep state in statics (alarm code, board version), so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
