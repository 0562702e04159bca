using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Client.Interface.BusinessEntity
{
    /// <summary>
    /// Interface de contrat pour entité de preneur physique.
    /// </summary>
    public interface IInfoPreneurPhysique
    {
        /// <summary>
        /// Identifiant du preneur = insured. 
        /// </summary>
        int participantId { get; set; }

        /// <summary>
        /// Prénom du preneur contrat.
        /// </summary>
        string PrenomPreneur { get; set; }

        /// <summary>
        /// Nom de famille du preneur du contrat.
        /// </summary>
        string NomPreneur { get; set; }
    }
}
