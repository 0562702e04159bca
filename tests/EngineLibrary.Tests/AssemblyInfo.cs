using Xunit;

// The tests share the library's process-wide kernel (NinjectKernelHelper), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
