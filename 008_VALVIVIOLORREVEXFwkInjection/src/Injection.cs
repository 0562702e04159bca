/*
 * Lazily creates one shared Unity container and fills it by scanning assemblies, mapping classes
 * to their matching interfaces; callers register first, then resolve through Container.
 */
using Unity;
using Unity.RegistrationByConvention;
using System.Collections.Generic;
using System.Reflection;

namespace VALVIVIO.LORREVEX.Fwk.Injection
{
    public class Injection
    {

        private static IUnityContainer _container;
        private static readonly object _containerLock = new object();

        /// <summary>
        /// Registers all existing types in the
        /// given assemblies.
        /// </summary>
        /// <param name="assemblies"></param>
        public static void RegisterTypesFromAssemblies(List<Assembly> assemblies)
        {
            // A null list registers nothing rather than throwing.
            if (assemblies != null)
            {
                // Maps a class such as Foo to IFoo with a transient lifetime, so each resolve
                // builds a new instance; true skips types that fail to load.
                Container.RegisterTypes(
                AllClasses.FromAssemblies(assemblies, true),
                WithMappings.FromMatchingInterface,
                WithName.Default,
                WithLifetime.Transient);

            }
        }

        public static IUnityContainer Container
        {
            get
            {
                if (_container == null)
                {
                    lock (_containerLock)
                    {
                        // Rechecked under the lock so two threads that both saw null don't each
                        // create a container.
                        if (_container == null)
                        {
                            _container = new UnityContainer();
                        }
                    }
                }

                return _container;
            }
        }
    }
}
