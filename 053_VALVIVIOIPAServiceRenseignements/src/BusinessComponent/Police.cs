/*
 * Reads and changes the link between a policy and its professional-information record, using a
 * database context supplied by the caller. Each public method first loads the policy with its
 * coverages through ObtenirPolice. Nothing here saves, so the caller must save the context for
 * attach and detach to be stored. ObtenirFamille gets the product family from the policy's first
 * coverage through the product service, or from the platform's default configuration when there
 * are no coverages.
 */
using System.Data.Entity;
using System.Linq;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using RPResources = VALVIVIO.IPA.Service.RenseignementsProfessionnels.Properties.Resources;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.BusinessComponent
{
    public class Police : IPolice
    {
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IConfigurationProduit _serviceConfigProduit;

        public Police(IProduitProtection serviceProduitProtection, IConfigurationProduit serviceConfigProduit)
        {
            _serviceProduitProtection = serviceProduitProtection;
            _serviceConfigProduit = serviceConfigProduit;
        }

        #region Méthodes privées

        private static IPAPolicyEx ObtenirPolice(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            // Include brings the coverages in the same query, so ObtenirFamille can inspect them
            // without another round trip.
            var police = contexteBD.IPAPolicyEx.Include(i => i.Coverages).First(f => f.PolicyId == policeId);

            if (police == null)
            {
                throw new ServiceException(RPResources.journal_0004);
            }

            return police;
        }

        #endregion

        public void AttacherRenseignementsProfessionnels(int policeId, RenseignementProfessionnel renseignementProfessionnel, IIPAFendeVanDbContext contexteBD)
        {
            var police = ObtenirPolice(policeId, contexteBD);
            // Sets the navigation property, and the context fills in the foreign key when it
            // saves. Any record linked before is replaced but not deleted.
            police.RenseignementProfessionnel = renseignementProfessionnel;
        }

        public void DetacherRenseignementsProfessionnels(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            var police = ObtenirPolice(policeId, contexteBD);
            // Only the foreign key is cleared, and the record itself stays in the table. Deleting
            // it is left to the caller, as SupprimerRenseignementsProfessionnels does.
            police.IdRenseignementProfessionnel = null;
        }

        public RenseignementProfessionnel ObtenirRenseignementProfessionnel(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            var police = ObtenirPolice(policeId, contexteBD);

            // Covers two failure cases with the same message: the policy has no link, or the link
            // points to a row that Find cannot locate.
            if (police.IdRenseignementProfessionnel == null)
                throw new ServiceException(string.Format(RPResources.journal_0111, police.IdRenseignementProfessionnel));

            // Find checks the entities the context already tracks before it queries the database.
            var renseignementProfessionnel = contexteBD.IEBT2008_RenseignementProfessionnel.Find(police.IdRenseignementProfessionnel.Value);
            if (renseignementProfessionnel == null)
                throw new ServiceException(string.Format(RPResources.journal_0111, police.IdRenseignementProfessionnel.Value));

            return renseignementProfessionnel;
        }

        public PolicyProductType ObtenirFamille(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            var police = ObtenirPolice(policeId, contexteBD);

            if (!police.Coverages.Any())
            {
                // With no coverage to derive it from, the family falls back to the platform
                // default code for the policy's product code.
                var codeFamilleParDefaut = _serviceConfigProduit.ObtenirConfigurationPlateforme(police.PolicyProductCode).Donnees.IPAConfiguration.IPADefaultPolicyProductTypeCode;
                // The tc attribute must be numeric text. For example, "3" gives
                // (PolicyProductType)3, while non-numeric text makes int.Parse throw
                // FormatException.
                return (PolicyProductType)int.Parse(codeFamilleParDefaut.Attributes.tc);
            }

            // Only the first coverage's product code is used, together with the policy's
            // special-quotation flag.
            var reponseObtenirCodeFamille = _serviceProduitProtection.ObtenirFamille(police.Coverages.First().ProductCode, police.EstCotationSpeciale);
            return reponseObtenirCodeFamille.Donnees;
        }

        public bool EstEnCotationSpeciale(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            var police = ObtenirPolice(policeId, contexteBD);
            return police.EstCotationSpeciale;
        }
    }
}
