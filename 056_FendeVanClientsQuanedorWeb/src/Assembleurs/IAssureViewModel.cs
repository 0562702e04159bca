using System;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Builds insured-person models for the carousel. The protection model, establishment date and
    /// special-rating flag are passed along so each insured person is shown against the selected
    /// coverage.
    /// </summary>
    public interface IAssureViewModel
    {
        /// <summary>
        /// Assembleur d'assuré à partir du service Protection au ViewModel. 
        /// Aussi utilisé par les autres assembleurs (pages 2, 4, 6) pour assembler les assurés et les clients côté ViewModel pour loader le carousel selon la protection.
        /// </summary>
        /// <param name="assure">Assuré retourné par le service de protection.</param>
        /// <param name="assures">Liste d'assurés retournée par le service de protection.</param>
        /// <param name="clients">Les clients.</param>
        /// <param name="protection">Protection retournée par le service de protection.</param>
        /// <param name="dateEtablissement">La date d'établissement.</param>
        /// <param name="estCotationSpeciale">if set to <c>true</c> [est cotation speciale].</param>
        AssureSelectionnee AssemblerAssure(IAssure assure, IEnumerable<IAssure> assures, IEnumerable<IInfoClient> clients, Models.ProtectionViewModel protection, DateTime dateEtablissement, bool estCotationSpeciale);

        /// <summary>
        /// Assemblers the assures.
        /// </summary>
        /// <param name="assures">Les assures.</param>
        /// <param name="clients">Les clients.</param>
        /// <param name="protection">La protection.</param>
        /// <param name="dateEtablissement">La date d'établissement.</param>
        /// <param name="estCotationSpeciale">True si une cotation spéciale est demandée. Sinon, false.</param>
        /// <returns></returns>
        List<AssureSelectionnee> AssemblerAssures(IEnumerable<IAssure> assures, IEnumerable<IInfoClient> clients, Models.ProtectionViewModel protection, DateTime dateEtablissement, bool estCotationSpeciale);
    }
}
