/*
 * Declares the contract that copies a business special quote onto a platform coverage entity and
 * returns a sequence of strings.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using SourceCotationSpeciale = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.ICotationSpeciale;
using DestinationCotationSpeciale = FendeVan.Clients.Quanedor.Core.Models.IPACoverageEx;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;

namespace VALVIVIO.IPA.Service.Protection.Interface.Assembleur
{
    public interface IModifierCotationSpecialeRequete
    {
        /// <summary>
        /// The product configuration comes as the whole service response rather than only its data,
        /// so an implementation can also see whether that lookup succeeded.
        /// </summary>
        IEnumerable<string> AjusterCotationSpeciale(SourceCotationSpeciale source, DestinationCotationSpeciale destination, ReponseService<IPAPolicyProductConfiguration> reponseObtnConfigPlateforme);

    }
}
