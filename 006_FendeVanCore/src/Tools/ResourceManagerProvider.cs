/*
 * Gathers resource managers from the Ninject kernel for a policy context. The manager bound under
 * the policy's product code comes first, if one exists, followed by every unnamed IResourceManager
 * binding, and all are wrapped in a ResourceManagerCollection.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.CurrentInformation;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Tools.Resources;
using FendeVan.Shared.Workflows.CurrentInformation.Common;
using Ninject;

namespace FendeVan.Core.Tools
{
    [Bind]
    public class ResourceManagerProvider: IResourceManagerProvider<PolicyContextInformation>, IResourceManagerProvider
    {
        private readonly IKernel _kernel;

        public ResourceManagerProvider(IKernel kernel)
        {
            _kernel = kernel;
        }

        public ResourceManagerCollection GetResourceManagers(PolicyContextInformation context)
        {
            var resourceManagers = new List<IResourceManager>();
            if (context != null)
            {
                GetResourceManagersByName(context.PolicyProductCode, resourceManagers);
            }

            // The filter keeps only bindings with no name, so product-specific managers are never
            // pulled in here, and the defaults follow the named one in the list.
            resourceManagers.AddRange(_kernel.GetAll<IResourceManager>(bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name)));
            return new ResourceManagerCollection(resourceManagers);
        }

        public ResourceManagerCollection GetResourceManagers(IContextInformation context)
        {
            // A context of another type fails the cast with InvalidCastException. A null context
            // passes through and yields only the unnamed managers.
            return GetResourceManagers((PolicyContextInformation)context);
        }

        private void GetResourceManagersByName(string name, ICollection<IResourceManager> resourceManagers)
        {
            // TryGet yields null when nothing is bound under that name, so an unknown product code
            // adds nothing.
            var resourceManager = _kernel.TryGet<IResourceManager>(name);
            if (resourceManager != null)
            {
                resourceManagers.Add(resourceManager);
            }
        }
    }
}
