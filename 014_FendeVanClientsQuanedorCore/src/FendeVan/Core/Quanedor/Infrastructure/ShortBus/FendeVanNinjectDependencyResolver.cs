/*
 * Resolves services for the ShortBus mediator from a Ninject kernel. Each lookup first resolves an
 * ICurrentInformationService from the kernel and asks whether it has current information, then
 * asks the kernel only for bindings whose name is empty or whitespace, so named bindings are never
 * returned to the mediator.
 */
using System;
using System.Collections.Generic;
using Ninject;
using ShortBus;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows;

namespace FendeVan.Core.Quanedor.Infrastructure.ShortBus
{
    public class FendeVanNinjectDependencyResolver : IDependencyResolver
    {
        private ICurrentInformationService _currentInformationService;
        private readonly IKernel _kernel;

        public FendeVanNinjectDependencyResolver(IKernel kernel)
        {
            _kernel = kernel;
        }

        public object GetInstance(Type type)
        {
            return HasCurrentInformation()
                ? _kernel.Get(type, bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name))
                : _kernel.Get(type, bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name));
        }

        public IEnumerable<T> GetInstances<T>()
        {
            return HasCurrentInformation()
                ? _kernel.GetAll<T>(bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name))
                : _kernel.GetAll<T>(bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name));
        }

        private bool HasCurrentInformation()
        {
            // Resolved again on every lookup and kept in the field, so the field holds the
            // instance from the latest call; Ninject's TryGet yields null when nothing is bound,
            // and a null service counts as having no current information.
            _currentInformationService = _kernel.TryGet<ICurrentInformationService>();
            return _currentInformationService != null && _currentInformationService.HasCurrentInformation();
        }
    }
}
