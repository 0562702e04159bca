using Xunit;

// The tests share the engine library's process-wide kernel (NinjectKernelHelper), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
