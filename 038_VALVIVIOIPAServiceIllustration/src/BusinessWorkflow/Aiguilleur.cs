/*
 * Decides whether a policy can use the new proposal procedure by running a chain of eligibility
 * checks, each switched on by an appSettings key. EstEligibleNouvellePropo loads the policy from
 * the IPACore database and passes one boolean through six Verifier methods in a fixed order:
 * platform, company policyholder, main coverage family, minor insured, riders, regular insured.
 * The platform check sets the starting value, and each later check runs only while that value is
 * still true, so the first failing check decides the result. The injected business component
 * evaluates each rule; this class picks which rules apply and what data each one gets.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using System;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Illustration.BusinessWorkflow
{
    /// <summary>
    /// Gère la détermination de la procédure a utiliser pour valider les propositions
    /// </summary>
    public class Aiguilleur : Interface.BusinessWorkflow.IAiguilleur
    {
        /// <summary>
        /// Names of the appSettings keys. For the three list keys, the key's existence turns the
        /// check on, and its value is read as a list separated by ';'.
        /// </summary>
        private const string KeyConfigPlateformeProduit = "EligibleCI_PlateformeProduit";
        private const string KeyConfigPreneurEntreprise = "EligibleCI_PreneurEntreprise";
        private const string KeyConfigFamilleProtectionPrincipale = "EligibleCI_FamilleProtection";
        private const string KeyConfigAssureMineur = "EligibleCI_AssureMineur";
        private const string KeyConfigCodesProduitsGarantie = "EligibleCI_GarantieComplementaire";
        private const string KeyConfigAssureRegulier = "EligibleCI_AssureRegulier";


        /// <summary>
        /// Read once when the instance is built, unlike the Presente properties below, which read
        /// configuration on every access. Null means the key is absent, and the matching check is
        /// then skipped.
        /// </summary>
        public virtual string ConfigAssureMineur { get; } = ConfigurationManager.AppSettings[KeyConfigAssureMineur];


        public virtual string ConfigAssureRegulier { get; } = ConfigurationManager.AppSettings[KeyConfigAssureRegulier];

        public virtual string ConfigPreneurEntreprise { get; } = ConfigurationManager.AppSettings[KeyConfigPreneurEntreprise];

        /// <summary>
        /// True whenever the key exists. An empty value still turns the check on, and
        /// GetConfigStringValues then returns an empty list.
        /// </summary>
        public virtual bool ConfigPlateformeProduitPresente => KeyIsPresentConfig(KeyConfigPlateformeProduit);

        public virtual bool ConfigFamilleProtectionPrincipalePresente => KeyIsPresentConfig(KeyConfigFamilleProtectionPrincipale);

        public virtual bool ConfigFamilleGarantiePresente => KeyIsPresentConfig(KeyConfigCodesProduitsGarantie);

        /// <summary>
        /// Business component that evaluates every individual rule.
        /// </summary>
        private readonly Interface.BusinessComponent.IAiguilleur _aiguilleurBc;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public Aiguilleur(Interface.BusinessComponent.IAiguilleur aiguilleurBc, IFendeVanDbContextFactory dbContextFactory)
        {
            _aiguilleurBc = aiguilleurBc;
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Vérifie sur le produit est compatible avec la nouvelle propo
        /// </summary>
        public bool EstEligibleNouvellePropo(XmlDocument xmlDsignP, int policyId)
        {
            // The cast requires the factory to return an IPAFendeVanDbContext for the
            // IPACore schema. Disposing the context at the end of the block ends every query made
            // through it.
            using (var contexteBd = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPACore))
            {
                // FirstOrDefault returns null when no policy has this id.
                var policyEx = ObtenirPolicyEx(policyId, contexteBd);

                // OfType filters lazily, so each check that reads covEx enumerates the policy's
                // coverages again while the context is still open.
                var covEx = policyEx.Coverages.OfType<IPACoverageEx>();
                // The platform check starts from true, and each later call receives the previous
                // result.
                var estEligible = VerifierPlateForme(policyEx, true);
                estEligible = VerifierPresencePreneurEntreprise(policyEx, estEligible);
                estEligible = VerifierFamille(covEx, estEligible);
                estEligible = VerifierAssureMineur(covEx, estEligible);
                estEligible = VerifierGaranties(covEx, estEligible);
                estEligible = VerifierAssureRegulier(xmlDsignP, estEligible);

                return estEligible;
            }
        }

        /// <summary>
        /// Tests presence only, so a key with an empty value counts as present.
        /// </summary>
        public virtual bool KeyIsPresentConfig(string key)
        {
            return ConfigurationManager.AppSettings[key] != null;
        }

        /// <summary>
        /// Splits the raw setting on ';' without trimming: "A;B" gives ["A","B"] and "A;;B" gives
        /// ["A","","B"]. A missing or empty key gives an empty list, not null.
        /// </summary>
        public virtual List<string> GetConfigStringValues(string key)
        {
            var liste = new List<string>();
            var appSettings = ConfigurationManager.AppSettings[key];
            if (!string.IsNullOrEmpty(appSettings))
            {
                liste.AddRange(appSettings.Split(';').ToList());
            }
            return liste;
        }

        /// <summary>
        /// The caller owns the context, which must stay open for the lazy coverage reads that
        /// follow.
        /// </summary>
        public virtual IPAPolicyEx ObtenirPolicyEx(int policyId, IPAFendeVanDbContext contexteBd)
        {
            return contexteBd.IPAPolicyEx.FirstOrDefault(p => p.PolicyId == policyId);
        }

        /// <summary>
        /// When the platform key exists, the incoming value is replaced by the product-code test,
        /// so this check has to come first in the chain. Without the key, the incoming value passes
        /// through unchanged.
        /// </summary>
        public virtual bool VerifierPlateForme(IPAPolicyEx policyEx, bool estEligible)
        {
            if (ConfigPlateformeProduitPresente)
            {
                var codeProduit = policyEx.PolicyProductCode;
                estEligible = _aiguilleurBc.EstPlateFormeAcceptee(codeProduit, GetConfigStringValues(KeyConfigPlateformeProduit));
            }
            return estEligible;
        }

        /// <summary>
        /// Runs only while still eligible and when the key exists. bool.Parse accepts "true" or
        /// "false" in any case and throws FormatException for any other value. With "false", the
        /// check is skipped and the incoming value is kept.
        /// </summary>
        public virtual bool VerifierPresencePreneurEntreprise(IPAPolicyEx policyEx, bool estEligible)
        {
            var valPreneurEntreprise = ConfigPreneurEntreprise;
            if (estEligible && valPreneurEntreprise != null)
            {
                if (bool.Parse(valPreneurEntreprise))
                {
                    var personnesMorales = policyEx.IPA_PersonnesMorales;
                    estEligible = _aiguilleurBc.ContientAucunPreneurEntreprise(personnesMorales);
                }
            }
            return estEligible;
        }

        /// <summary>
        /// Only main coverages (CoverageType.Coverage) are compared with the configured family
        /// list.
        /// </summary>
        public virtual bool VerifierFamille(IEnumerable<IPACoverageEx> couvertures, bool estEligible)
        {
            if (estEligible && ConfigFamilleProtectionPrincipalePresente)
            {
                estEligible = _aiguilleurBc.ContientUniquementCouverturePrincipaleAcceptee(ObtenirCouverturesPrincipales(couvertures), GetConfigStringValues(KeyConfigFamilleProtectionPrincipale));
            }
            return estEligible;
        }

        /// <summary>
        /// DateTime.Now is the reference date for the age test, so the same policy can pass today
        /// and fail on another day. The same bool.Parse rules as for the policyholder key apply.
        /// </summary>
        public virtual bool VerifierAssureMineur(IEnumerable<IPACoverageEx> coverageEx, bool estEligible)
        {
            var valAssureMineur = ConfigAssureMineur;
            if (estEligible && valAssureMineur != null)
            {
                if (bool.Parse(valAssureMineur))
                {
                    estEligible = _aiguilleurBc.ContientAucunAssureMineur(ObtenirAssures(coverageEx), DateTime.Now);
                }
            }
            return estEligible;
        }

        /// <summary>
        /// Only rider coverages (CovOption) are compared with the configured list of product codes.
        /// </summary>
        public virtual bool VerifierGaranties(IEnumerable<IPACoverageEx> couvertures, bool estEligible)
        {
            if (estEligible && ConfigFamilleGarantiePresente)
            {
                estEligible = _aiguilleurBc.ContientUniquementGarantieAcceptee(ObtenirGaranties(couvertures), GetConfigStringValues(KeyConfigCodesProduitsGarantie));
            }
            return estEligible;
        }

        /// <summary>
        /// This is the only check that reads the XML request instead of the stored policy. It is
        /// skipped when the key is absent or set to "false".
        /// </summary>
        public virtual bool VerifierAssureRegulier(XmlDocument xmlDsignP, bool estEligible)
        {
            var valAssureRegulier = ConfigAssureRegulier;

            if (estEligible && valAssureRegulier != null)
            {
                if (bool.Parse(valAssureRegulier))
                {
                    estEligible = _aiguilleurBc.EstSimplifiee(xmlDsignP);
                }
            }
            return estEligible;
        }

        /// <summary>
        /// ToList materializes the filtered coverages before they go to the business component.
        /// </summary>
        public virtual List<IPACoverageEx> ObtenirCouverturesPrincipales(IEnumerable<IPACoverageEx> coverageEx)
        {
            return coverageEx
                .Where(x => x.CoverageType == CoverageType.Coverage).ToList();
        }

        public virtual List<IPACoverageEx> ObtenirGaranties(IEnumerable<IPACoverageEx> coverageEx)
        {
            return coverageEx
                .Where(x => x.CoverageType == CoverageType.CovOption).ToList();
        }

        public virtual List<IPAInsuredCoverageEx> ObtenirAssures(IEnumerable<IPACoverageEx> coverageEx)
        {
            var assures = new List<IPAInsuredCoverageEx>();
            foreach (var item in coverageEx)
            {
                // Every coverage is scanned, but only insured links whose own coverage is
                // Coverage are kept. Insured people on riders are excluded from the minor check.
                var enfants = item.InsuredCoverages
                    .Where(x => x.Coverage.CoverageType == CoverageType.Coverage)
                    .OfType<IPAInsuredCoverageEx>();
                // The list holds one entry per insured-coverage link, so a person insured on two
                // main coverages appears twice.
                assures.AddRange(enfants);
            }

            return assures;
        }
    }
}
