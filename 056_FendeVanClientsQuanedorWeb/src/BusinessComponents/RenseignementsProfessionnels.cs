/*
 * Turns occupation records from the professional-information service into view models, and reads
 * disability defaults and income bounds from a product definition chosen by platform and product
 * type. Every method other than ObtenirProfessions fetches the product again through
 * ObtenirProduit, casts its OLifE extension to IPAPolicyProductOLifEExtension and reads its
 * IPAInvalidite section. Only the two injected services are kept between calls, so the methods may
 * be called in any order.
 */
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.Models;
using System.Collections.Generic;
using System.Linq;
using IRenseignementsProfessionnels = FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface.IRenseignementsProfessionnels;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public class RenseignementsProfessionnels : IRenseignementsProfessionnels
    {
        private readonly IObtenirRenseignementsProfessionnels _obtenirRenseignementsProfessionnels;
        private readonly IProduitPolice _serviceProduitPolice;

        #region Constructeur

        public RenseignementsProfessionnels(IObtenirRenseignementsProfessionnels obtenirRenseignementsProfessionnels,
                                            IProduitPolice serviceProduitPolice)
        {
            _obtenirRenseignementsProfessionnels = obtenirRenseignementsProfessionnels;
            _serviceProduitPolice = serviceProduitPolice;
        }

        #endregion Constructeur

        #region Professions

        /// <summary>
        /// Each entry of the service's Donnees becomes one view model, in the same order. The
        /// localized names and keywords are looked up with langue as the key. A null name or
        /// keyword dictionary, or a null class, yields an empty string rather than null. Rente is
        /// turned into text with ToString.
        /// </summary>
        public List<ProfessionViewModel> ObtenirProfessions(int policyId, PolicyProductType famille, string langue)
        {
            List<ProfessionViewModel> professionsVueModele = new List<ProfessionViewModel>();
            var professions = _obtenirRenseignementsProfessionnels.ObtenirProfessions(policyId, famille, langue);
            foreach (ReponseObtenirInfoProfessionIndustrie profession in professions.Donnees)
            {
                professionsVueModele.Add(new ProfessionViewModel
                {
                    Classe = profession.ClasseProfession ?? string.Empty,
                    Industrie = profession.IndustrieNoms?[langue] ?? string.Empty,
                    Nom = profession.ProfessionNoms?[langue] ?? string.Empty,
                    ProfessionId = profession.ProfessionId,
                    CodeProfession = profession.CodeProfession,
                    Rente = profession.Rente.ToString(),
                    EstRelevable = profession.EstRelevable,
                    MotsCles = profession.MotsCles?[langue] ?? string.Empty
                });
            }

            return professionsVueModele;
        }

        #endregion Professions

        #region Classe d'accident

        public List<string> ObtenirClasses(string plateforme, PolicyProductType typeProduit)
        {
            var policyProduitVie = _serviceProduitPolice.ObtenirProduit(plateforme, typeProduit);

            // First throws InvalidOperationException when no CIA definition has type "C". The cast
            // throws InvalidCastException when the product extension is of another type.
            var codesCia = ((IPAPolicyProductOLifEExtension)policyProduitVie.Donnees.OLifEExtension).IPAInvalidite.IPAListeIPADefinitionCIA.First(d => d.Attributes.IPATypeCIA == "C").IPAListeIPACodeCIA;
            // The codes are sorted by Sequence from highest to lowest. For example, codes with
            // sequences 1, 2 and 3 come back in the order 3, 2, 1.
            var listeClasses = codesCia.OrderByDescending(c => c.Attributes.Sequence).Select(c => c.Attributes.IPACodeCapsil).ToList();

            return listeClasses;
        }

        /// <summary>
        /// Reads the same type "C" code list as ObtenirClasses, so the same exceptions apply when
        /// that definition is absent.
        /// </summary>
        public string ObtenirClasseParDefaut(string plateforme, PolicyProductType typeProduit)
        {
            string classeCIADefaut = "";

            var policyProduitVie = _serviceProduitPolice.ObtenirProduit(plateforme, typeProduit);
            var codesCia = ((IPAPolicyProductOLifEExtension)policyProduitVie.Donnees.OLifEExtension).IPAInvalidite.IPAListeIPADefinitionCIA.First(d => d.Attributes.IPATypeCIA == "C").IPAListeIPACodeCIA;

            // The scan covers the whole list without stopping. If several codes are flagged as
            // default, the last one in list order wins. If none is flagged, the empty string set
            // above is returned.
            foreach (var codeCia in codesCia)
            {
                // Comparing with true means a false flag and a null flag are both skipped.
                if (codeCia.Attributes.IPAEstDefaut == true)
                    classeCIADefaut = codeCia.Attributes.IPACodeCapsil;
            }

            return classeCIADefaut;
        }

        #endregion Classe d'accident

        #region Nombre d'heures par semaine

        public int ObtenirNombreHeuresDefaut(string plateforme, PolicyProductType typeProduit)
        {
            var policyProduitVie = _serviceProduitPolice.ObtenirProduit(plateforme, typeProduit);
            // The stored default is returned as it is, without any range check.
            int noDefaut = ((IPAPolicyProductOLifEExtension)policyProduitVie.Donnees.OLifEExtension).IPAInvalidite.IPADefautChoixHeureSemaine;

            return noDefaut;
        }

        #endregion Nombre d'heures par semaine

        #region Femme enceinte

        public bool ObtenirFemmeEnceinteDefaut(string plateforme, PolicyProductType typeProduit)
        {
            var policyProduitVie = _serviceProduitPolice.ObtenirProduit(plateforme, typeProduit);
            bool valeurDefaut = ((IPAPolicyProductOLifEExtension)policyProduitVie.Donnees.OLifEExtension).IPAInvalidite.IPADefautEstParental;

            return valeurDefaut;
        }

        #endregion Femme enceinte

        #region RevenuMax et RevenuMin

        /// <summary>
        /// Returned straight from the product. Nothing here checks it against ObtenirRevenuMin.
        /// </summary>
        public int ObtenirRevenuMax(string plateforme, PolicyProductType typeProduit)
        {
            var policyProduitVie = _serviceProduitPolice.ObtenirProduit(plateforme, typeProduit);
            int revenuMax = ((IPAPolicyProductOLifEExtension)policyProduitVie.Donnees.OLifEExtension).IPAInvalidite.IPARevenuMaximum;

            return revenuMax;
        }

        public int ObtenirRevenuMin(string plateforme, PolicyProductType typeProduit)
        {
            var policyProduitVie = _serviceProduitPolice.ObtenirProduit(plateforme, typeProduit);
            int revenuMin = ((IPAPolicyProductOLifEExtension)policyProduitVie.Donnees.OLifEExtension).IPAInvalidite.IPARevenuMinimum;

            return revenuMin;
        }

        #endregion RevenuMax et RevenuMin
    }
}
