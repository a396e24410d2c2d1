// The program's managers share statics and one simulated instrument: run the tests one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
