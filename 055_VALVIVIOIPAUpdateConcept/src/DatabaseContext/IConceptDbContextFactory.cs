/*
 * Declares the factory whose contexts UpdateConcept opens and disposes on each call.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.UpdateConcept.DatabaseContext
{
    public interface IConceptDbContextFactory
    {
        IIPAConceptDbContext Get();
    }
}
