/*
 * Builds a ContexteTextesSensibilisation from a policy request XML document. AssemblerContexte
 * finds the first Policy element and maps each of its Life/Coverage children through
 * AssemblerContexteProtection. It then combines those protections with policy-level and
 * document-level values. Relative paths are read against the Policy element or against each
 * Coverage element, while paths starting with /TXLife are read against the whole document. No
 * state is kept between calls.
 */
using VALVIVIO.IPA.Service.Rapport.Helpers;
using VALVIVIO.IPA.Service.Rapport.Interface.Assembleur;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;
using CoverageProductCodeQuanedor = FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode;
using FendeVan.Core.Models.Constants;
using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace VALVIVIO.IPA.Service.Rapport.Assembleur
{
    public class AssembleurContexteSensibilisation : IAssembleurContexteSensibilisation
    {
        /// <summary>
        /// Absolute path; only the first matching Policy is used, and a document without one makes
        /// the coverage selection throw a NullReferenceException.
        /// </summary>
        private const string XPATH_POLICE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy";

        /// <summary>
        /// Same text as XPATH_PRODUCT_CODE, but it is read against the Policy element rather than a
        /// Coverage, so it yields the policy's own code.
        /// </summary>
        private const string XPATH_PLATEFORME = @"ProductCode";
        private const string XPATH_PROTECTIONS = @"Life/Coverage";
        private const string XPATH_INDICATEUR_CPP = @"OLifEExtension/IndProdCPP";
        private const string XPATH_PAIEMENT_ABREGE = @"OLifEExtension/CodePaiementAbrege";

        private const string XPATH_CODE_OPTION = @"Life/DivType/@tc";
        private const string XPATH_TYPE_GARANTIE_SUPPLEMENT = @"OLifEExtension/TypeGarantieSupplement";

        /// <summary>
        /// Absolute, so every Party in the document adds its id attribute to AssureXMLIds, and a
        /// Party without an id throws.
        /// </summary>
        private const string XPATH_ASSURES_ID = @"/TXLife/TXLifeRequest/OLifE/Party";
        private const string XPATH_XML_ID = @"id";
        private const string XPATH_TYPE_PROTECTION = @"./LivesType/@tc";
        private const string XPATH_ORDRE_TRI_PROTECTIONS = @"OLifEExtension/OrdreTriProtection";
        private const string XPATH_ORDRE_TRI_OPTIONS = @"OLifEExtension/OrdreTriOption";
        private const string XPATH_COVERAGE_ID = @"OLifEExtension/FendeVanCoverageID";
        private const string XPATH_SHORTNAME = @"ShortName";
        private const string XPATH_PRODUCT_CODE = @"ProductCode";
        private const string XPATH_COVERAGE_TYPE = @"OLifEExtension/CoverageType/@tc";
        private const string XPATH_ASSURES = @"LifeParticipant";
        private const string XPATH_ASSURE_ID = @"PartyID";
        private const string XPATH_CODE_PROTECTION = @"OLifEExtension/CodeProtection";
        private const string XPATH_OPTIONS = @"OLifEExtension/Options";
        private const string XPATH_OPTION_ID = @"CouvertureID";
        private const string XPATH_CATEGORIE_PRODUIT = @"OLifEExtension/CategorieProduit";
        private const string XPATH_PERIODE_PH_SOMMAIRE = @"OLifEExtension/PeriodePHSommaire";
        private const string XPATH_REGIME_AVENANT = @"OLifEExtension/RegimeAvenant";

        private const string XPATH_OCCUP_CLASS = @"/TXLife/TXLifeRequest/OLifE/Party/Employment/OccupClass/@tc";
        /// <summary>
        /// Any Coverage under any Policy with this product code sets EstMaladie, not only the
        /// coverages of the first Policy.
        /// </summary>
        private const string XPATH_ASS_MALADIE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[ProductCode = '1037442070']";

        public ContexteTextesSensibilisation AssemblerContexte(XDocument xml)
        {
            var policy = xml.XPathSelectElement(XPATH_POLICE);
            var protections = policy.XPathSelectElements(XPATH_PROTECTIONS)
                .Select(AssemblerContexteProtection).ToList();

            // Both dictionaries come from the same list, so two coverages sharing a
            // FendeVanCoverageID or an id attribute make ToDictionary throw an ArgumentException.
            // EstCPP is true only for the exact text "1".
            return new ContexteTextesSensibilisation()
            {
                Plateforme = policy.ValeurDe(XPATH_PLATEFORME),
                EstCPP = (policy.ValeurDe(XPATH_INDICATEUR_CPP) == "1"),
                Protections = protections.ToDictionary(x => x.CoverageId),
                ProtectionsParXMLId = protections.ToDictionary(x => x.CoverageXMLId),
                CodePaiementAbrege = policy.ValeurDe(XPATH_PAIEMENT_ABREGE),
                CodeOption = policy.ValeurDe(XPATH_CODE_OPTION),
                TypeGarantieSupplement = policy.ValeurDe(XPATH_TYPE_GARANTIE_SUPPLEMENT),
                AssureXMLIds = xml.XPathSelectElements(XPATH_ASSURES_ID).Select(x => x.Attribute(XPATH_XML_ID).Value).ToList(),
                OccupClass = xml.ValeurDe(XPATH_OCCUP_CLASS),
                EstMaladie = xml.XPathSelectElements(XPATH_ASS_MALADIE).Any()
            };
        }

        /// <summary>
        /// Throws when the Coverage lacks an id attribute or an OrdreTriProtection element, or when
        /// its ProductCode names no CoverageProductCode member.
        /// </summary>
        private ContexteProtection AssemblerContexteProtection(XElement xElement)
        {
            // Read once and reused: "1" marks the principal protection and "4" an option, and any
            // other value leaves both flags false.
            var coverageType = xElement.ValeurDe(XPATH_COVERAGE_TYPE);

            // Unlike OrdreTri, this sort order is optional: a missing or empty element gives null,
            // while non-numeric text still throws a FormatException.
            var ordreTriOption = xElement.XPathSelectElement(XPATH_ORDRE_TRI_OPTIONS)?.Value;
            int? ordreTriOptionInt = null;
            if (!string.IsNullOrEmpty(ordreTriOption))
                ordreTriOptionInt = Convert.ToInt32(ordreTriOption);

            // EstConjointe is true for any LivesType value other than "1". The product code is
            // parsed twice, once for ProductCode and once for the PPPH lookup.
            return new ContexteProtection
            {
                CoverageId = xElement.ValeurDe(XPATH_COVERAGE_ID),
                CoverageXMLId = xElement.Attribute(XPATH_XML_ID).Value,
                ShortName = xElement.ValeurDe(XPATH_SHORTNAME),
                ProductCode = (CoverageProductCode)Enum.Parse(typeof(CoverageProductCode), xElement.ValeurDe(XPATH_PRODUCT_CODE)),
                OrdreTri = Convert.ToInt32(xElement.XPathSelectElement(XPATH_ORDRE_TRI_PROTECTIONS).Value),
                OrdreTriOption = ordreTriOptionInt,
                EstConjointe = (xElement.ValeurDe(XPATH_TYPE_PROTECTION) != "1"),
                EstProtectionPrincipale = (coverageType == "1"),
                EstOption = (coverageType == "4"),
                EstAvenantPPPH = CoverageProductCodeQuanedor.AvenantsPPPH.Contains((CoverageProductCode)Enum.Parse(typeof(CoverageProductCode), xElement.ValeurDe(XPATH_PRODUCT_CODE))),
                CategorieProduit = xElement.ValeurDe(XPATH_CATEGORIE_PRODUIT),
                AssureIds = new System.Collections.Generic.HashSet<string>(
                    xElement.XPathSelectElements(XPATH_ASSURES).Select(x => x.Attribute(XPATH_ASSURE_ID).Value)),
                CodeProtection = xElement.ValeurDe(XPATH_CODE_PROTECTION),
                OptionIds = xElement.XPathSelectElements(XPATH_OPTIONS).Select(x => x.Attribute(XPATH_OPTION_ID).Value).ToList(),
                CoverageType = coverageType,
                PeriodePhSommaire = xElement.ValeurDe(XPATH_PERIODE_PH_SOMMAIRE),
                RegimeAvenant = xElement.ValeurDe(XPATH_REGIME_AVENANT)
            };
        }
    }
}
