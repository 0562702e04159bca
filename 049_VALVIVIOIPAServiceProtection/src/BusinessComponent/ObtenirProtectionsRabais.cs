/*
 * Works out which principal coverages on a policy qualify for a discount, and which of them
 * actually get it. ObtenirProtectionAyantDroitRabais filters the coverages through
 * VerificationEstAdmissibleRabais and keeps each one's id, insureds and product family. The caller
 * then passes that list along a chain: ListeProtectionAvecTemporaire, then
 * ListeProtectionRabaisApplicable, then ObtenirCouverturesAvecRabais. No state is kept between
 * these calls. VerifierRabaisDesactive separately reads the special-quotation flag that turns the
 * discount calculation off.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using System.Threading.Tasks;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class ObtenirProtectionsRabais: IObtenirProtectionsRabais
    {
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly ICotationSpecialePolice _serviceCotationSpecial;
        private readonly IProduitProtection _serviceProduitProtection;

        public ObtenirProtectionsRabais(ICotationSpecialePolice serviceCotationSpecial, IProduitProtection serviceProduitProtection, IProduitPolice serviceProduitPolice)
        {
            _serviceCotationSpecial = serviceCotationSpecial;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProduitPolice = serviceProduitPolice;
        }

        public bool VerifierRabaisDesactive(int policyId)
        {
            IObtenirCotationSpecialePoliceRequete requeteCotationSpeciale = new ObtenirCotationSpecialePoliceRequete
            {
                PoliceId = policyId
            };

            // The async service call is waited on synchronously with .Result, so any failure
            // surfaces as an AggregateException.
            var retourObtenirCotationsSpeciales =
                Task.Run(async () => await _serviceCotationSpecial.ObtenirCotationsSpecialesPolice(requeteCotationSpeciale)).Result;

            var verificationRabaisDesactive = retourObtenirCotationsSpeciales.Donnees.DesactiverCalculRabais;
            return verificationRabaisDesactive;
        }

        /// <summary>
        /// Répond si la protection est admissible au rabais PT
        /// </summary>
        /// <param name="plateforme"></param>
        /// <param name="protectionPrincipales"></param>
        /// <param name="estCotationSpeciale"></param>
        /// <returns>Toutes les protections qui sont admissible au rabais.</returns>
        public IEnumerable<IProtectionRabais> ObtenirProtectionAyantDroitRabais(string plateforme, IEnumerable<Interface.BusinessEntity.Protection> protectionPrincipales, bool estCotationSpeciale)
        {
            var protectionsRabais = new List<IProtectionRabais>();
            foreach (var protectionPrincipale in protectionPrincipales)
            {
                // The family is looked up once per coverage. It is reused both for the
                // admissibility check and as the stored FamilleProduit.
                var retourObtenirFamilleProduit = _serviceProduitProtection.ObtenirFamille(protectionPrincipale.ProductCode, estCotationSpeciale).Donnees;
                if (VerificationEstAdmissibleRabais(plateforme, retourObtenirFamilleProduit, protectionPrincipale, estCotationSpeciale))
                {
                    protectionsRabais.Add(new BusinessEntity.ProtectionRabais
                    {
                        Id = protectionPrincipale.Id,
                        Assures = protectionPrincipale.Assures,
                        FamilleProduit = retourObtenirFamilleProduit
                    });
                }
            }
            return protectionsRabais;
        }

        public bool VerificationEstAdmissibleRabais(string plateforme, PolicyProductType retourObtenirFamilleProduit, Interface.BusinessEntity.Protection protection, bool estCotationSpeciale)
        {
            // Only principal coverages that are not transformations start as admissible. The check
            // below can only turn this to false, never to true.
            var estAdmissible = !protection.EstTransformation && protection.TypeProtection == CoverageLivesType.Principal;
            // The policy-level product is fetched even when estAdmissible is already false,
            // because its minimum is the fallback below.
            var retourObtenirProduitPolice =
                                    _serviceProduitPolice.ObtenirProduit(plateforme, retourObtenirFamilleProduit).Donnees;
            var retourObtenirProduit = _serviceProduitProtection.ObtenirProduit(protection.ProductCode, estCotationSpeciale).Donnees;

            // The coverage needs tc "1" and an amount at or above a minimum. The product's own
            // minimum wins, and the policy's minimum applies only when the product has none.
            // Example: product minimum null, policy minimum 100000, amount 150000 gives
            // admissible. If both minimums are null, the coverage is never admissible.
            if (!(retourObtenirProduit.OLifEExtension.IPAAdmissibleRMC.Attributes.tc == "1" &&
                  ((retourObtenirProduit.OLifEExtension.IPAMontantMinRMC != null && protection.Montant >= retourObtenirProduit.OLifEExtension.IPAMontantMinRMC) ||
                   (retourObtenirProduit.OLifEExtension.IPAMontantMinRMC == null && retourObtenirProduitPolice.OLifEExtension.IPAMontantMinRMC != null && protection.Montant >= retourObtenirProduitPolice.OLifEExtension.IPAMontantMinRMC))))
            {
                estAdmissible = false;
            }
            return estAdmissible;
        }

        public List<int> ListeProtectionAvecTemporaire(IEnumerable<IProtectionRabais> protectionsRabais)
        {
            var listeAssureProtectionTemporaire = new List<int>();
            foreach (var protectionRabais in protectionsRabais)
            {
                // Two families count here: TTPEntreprise, and one matched by its raw integer
                // value. The same pair is tested again in ObtenirCouverturesAvecRabais.
                if (protectionRabais.FamilleProduit == PolicyProductType.TTPEntreprise ||
                    (int)protectionRabais.FamilleProduit == 1037413000)
                {
                    // Only the first insured is considered. First() throws if Assures is empty.
                    var assure = protectionRabais.Assures.First();

                    // Each insured id is kept once, however many matching coverages it has.
                    if (!listeAssureProtectionTemporaire.Contains(assure.Id))
                    {
                        listeAssureProtectionTemporaire.Add(assure.Id);
                    }

                }
            }

            return listeAssureProtectionTemporaire;
        }

        public Dictionary<int, int> ListeProtectionRabaisApplicable(IEnumerable<IProtectionRabais> protectionsRabais, List<int> listeAssureProtectionTemporaire)
        {
            var listeProtectionRabaisApplicable = new Dictionary<int, int>();
            foreach (var protectionRabais in protectionsRabais)
            {
                var assure = protectionRabais.Assures.First();
                // Every discount-eligible coverage of a listed insured is counted, whatever its
                // family. Example: insured 7 holds one TTPEntreprise coverage and one other
                // eligible coverage, so the count is 2.
                if ( listeAssureProtectionTemporaire .Contains(assure.Id))
                {
                    if (!listeProtectionRabaisApplicable.ContainsKey(assure.Id))
                    {
                        listeProtectionRabaisApplicable.Add(assure.Id, 1);
                    }
                    else
                    {
                        listeProtectionRabaisApplicable[assure.Id]++;
                    }
                }
            }

            return listeProtectionRabaisApplicable;
        }



        public List<int> ObtenirCouverturesAvecRabais(IEnumerable<IProtectionRabais> protectionsRabais, Dictionary<int, int> dictAssureProtectionRabaisApplicable)
        {
            var couverturesAvecRabais = new List<int>();
            // Only coverages of the two families above are returned, and only when their first
            // insured's count exceeds 1. Continuing the example, insured 7's TTPEntreprise
            // coverage id is returned but not the other coverage. With a lone TTPEntreprise
            // coverage, the count is 1 and nothing is returned.
            couverturesAvecRabais.AddRange(protectionsRabais.Where(x => (x.FamilleProduit == PolicyProductType.TTPEntreprise || (int)x.FamilleProduit == 1037413000) &&
                        dictAssureProtectionRabaisApplicable.ContainsKey(x.Assures.First().Id) &&
                        dictAssureProtectionRabaisApplicable[x.Assures.First().Id] > 1)
                .Select(p => p.Id));

            return couverturesAvecRabais;
        }

    }
}
