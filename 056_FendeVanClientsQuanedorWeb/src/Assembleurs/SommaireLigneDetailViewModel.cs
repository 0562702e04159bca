/*
 * Turns one participating-option view model into a summary detail line. It copies the
 * participation id and the total insured amount. The description is the option code's ToString
 * text, not a localized label. The class holds no state, so each call is independent.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Common;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Properties;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class SommaireLigneDetailViewModel
    {

        public Models.SommaireLigneDetailViewModel AssemblerOptionParticipante(VieParticipanteViewModel monOptionParticipante)
        {
            Models.SommaireLigneDetailViewModel maprotection = new Models.SommaireLigneDetailViewModel
            {
                IdParticipation = monOptionParticipante.IdParticipation,
                Description = monOptionParticipante.CodeOptionParticipation.ToString(),
                Montant = monOptionParticipante.MontantTotalAssurance
            };
            return maprotection;
        }

    }
}
