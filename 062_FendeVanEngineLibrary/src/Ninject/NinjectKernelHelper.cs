/*
 * Holds one process-wide Ninject kernel. Callers may supply one with SetKernel. Otherwise the
 * first GetKernel call builds a StandardKernel and loads the modules from the assembly that holds
 * LibraryHelpersModule. A later SetKernel call replaces the kernel for every caller, including one
 * that was built lazily.
 */
using log4net;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Ninject;
using Ninject;

namespace FendeVan.Engine.Library.Infrastructure.Ninject
{
    public static class NinjectKernelHelper
    {
        static IKernel _kernel;
        static ILog _log = log4net.LogManager.GetLogger(typeof(NinjectKernelHelper));

        public static void SetKernel(IKernel kernel)
        {
            _kernel = kernel;
        }

        public static IKernel GetKernel()
        {
            // Lazy setup runs only while no kernel is set, so a kernel passed to SetKernel is
            // returned as is and never reloaded.
            if (_kernel == null)
            {
                _log.Debug("SetupKernel");
                SetupKernel();
            }
            return _kernel;
        }

        /// <summary>
        /// The IAsHelper bound in the kernel; generated code takes it once per class.
        /// </summary>
        public static IAsHelper GetAsHelper()
        {
            return GetKernel().Get<IAsHelper>();
        }

        private static void SetupKernel()
        {
            _kernel = new StandardKernel();
            // Loads every Ninject module type found in that assembly, so the bindings depend on
            // what that assembly contains.
            _kernel.Load(typeof(LibraryHelpersModule).Assembly);
        }
    }
}
