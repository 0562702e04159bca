/*
 * Builds three lookups from the repository's policy products once, at construction, keyed by
 * ProductCode, which the methods call the platform code. Each layer is derived from the previous
 * one, and every getter is a plain dictionary read, so an unknown code throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Produit.Interface.Helpers;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Repositories;

namespace VALVIVIO.IPA.Service.Produit.Helpers
{
    /// <summary>
    /// Mise en cache des PolicyProducts
    /// </summary>
    public class PolicyProductCache : IPolicyProductCache, IInternalPolicyProductCache
    {
        private readonly Dictionary<string, IEnumerable<PolicyProduct>> _policyProductParPlateforme;
        private readonly Dictionary<string, Dictionary<string, PolicyProduct>> _policyProductParPlateformeEtType;
        private readonly Dictionary<string, IPAPolicyProductConfiguration> _policyProductConfigParPlateforme;

        public PolicyProductCache(IPolicyProductsRepository policyProductsRepository)
        {
            // Products without a type code are dropped. The rest are ordered by Sequence, and a
            // missing IPA extension gives a null Sequence that sorts first. GroupBy keeps that
            // order inside each group.
            _policyProductParPlateforme = policyProductsRepository.PolicyProducts
                .Where(p => p.PolicyProductTypeCode.Attributes.tc != null)
                .OrderBy(p => (p.OLifEExtension as IPAPolicyProductOLifEExtension)?.Sequence)
                .GroupBy(p => p.ProductCode)
                .ToDictionary(x => x.Key, x => x.ToArray().AsEnumerable());

            // If one platform has two products of the same type code, only the first in Sequence
            // order is kept.
            _policyProductParPlateformeEtType = _policyProductParPlateforme.ToDictionary(x => x.Key,
                x => x.Value
                    .GroupBy(p => (string)p.PolicyProductTypeCode.Attributes.tc)
                    .ToDictionary(g => g.Key, g => g.FirstOrDefault()));

            // Every product code must have a Config-typed product, or construction throws. If its
            // configuration is not an IPAPolicyProductConfiguration, the stored value is null.
            _policyProductConfigParPlateforme = _policyProductParPlateformeEtType.ToDictionary(x => x.Key, x => ((PolicyProductOLifEExtension)x.Value[((int) PolicyProductType.Config).ToString()].OLifEExtension).PolicyProductConfiguration as IPAPolicyProductConfiguration);
        }

        public IEnumerable<PolicyProduct> ObtenirPourPlateforme(string codePlateforme)
        {
            return _policyProductParPlateforme[codePlateforme];
        }

        public PolicyProduct ObtenirPourPlateformeEtType(string codePlateforme, PolicyProductType typeProduit)
        {
            // Type codes are stored as the enum's integer text, so PolicyProductType.Config is
            // looked up as its numeric value in string form.
            return _policyProductParPlateformeEtType[codePlateforme][((int) typeProduit).ToString()];
        }

        public IPAPolicyProductConfiguration ObtenirConfigPourPlateforme(string codePlateforme)
        {
            return _policyProductConfigParPlateforme[codePlateforme];
        }

        public IEnumerable<string> ObtenirFamillesDeLaPlateforme(string codePlateforme)
        {
            // Families are the type codes left after removing Config and DeleguePourPlateforme.
            // ToArray returns a snapshot instead of a live view of the keys.
            return _policyProductParPlateformeEtType[codePlateforme].Keys
                .Where(x => x != ((int)PolicyProductType.Config).ToString() && x != ((int)PolicyProductType.DeleguePourPlateforme).ToString()).ToArray();
        }
        public IEnumerable<string> ObtenirCodesPlateforme()
        {
            return _policyProductParPlateforme.Keys;
        }

        /// <summary>
        /// Both members return the cache's own dictionaries, not copies, so changes made through
        /// them affect every reader.
        /// </summary>
        Dictionary<string, Dictionary<string, PolicyProduct>> IInternalPolicyProductCache.DictPlateformeEtType => _policyProductParPlateformeEtType;
        Dictionary<string, IEnumerable<PolicyProduct>> IInternalPolicyProductCache.DictPlateforme => _policyProductParPlateforme;
    }
}
