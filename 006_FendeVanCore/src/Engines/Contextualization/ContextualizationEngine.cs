/*
 * Runs a caller's action inside a Ninject ambient scope. Before the action runs, the given policy
 * context is stored in the scoped current information service resolved for that scope. There are
 * three forms: synchronous, asynchronous, and asynchronous with an object result. Each is exposed
 * as a delegate property. The scope is disposed when the action finishes or throws. Scoped
 * services, including the stored context, therefore last only for that one run.
 */
using FendeVan.Core.Repositories.Services.Interfaces;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.AmbientScope;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;
using System;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Contextualization
{
    [Bind]
    public class ContextualizationEngine : IContextualizationEngine
    {
        private readonly IKernel _kernel;
        /// <summary>
        /// This same name opens the ambient scope and resolves the scoped service in each of the
        /// three methods, so the context lands on this scope's instance.
        /// </summary>
        private static readonly string scopeIdentifier = "Illustration";

        public ContextualizationEngine(IKernel kernel)
        {
            _kernel = kernel;
        }

        /// <summary>
        /// Each get wraps the static method in a new delegate, so callers invoke it like a method,
        /// e.g. Execute(ctx, () =&gt; Work()).
        /// </summary>
        public Action<Workflows.CurrentInformation.PolicyContextInformation, Action> Execute
        {
            get { return new Action<Workflows.CurrentInformation.PolicyContextInformation, Action>(InternalExecute); }
        }
        public Func<Workflows.CurrentInformation.PolicyContextInformation, Func<Task>, Task> ExecuteAsync
        {
            get { return new Func<Workflows.CurrentInformation.PolicyContextInformation, Func<Task>, Task>(InternalExecuteAsync); }
        }

        public Func<Workflows.CurrentInformation.PolicyContextInformation, Func<Task<object>>, Task<object>> DynamicExecuteAsync
        {
            get { return new Func<Workflows.CurrentInformation.PolicyContextInformation, Func<Task<object>>, Task<object>>(InternalDynamicExecuteAsync); }
        }

        private static void InternalExecute(Workflows.CurrentInformation.PolicyContextInformation ctx, Action actionToExecute)
        {
            // A null action returns at once, without opening a scope or touching the context.
            if (actionToExecute == null)
            {
                return;
            }

            using (new NinjectAmbientScope(scopeIdentifier))
            {
                var currentInformationService = FendeVanStaticKernel.GetInstance<IScopedCurrentInformationService>(scopeIdentifier);

                // The context is set before the action runs, so the action executes with this
                // policy context already in place.
                currentInformationService.SetPolicyContextInformation(ctx);

                actionToExecute();
            }
        }

        private static async Task InternalExecuteAsync(Workflows.CurrentInformation.PolicyContextInformation ctx, Func<Task> actionToExecute)
        {
            if (actionToExecute == null)
            {
                return;
            }

            using (new NinjectAmbientScope(scopeIdentifier))
            {
                var currentInformationService = FendeVanStaticKernel.GetInstance<IScopedCurrentInformationService>(scopeIdentifier);

                currentInformationService.SetPolicyContextInformation(ctx);

                // Awaiting inside the using keeps the scope alive until the task completes.
                // Returning the task unawaited would dispose the scope while the work is still
                // running.
                await actionToExecute();
            }
        }

        private static async Task<object> InternalDynamicExecuteAsync(Workflows.CurrentInformation.PolicyContextInformation ctx, Func<Task<object>> actionToExecute)
        {
            if (actionToExecute == null)
            {
                // A null action completes with null as its result.
                return null;
            }

            using (new NinjectAmbientScope(scopeIdentifier))
            {
                var currentInformationService = FendeVanStaticKernel.GetInstance<IScopedCurrentInformationService>(scopeIdentifier);

                currentInformationService.SetPolicyContextInformation(ctx);

                // The result is awaited before the using block exits, so the scope outlives the
                // action and its value flows back to the caller.
                return await actionToExecute();
            }
        }
    }
}
