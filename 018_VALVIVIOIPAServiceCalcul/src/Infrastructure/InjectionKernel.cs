/*
 * Holds one shared Ninject kernel, created lazily on the first Instance access; Reset drops it so
 * the next access builds a new one.
 */
using Ninject;

namespace VALVIVIO.IPA.Service.Calcul.Infrastructure
{
    public static class InjectionKernel
    {
        static IKernel _kernel;
        public static IKernel Instance
        {
            get
            {
                if (_kernel == null)
                    _kernel = new StandardKernel();
                return _kernel;
            }
        }
        public static void Reset()
        {
            _kernel = null;
        }
    }
}
