// Stand-in for the Ninject package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Collections.Generic;
using Ninject.Parameters;
using Ninject.Planning.Bindings;
using Ninject.Planning.Targets;

namespace Ninject.Activation
{
    /// <summary>What a ToMethod callback or a constructor-argument callback receives.</summary>
    public interface IContext
    {
        IKernel Kernel { get; }
        IRequest Request { get; }
        IBinding Binding { get; }
    }

    /// <summary>A request for a service, made by Get/TryGet/GetAll/CanResolve or by a constructor parameter.</summary>
    public interface IRequest
    {
        Type Service { get; }
        Func<IBindingMetadata, bool> Constraint { get; }
        IEnumerable<IParameter> Parameters { get; }
        IRequest ParentRequest { get; }
        ITarget Target { get; }
        bool IsOptional { get; }
        bool IsUnique { get; }
    }

    internal sealed class Request : IRequest
    {
        public Request(Type service, Func<IBindingMetadata, bool> constraint, IEnumerable<IParameter> parameters, IRequest parentRequest, ITarget target, bool isOptional, bool isUnique)
        {
            Service = service;
            Constraint = constraint;
            Parameters = parameters ?? new IParameter[0];
            ParentRequest = parentRequest;
            Target = target;
            IsOptional = isOptional;
            IsUnique = isUnique;
        }

        public Type Service { get; }
        public Func<IBindingMetadata, bool> Constraint { get; }
        public IEnumerable<IParameter> Parameters { get; }
        public IRequest ParentRequest { get; }
        public ITarget Target { get; }
        public bool IsOptional { get; }
        public bool IsUnique { get; }
    }

    internal sealed class Context : IContext
    {
        public Context(IKernel kernel, IRequest request, IBinding binding)
        {
            Kernel = kernel;
            Request = request;
            Binding = binding;
        }

        public IKernel Kernel { get; }
        public IRequest Request { get; }
        public IBinding Binding { get; }
    }
}
