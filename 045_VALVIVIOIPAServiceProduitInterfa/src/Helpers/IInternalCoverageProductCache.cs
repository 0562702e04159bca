using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;

namespace VALVIVIO.IPA.Service.Produit.Interface.Helpers
{
    /// <summary>
    /// La classe InternalCoverageProductCache.
    /// </summary>
    public interface IInternalCoverageProductCache
    {
        #region Methods

        #region ObtenirParType - IEnumerable(Of IGrouping(Of String, CoverageProduct))

        /// <summary>
        /// Obtenir la liste des <see cref="CoverageProduct"/> valides selon une date groupées par type de produit.
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme.</param>
        /// <param name="date">La date.</param>
        IEnumerable<IGrouping<string, CoverageProduct>> ObtenirParType(string codePlateforme, DateTime date);

        #endregion ObtenirParType - IEnumerable(Of IGrouping(Of String, CoverageProduct))

        #endregion Methods
    }
}
