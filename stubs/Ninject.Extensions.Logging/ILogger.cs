// Stand-in for the Ninject.Extensions.Logging package, not served by any registry here: only the members the code calls, written from its callers.
using System;

namespace Ninject.Extensions.Logging
{
    /// <summary>
    /// A logger for one type. The code imports this namespace and calls no member of it; this
    /// contract is what makes the namespace exist.
    /// </summary>
    public interface ILogger
    {
        Type Type { get; }
    }
}
