using FendeVan.Core.Workflows.CurrentInformation;
using System;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Contextualization
{
    /// <summary>
    /// This interface encapsulates all the information and functionality to Contextualize (Imbue Contextual Information) for an Insurance Policy.
    /// </summary>
    public interface IContextualizationEngine
    {
        /// <summary>
        /// The engine wraps the given continuation, so the inner action runs inside the policy
        /// context it sets up.
        /// </summary>
        Action<PolicyContextInformation, Action> Execute { get; }
        /// <summary>
        /// Async form of Execute; the wrapped continuation returns a Task that must be awaited.
        /// </summary>
        Func<PolicyContextInformation, Func<Task>, Task> ExecuteAsync { get; }
        /// <summary>
        /// Same wrapping for continuations that produce a value; the object result is passed back
        /// to the caller.
        /// </summary>
        Func<PolicyContextInformation, Func<Task<object>>, Task<object>> DynamicExecuteAsync { get; }
    }
}
