/*
 * Helper contract that assembles SommaireViewModel instances for a policy in full, prime-only or
 * prime-detail form. It also builds participation detail lines and handles validation messages.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Helper
{
    public interface ISommaireHelper
    {
        List<SommaireLigneDetailViewModel> AjouterSommaireParticipation(IPAParticipation participation);
        Task<SommaireViewModel> ObtenirSommaire(int policyId, IDataProvider dataProvider);
        /// <summary>
        /// Returns no value, so its effect must show through the SommaireViewModel or the other
        /// arguments passed in.
        /// </summary>
        Task ConfigurerMessages(List<ValidationMessage> validationMessages,  IDataProvider dataProvider, SommaireViewModel sommaireViewModel);
        Task<SommaireViewModel> ObtenirSommaireDetailPrime(int policyId);
        Task<SommaireViewModel> ObtenirSommairePrime(int policyId);
        /// <summary>
        /// Synchronous yes/no check on a single ValidationMessage.
        /// </summary>
        bool EstMessageSpecial(ValidationMessage message);

    }
}
