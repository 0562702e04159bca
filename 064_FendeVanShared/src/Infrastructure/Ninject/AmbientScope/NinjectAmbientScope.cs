using System;
using System.Threading;

namespace FendeVan.Shared.Infrastructure.Ninject.AmbientScope
{
    /// <summary>
    /// A named scope that flows with the logical call (async included) while it is open; disposing
    /// it closes it and brings back the scope that was open before.
    /// </summary>
    public class NinjectAmbientScope : IDisposable
    {
        private static readonly AsyncLocal<NinjectAmbientScope> _innermost = new AsyncLocal<NinjectAmbientScope>();

        private readonly NinjectAmbientScope _outer;

        public string Name { get; }

        public NinjectAmbientScope(string name)
        {
            Name = name;
            _outer = _innermost.Value;
            _innermost.Value = this;
        }

        /// <summary>
        /// The innermost open scope with that name, or null when none is open.
        /// </summary>
        public static NinjectAmbientScope Current(string name)
        {
            for (var scope = _innermost.Value; scope != null; scope = scope._outer)
            {
                if (scope.Name == name)
                {
                    return scope;
                }
            }
            return null;
        }

        public void Dispose()
        {
            if (_innermost.Value == this)
            {
                _innermost.Value = _outer;
            }
        }
    }
}
