// The tests run on the thread pool, not on xunit's synchronization context of as many threads as processors:
// a bUnit wait blocks its thread, and once each of that context's threads is so blocked, the answers that the
// other tests' apps await through it wait until one of those waits times out.
[assembly: Xunit.CollectionBehavior(MaxParallelThreads = -1)]
