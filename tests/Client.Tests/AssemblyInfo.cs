using Xunit;

// The app keeps process-wide state (the IoC container, the personal folder, the UI thread): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
