using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Models;

using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Turns a participating-life participation into its screen model. One overload takes the
    /// coverage models already assembled for the screen, the other a single service coverage, so
    /// callers can use whichever they have on hand.
    /// </summary>
    public interface IAssembleurOptionParticipationViewModel
    {
        /// <summary>
        /// Assemble la participation au viewmodel raffiné selon l'option d'assurances prélevée.
        /// </summary>
        /// <param name="participation">La participation.</param>
        /// <param name="protections">Les protections.</param>
        /// <returns></returns>
        VieParticipanteViewModel AssemblerOptionParticipation(IPAParticipation participation, IEnumerable<Models.ProtectionViewModel> protections);

        /// <summary>
        /// Assemblers the option participation.
        /// </summary>
        /// <param name="participation">The participation.</param>
        /// <param name="protection">The protection.</param>
        /// <returns></returns>
        VieParticipanteViewModel AssemblerOptionParticipation(IPAParticipation participation, IPACoverageEx protection);
    }
}
