/*
 * Declares one grouping entry: a platform code, an integer grouping code, and the protection types
 * it contains with their bounds.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity
{
    public interface IRegroupementProduitsTypeProtection
    {
        #region Properties

        string CodePlateforme { get; set; }

        #region CodeRegroupement - Integer

        int CodeRegroupement { get; set; }

        #endregion CodeRegroupement - Integer

        #region ListeInfoTypeProtection - List(Of TypeProtectionInfo)

        /// <summary>
        /// Declared as a mutable List, unlike the IEnumerable used by the enclosing response.
        /// </summary>
        List<ITypeProtectionInfo> ListeInfoTypeProtection { get; set; }

        #endregion ListeInfoTypeProtection - List(Of TypeProtectionInfo)

        #endregion Properties
    } // Interface: end
} // Namespace: end
