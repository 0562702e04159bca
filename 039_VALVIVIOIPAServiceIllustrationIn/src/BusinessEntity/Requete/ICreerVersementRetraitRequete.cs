/*
 * Request carrying a PoliceId, a ListeDureeMontantDepotSpecifie of IDureeMontant pairs, and a
 * RendreIllustrationObsolete flag.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public interface ICreerVersementRetraitRequete
    {
        int PoliceId { get; set; }

        List<IDureeMontant> ListeDureeMontantDepotSpecifie { get; set; }

        bool RendreIllustrationObsolete { get; set; }

    }
}
