/*
 * Builds a new professional-information record prefilled from the disability defaults in a policy
 * product's extension. The profession and the observed class are left null for later input. Every
 * value is read from the same IPAInvalidite object, reached by casting OLifEExtension to
 * IPAPolicyProductOLifEExtension again for each property.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.ACORD2;
using System.Linq;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Assembleur
{
    /// <summary>
    /// Assembleur de renseignements professionnels.
    /// </summary>
    public class RenseignementsProfessionnels : Interface.Assembleur.IRenseignementsProfessionnels
    {
        /// <summary>
        /// Crée une entité de renseignements professionnels à partir de la proposition.
        /// </summary>
        /// <param name="produitPolice">Produit police.</param>
        /// <returns>Entité de renseignements professionnels.</returns>
        public RenseignementProfessionnel ObtenirNouveau(PolicyProduct produitPolice)
        {
            // The class is the Capsil code taken from the first CIA definition of type "C", using
            // the first code in it marked as default; a null flag counts as not default. Either
            // First call throws InvalidOperationException when nothing matches, and the cast
            // throws InvalidCastException if the extension is of another type. In both cases the
            // initializer fails and no record is returned. The default income is explicitly
            // converted to decimal for Revenu.
            return new RenseignementProfessionnel
            {
                Classe = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPAListeIPADefinitionCIA.First(d => d.Attributes.IPATypeCIA == "C").IPAListeIPACodeCIA.First(x => x.Attributes.IPAEstDefaut ?? false).Attributes.IPACodeCapsil,
                IdProfession = null,
                ClasseRelevee = null,
                Revenu = (decimal)((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPARevenuDefaut,
                ChoixHeureSemaine = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPADefautChoixHeureSemaine,
                EstParental = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPADefautEstParental,
                MajorationRevenu = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPAMajorationRevenuDefaut,
                SituationEmploi = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPAEmploiDefaut,
                ChoixTravailDomicile = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPAChoixTravailDomicileDefaut,
                RecoitClientele = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPARecoitClienteleDefaut,
                RegroupeContrat = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPARegroupeContratDefaut,
                CouvertAssuranceEmploi = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPACouvertAssuranceEmploiDefaut,
                CouvertRegimeIndemnisation = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPACouvertRegimeIndemnisationDefaut,
                ChoixAdmissibiliteEssentiel = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPAChoixAdmissibiliteEssentielDefaut
            };
        }
    }
}
