using System.Collections.Generic;
using FendeVan.Core.Models.ACORD2;

namespace VALVIVIO.IPA.Service.Produit.Interface.Helpers
{
    /// <summary>
    /// La classe InternalPolicyProductCache.
    /// </summary>
    public interface IInternalPolicyProductCache
    {
        #region Properties

        #region DictPlateformeEtType - Dictionary(Of String, Dictionary(Of String, PolicyProduct))

        /// <summary>
        /// Le dictionnaire plateforme et type de <see cref="PolicyProduct"/>.
        /// </summary>
        Dictionary<string, Dictionary<string, PolicyProduct>> DictPlateformeEtType { get; }

        #endregion DictPlateformeEtType - Dictionary(Of String, Dictionary(Of String, PolicyProduct))

        #region DictPlateforme - Dictionary(Of String, IEnumerable(Of PolicyProduct))

        /// <summary>
        /// Le dictionnaire de plateforme et de type les <see cref="PolicyProduct"/> disponibles.
        /// </summary>
        Dictionary<string, IEnumerable<PolicyProduct>> DictPlateforme { get; } 

        #endregion DictPlateforme - Dictionary(Of String, IEnumerable(Of PolicyProduct))

        #endregion Properties
    }
}
