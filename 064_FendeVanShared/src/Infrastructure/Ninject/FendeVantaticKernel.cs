using Ninject;

namespace FendeVan.Shared.Infrastructure.Ninject
{
    /// <summary>
    /// Static access to the application's kernel, for code that is not built by the kernel itself
    /// (entity contexts, extension methods). The host sets Kernel once its modules are loaded.
    /// </summary>
    public static class FendeVantaticKernel
    {
        public static IKernel Kernel { get; set; }

        public static T GetInstance<T>()
        {
            return Kernel.Get<T>();
        }
    }
}
