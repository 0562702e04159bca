/*
 * Resolves database contexts from the Ninject kernel, so the kernel's bindings decide how each one
 * is built.
 */
using Ninject;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using Ninject.Parameters;

namespace VALVIVIO.IPA.Service.Concept.DatabaseContext
{
    public class ConceptDbContextFactory : IConceptDbContextFactory
    {
        readonly IKernel _kernel;

        public ConceptDbContextFactory(IKernel kernel)
        {
            _kernel = kernel;
        }

        /// <summary>
        /// Each call resolves again, so a transient binding yields a fresh context.
        /// </summary>
        public IIPAConceptDbContext Get()
        {
            return _kernel.Get<IIPAConceptDbContext>();
        }
    }
}
