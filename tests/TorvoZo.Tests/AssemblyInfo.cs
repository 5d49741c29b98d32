using Xunit;

// The tests share loopback servers, WCF hosts and Mono's WinForms driver: run the collections one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
