/*
 * Creates a new professional-information record for a policy and links it to that policy. The
 * product for the given platform and family is fetched first, and a failed response stops the work
 * with a ServiceException before anything changes. The assembler builds the new record from the
 * product data, and IPolice attaches it through the navigation property. The change stays pending
 * in the caller's context until the caller saves it.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Assembleur;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow;
using RPResources = VALVIVIO.IPA.Service.RenseignementsProfessionnels.Properties.Resources;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.BusinessWorkflow
{
    public class CreationRenseignementsProfessionnels : ICreationRenseignementsProfessionnels
    {
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly Interface.Assembleur.IRenseignementsProfessionnels _assembleurRenseignementsProfessionnels;
        private readonly IPolice _bcPolice;

        public CreationRenseignementsProfessionnels(IProduitPolice serviceProduitPolice, Interface.Assembleur.IRenseignementsProfessionnels assembleurRenseignementsProfessionnels, IPolice bcPolice)
        {
            _serviceProduitPolice = serviceProduitPolice;
            _assembleurRenseignementsProfessionnels = assembleurRenseignementsProfessionnels;
            _bcPolice = bcPolice;
        }

        public void Creer(int policeId, string plateforme, PolicyProductType famille, IIPAFendeVanDbContext contexteBD)
        {
            // The response is checked before its Donnees are used, because the assembler needs
            // valid product data.
            var reponseProduitPolice = _serviceProduitPolice.ObtenirProduit(plateforme, famille);
            if (!reponseProduitPolice.EstSucces)
            {
                throw new ServiceException(RPResources.journal_0047);
            }
            
            // The record exists only in memory until the context saves. Attaching it replaces any
            // previous link without deleting the older record.
            var renseignementProfessionnel = _assembleurRenseignementsProfessionnels.ObtenirNouveau(reponseProduitPolice.Donnees);
            _bcPolice.AttacherRenseignementsProfessionnels(policeId, renseignementProfessionnel, contexteBD);
        }
    }
}
