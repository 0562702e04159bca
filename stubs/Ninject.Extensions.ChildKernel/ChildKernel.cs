// Stand-in for the Ninject.Extensions.ChildKernel package, not served by any registry here: only the members the code calls, written from its callers.
using System.Collections.Generic;
using Ninject.Activation;
using Ninject.Modules;
using Ninject.Syntax;

namespace Ninject.Extensions.ChildKernel
{
    /// <summary>A kernel with bindings of its own that hands every other request to its parent.</summary>
    public interface IChildKernel : IKernel
    {
        IResolutionRoot ParentResolutionRoot { get; }
    }

    /// <summary>
    /// Its own bindings answer first; a request they do not answer goes to the parent; an unbound
    /// concrete class that the parent cannot build either is bound to itself here.
    /// </summary>
    public class ChildKernel : KernelBase, IChildKernel
    {
        public ChildKernel(IResolutionRoot parent, params INinjectModule[] modules) : base(modules)
        {
            ParentResolutionRoot = parent;
        }

        public IResolutionRoot ParentResolutionRoot { get; }

        public override bool CanResolve(IRequest request)
        {
            return GetExplicitBindings(request).Count > 0 || ParentResolutionRoot.CanResolve(request) || GetImplicitBindings(request).Count > 0;
        }

        public override IEnumerable<object> Resolve(IRequest request)
        {
            if (GetExplicitBindings(request).Count > 0 || !ParentResolutionRoot.CanResolve(request))
            {
                return base.Resolve(request);
            }
            return ParentResolutionRoot.Resolve(request);
        }
    }
}
