/*
 * Base for steps that add one description per protection to the end of the list, in the order the
 * subclass's ObtenirProtections returns. Each new entry carries the coverage id, ShortName and
 * ProductCode plus a text version suffix. NomFichier is left empty, so AssignerNomFichier names
 * the entry later.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public abstract class ObtenirTrierProtectionsBase : ITraitementListeDescription
    {
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitGarantie _serviceProduitGarantie;

        /// <summary>
        /// This constructor leaves the guarantee service null. ObtenirSuffixeVersionTexte reads
        /// that service only for non-principal protections.
        /// </summary>
        protected ObtenirTrierProtectionsBase(IProduitProtection serviceProduitProtection)
            : this(serviceProduitProtection, null)
        {
        }

        protected ObtenirTrierProtectionsBase(IProduitProtection serviceProduitProtection, IProduitGarantie serviceProduitGarantie)
        {
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProduitGarantie = serviceProduitGarantie;
        }

        public abstract int Sequence { get; }

        public void Traiter(XDocument xml111, LinkedList<DescriptionInfo> listeDescriptions, ContexteTextesSensibilisation contexte)
        {
            var protections = ObtenirProtections(xml111, contexte);

            foreach (var protection in protections)
            {
                var suffixeVersionTexte = ObtenirSuffixeVersionTexte(protection.ShortName, protection.EstProtectionPrincipale, contexte.Plateforme);

                // A version of 3 becomes "_3". A null version gives an empty suffix, so the later
                // file name has no version part.
                listeDescriptions.AddLast(
                    new DescriptionInfo
                    {
                        CouvertureId = protection.CoverageId,
                        ShortName = protection.ShortName,
                        ProductCode = protection.ProductCode,
                        SuffixeVersionTexte = suffixeVersionTexte.HasValue ? $"_{suffixeVersionTexte.Value}" : string.Empty
                    });
            }
        }

        protected abstract IEnumerable<ContexteProtection> ObtenirProtections(XDocument xml111, ContexteTextesSensibilisation contexte);
        
        /// <summary>
        /// A principal protection takes IPAVersionTexteRapport from its product's OLifEExtension,
        /// which must be an IPACoverageProductOLifEExtension. Any other protection takes it from
        /// the guarantee looked up by platform and ShortName, and gets null when that lookup
        /// returns no data.
        /// </summary>
        private int? ObtenirSuffixeVersionTexte(string shortname, bool estProtectionPrincipale, string plateforme)
        {
            if (estProtectionPrincipale)
            {
                var produit = _serviceProduitProtection.ObtenirProduit(shortname);
                return ((IPACoverageProductOLifEExtension) produit.Donnees.OLifEExtension).IPAVersionTexteRapport;
            }

            var detailGarantie = _serviceProduitGarantie.ObtenirIPAGarantieComp(plateforme, shortname);

            return detailGarantie.Donnees?.IPAVersionTexteRapport;
        }
    }
}
