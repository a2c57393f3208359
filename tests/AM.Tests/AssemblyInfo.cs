using Xunit;

// The GUI and the services share static singletons (WinformsApplication, the stand-in device): run one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
