// Stand-in for the Ninject package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using Ninject.Activation;
using Ninject.Planning.Targets;

namespace Ninject.Planning.Targets
{
    /// <summary>A constructor parameter the kernel is about to fill.</summary>
    public interface ITarget
    {
        string Name { get; }
        Type Type { get; }
    }

    internal sealed class ParameterTarget : ITarget
    {
        public ParameterTarget(System.Reflection.ParameterInfo parameter)
        {
            Name = parameter.Name;
            Type = parameter.ParameterType;
            Parameter = parameter;
        }

        public string Name { get; }
        public Type Type { get; }
        public System.Reflection.ParameterInfo Parameter { get; }
    }
}

namespace Ninject.Parameters
{
    /// <summary>A value handed to an activation, by Get/TryGet or by a binding.</summary>
    public interface IParameter
    {
        string Name { get; }
        object GetValue(IContext context, ITarget target);
    }

    /// <summary>Fills the constructor parameter of the same name.</summary>
    public class ConstructorArgument : IParameter
    {
        private readonly Func<IContext, object> _valueCallback;

        public ConstructorArgument(string name, object value)
        {
            Name = name;
            _valueCallback = context => value;
        }

        public ConstructorArgument(string name, Func<IContext, object> valueCallback)
        {
            Name = name;
            _valueCallback = valueCallback;
        }

        public string Name { get; }

        public object GetValue(IContext context, ITarget target) => _valueCallback(context);

        internal virtual bool AppliesTo(ITarget target) => string.Equals(target.Name, Name, StringComparison.Ordinal);
    }

    /// <summary>Fills the constructor parameter whose type is the given one (WithConstructorArgument&lt;T&gt;).</summary>
    internal sealed class TypeMatchingConstructorArgument : ConstructorArgument
    {
        private readonly Type _type;

        public TypeMatchingConstructorArgument(Type type, object value) : base(type.Name, value)
        {
            _type = type;
        }

        internal override bool AppliesTo(ITarget target) => target.Type == _type;
    }
}
