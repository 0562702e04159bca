/*
 * Supplies a new concept database context, which Concept disposes after each use.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.Concept.DatabaseContext {
    public interface IConceptDbContextFactory {
        IIPAConceptDbContext Get();
    }
}
