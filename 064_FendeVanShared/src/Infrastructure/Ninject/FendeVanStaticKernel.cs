using Ninject;

namespace FendeVan.Shared.Infrastructure.Ninject
{
    /// <summary>
    /// Static access to the application's kernel, for code that is not built by the kernel itself
    /// (entity contexts, extension methods). The host sets Kernel once its modules are loaded.
    /// </summary>
    public static class FendeVanStaticKernel
    {
        public static IKernel Kernel { get; set; }

        public static T GetInstance<T>()
        {
            return Kernel.Get<T>();
        }

        /// <summary>
        /// The instance of T bound under the given name.
        /// </summary>
        public static T GetInstance<T>(string name)
        {
            return Kernel.Get<T>(name);
        }
    }
}
