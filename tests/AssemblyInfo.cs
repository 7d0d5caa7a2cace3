using Xunit;

// The tests share the SIDLBrowser singleton and WinForms state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
