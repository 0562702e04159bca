using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Produit.Interface.Helpers
{
    /// <summary>
    /// La classe CoverageProductCache.
    /// </summary>
    public interface ICoverageProductCache
    {
        #region Properties

        #region Tous - IEnumerable(Of CoverageProduct)

        /// <summary>
        /// La liste de tous les <see cref="CoverageProduct"/> mis en cache.
        /// </summary>
        IEnumerable<CoverageProduct> Tous { get; }

        #endregion Tous - IEnumerable(Of CoverageProduct)

        #endregion Properties

        #region Methods

        #region ObtenirPourPlateformeEtTypeTous - IEnumerable(Of CoverageProduct)

        /// <summary>
        /// Retourne tous les <see cref="CoverageProduct"/> selon la plateforme et le type.
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme.</param>
        /// <param name="typeProduit">Le type de produit de la police.</param>
        /// <returns>Tous les <see cref="CoverageProduct"/> avec la plateforme et le type spécifiés.</returns>
        IEnumerable<CoverageProduct> ObtenirPourPlateformeEtTypeTous(
            string codePlateforme,
            PolicyProductType typeProduit);

        #endregion ObtenirPourPlateformeEtTypeTous - IEnumerable(Of CoverageProduct)

        #region ObtenirPourPlateformeTous - IEnumerable(Of CoverageProduct)

        /// <summary>
        /// Retourne tous les <see cref="CoverageProduct"/> selon la plateforme spécifiée.
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme.</param>
        /// <returns>Tous les <see cref="CoverageProduct"/> selon la plateforme spécifiée.</returns>
        IEnumerable<CoverageProduct> ObtenirPourPlateformeTous(string codePlateforme);

        #endregion ObtenirPourPlateformeTous - IEnumerable(Of CoverageProduct)

        #region ObtenirPourPlateformeValidesSelonDate - IEnumerable(Of CoverageProduct)

        /// <summary>
        /// Retourne tous les <see cref="CoverageProduct"/> selon la plateforme et la date.
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme.</param>
        /// <param name="date">La date de recherche.</param>
        /// <returns>Tous les <see cref="CoverageProduct"/> selon la plateforme et la date.</returns>
        IEnumerable<CoverageProduct> ObtenirPourPlateformeValidesSelonDate(
            string codePlateforme,
            DateTime date);

        #endregion ObtenirPourPlateformeValidesSelonDate - IEnumerable(Of CoverageProduct)

        #region ObtenirPourPlateformeEtTypeValidesSelonDate - IEnumerable(Of CoverageProduct)

        /// <summary>
        /// Retourne tous les <see cref="CoverageProduct"/> selon la plateforme, type et la date.
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme.</param>
        /// <param name="typeProduit">Le type de produit de la police.</param>
        /// <param name="date">La date de recherche.</param>
        /// <returns>Tous les <see cref="CoverageProduct"/> avec la plateforme, type et la date spécifiées.</returns>
        IEnumerable<CoverageProduct> ObtenirPourPlateformeEtTypeValidesSelonDate(
            string codePlateforme,
            PolicyProductType typeProduit,
            DateTime date);

        #endregion ObtenirPourPlateformeEtTypeValidesSelonDate - IEnumerable(Of CoverageProduct)

        #region ValidesSelonDate - IEnumerable(Of CoverageProduct)

        /// <summary>
        /// Retourne tous les <see cref="CoverageProduct"/> selon la date fournie.
        /// </summary>
        /// <param name="date">La date à considérer.</param>
        /// <returns>Retourne tous les <see cref="CoverageProduct"/> valides selon la date.</returns>
        IEnumerable<CoverageProduct> ValidesSelonDate(DateTime date);

        #endregion ValidesSelonDate - IEnumerable(Of CoverageProduct)

        #endregion Methods
    }
}
