/*
 * Returns a database context resolved from the Ninject kernel. NinjectModule binds that context
 * with an unscoped ToMethod, so each Get call builds a new context.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using Ninject;

namespace VALVIVIO.IPA.UpdateConcept.DatabaseContext
{
    public class ConceptDbContextFactory : IConceptDbContextFactory
    {
        private readonly IKernel _kernel;

        public ConceptDbContextFactory(IKernel kernel)
        {
            _kernel = kernel;
        }

        public IIPAConceptDbContext Get()
        {
            return _kernel.Get<IIPAConceptDbContext>();
        }
    }
}
