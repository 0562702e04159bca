using System.Collections.Generic;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Produit.Interface.Assembleur
{
    /// <summary>
    /// Builds plan-code info entries from product definitions. There are two overloads, one taking
    /// coverage products and the other taking rider products. When a caller passes null, overload
    /// resolution becomes ambiguous unless the argument is cast to one of the types.
    /// </summary>
    public interface ICodeDePlan
    {
        #region Methods

        #region AssemblerGestionCodePlanInfo - IEnumerable(Of GestionCodePlanInfo)

        /// <summary>
        /// Assembler la liste des <see cref="GestionCodePlanInfo"/> selon une liste de <see cref="CoverageProduct"/>.
        /// </summary>
        /// <param name="definitionsCouverture">Liste des <see cref="CoverageProduct"/> permettant d'assembler les <see cref="GestionCodePlanInfo"/>.</param>
        /// <returns>Liste des <see cref="GestionCodePlanInfo"/>.</returns>
        IEnumerable<GestionCodePlanInfo> AssemblerGestionCodePlanInfo(IEnumerable<CoverageProduct> definitionsCouverture);

        #endregion AssemblerGestionCodePlanInfo - IEnumerable(Of GestionCodePlanInfo)

        #region AssemblerGestionCodePlanInfo - IEnumerable(Of GestionCodePlanInfo)

        /// <summary>
        /// Assembler la liste des <see cref="GestionCodePlanInfo"/> selon une liste de <see cref="CovOptionProduct"/>.
        /// </summary>
        /// <param name="definitionsGaranties">Liste des <see cref="CovOptionProduct"/> permettant d'assembler les <see cref="GestionCodePlanInfo"/>.</param>
        /// <returns>Liste des <see cref="GestionCodePlanInfo"/>.</returns>
        IEnumerable<GestionCodePlanInfo> AssemblerGestionCodePlanInfo(IEnumerable<CovOptionProduct> definitionsGaranties);

        #endregion AssemblerGestionCodePlanInfo - IEnumerable(Of GestionCodePlanInfo)

        #endregion Methods
    } // Interface: end
} // Namespace: end
