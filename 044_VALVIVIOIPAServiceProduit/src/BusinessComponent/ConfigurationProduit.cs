/*
 * Reads product configuration for a platform code, mostly by fetching the policy product through
 * IProduitPolice and casting its OLifEExtension to PolicyProductOLifEExtension to reach
 * PolicyProductConfiguration. Platform-level and client lookups use the CAT product type. Limits,
 * the default family and the family list are read from IPolicyProductCache instead.
 */
using VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.Helpers;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;


namespace VALVIVIO.IPA.Service.Produit.BusinessComponent
{
    public class ConfigurationProduit : IConfigurationProduit
    {
        private readonly IProduitPolice _bcProduitPolice;

        private readonly IPolicyProductCache _policyProductCache;
        #region constructeur
        public ConfigurationProduit(IProduitPolice bcProduitPolice,
                                    IPolicyProductCache policyProductCache)
        {
            _bcProduitPolice = bcProduitPolice;
            _policyProductCache = policyProductCache;
        }
        #endregion

        #region public methodes
        public IPAPolicyProductConfiguration ObtenirConfigurationPolice(string codePlateforme, PolicyProductType typeProduit)
        {
            // The hard cast throws InvalidCastException when the extension is another type, and a
            // null product fails here with NullReferenceException.
            var results = ((PolicyProductOLifEExtension)_bcProduitPolice.ObtenirProduit(codePlateforme, typeProduit).OLifEExtension).PolicyProductConfiguration;

            // The as cast gives null instead of throwing when the configuration is not the IPA
            // subtype, so callers must handle null.
            var product = results as IPAPolicyProductConfiguration;

            return product;

        }

        public IPAPolicyProductConfiguration ObtenirConfigurationPlateforme(string codePlateforme)
        {
            // Platform-wide settings come from that platform's CAT product.
            return ObtenirConfigurationPolice(codePlateforme, PolicyProductType.CAT);
        }

        public CoverageConfiguration ObtenirConfigurationProtection(string codeProtection)
        {
            // Looking up by coverage code alone needs no platform, product type or cast, unlike
            // the overload below.
            return _bcProduitPolice.ObtenirProduitPourCodeProtection(codeProtection).OLifEExtension.PolicyProductConfiguration.CoverageConfiguration;
        }

        public CoverageConfiguration ObtenirConfigurationProtection(string codePlateforme, PolicyProductType typeProduit)
        {
            FendeVan.Core.Models.ACORD2.PolicyProduct policyProduct = _bcProduitPolice.ObtenirProduit(codePlateforme, typeProduit);
            return ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration.CoverageConfiguration;
        }

        public InsuredConfiguration ObtenirConfigurationClient(string codePlateforme)
        {
            // A null from ObtenirConfigurationPlateforme makes this member access throw.
            return ObtenirConfigurationPlateforme(codePlateforme).InsuredConfiguration;
        }

        public TransactionConfiguration ObtenirConfigurationTransaction(string codePlateforme, PolicyProductType typeProduit)
        {
            FendeVan.Core.Models.ACORD2.PolicyProduct policyProduct = _bcProduitPolice.ObtenirProduit(codePlateforme, typeProduit);
            // Only the first case transaction is returned, and an empty CaseTransactions gives
            // null.
            return ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration.CoverageConfiguration.CaseTransactions.FirstOrDefault();
        }

        public IEnumerable<string> ObtenirListePlateformes()
        {
            // This cast throws when the injected cache does not implement
            // IInternalPolicyProductCache.
            return ((IInternalPolicyProductCache)_policyProductCache).DictPlateformeEtType.Keys;
        }


        public string ObtenirPlateformeParDefaut()
        {
            // The fixed code is returned without consulting the cache.
            return "1037400001";
        }

      

        public IPALimitConfiguration ObtenirLimites(string codePlateforme)
        {
            // The CAT product is read from the cache directly, not through IProduitPolice.
            var policyOfType = _policyProductCache.ObtenirPourPlateformeEtType(codePlateforme, PolicyProductType.CAT);

            var results = ((PolicyProductOLifEExtension)policyOfType.OLifEExtension).PolicyProductConfiguration.LimitConfiguration;

            return results as IPALimitConfiguration;
        }

        public PolicyProductType ObtenirFamilleParDefaut(string codePlateforme)
        {
            var res = _policyProductCache.ObtenirConfigPourPlateforme(codePlateforme);

            // The cast from int does not check that the number names a defined PolicyProductType
            // member.
            return (PolicyProductType)Convert.ToInt32(res.IPAConfiguration.IPADefaultPolicyProductTypeCode.Attributes.tc);
        }

        public IEnumerable<string> ObtenirFamilles(string codePlateforme)
        {
            return _policyProductCache.ObtenirFamillesDeLaPlateforme(codePlateforme);
        }

        #endregion

    }
}
