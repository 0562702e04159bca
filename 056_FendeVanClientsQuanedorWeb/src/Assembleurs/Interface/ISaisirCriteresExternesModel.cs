using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs.Interface
{
    /// <summary>
    /// The interface name differs from the file name and the returned model. Keep this exact
    /// spelling wherever it is referenced.
    /// </summary>
    public interface ISaisirCriteresExternesModel
    {
        /// <summary>
        /// Assemble le SaisirCriteresExternesModel
        /// </summary>
        /// <param name="policyId">Identifiant de la police</param>
        /// <param name="langue">Code de la langue</param>
        /// <returns>Le model de SaisirCriteresExternesModel</returns>
        Models.SaisirCriteresExternesModel Assembler(int policyId, string langue);
    }
}
