// Stand-in for the Ninject package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using Ninject.Planning.Bindings;
using Ninject.Syntax;

namespace Ninject.Modules
{
    /// <summary>A set of bindings loaded into a kernel.</summary>
    public interface INinjectModule
    {
        /// <summary>The module's full type name; HasModule looks modules up by it.</summary>
        string Name { get; }
        IKernel KernelInstance { get; }
        void OnLoad(IKernel kernel);
    }

    public abstract class NinjectModule : BindingRoot, INinjectModule
    {
        public IKernel Kernel { get; private set; }

        public IKernel KernelInstance => Kernel;

        public virtual string Name => GetType().FullName;

        public void OnLoad(IKernel kernel)
        {
            Kernel = kernel;
            Load();
        }

        /// <summary>Declares the module's bindings; called once, when the kernel loads the module.</summary>
        public abstract void Load();

        public override void AddBinding(IBinding binding) => Kernel.AddBinding(binding);

        public override void RemoveBinding(IBinding binding) => Kernel.RemoveBinding(binding);

        public override void Unbind(Type service) => Kernel.Unbind(service);
    }
}
