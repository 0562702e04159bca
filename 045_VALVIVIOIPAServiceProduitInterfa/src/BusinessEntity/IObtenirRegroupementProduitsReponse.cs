/*
 * Declares a response holding a sequence of per-platform grouping entries.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity
{
    public interface IObtenirRegroupementProduitsReponse 
    {
        #region Properties

        #region ListeRegroupementProduitsTypeProtection - List(Of IRegroupementProduitsTypeProtection)

        /// <summary>
        /// Typed as IEnumerable, so holders can only enumerate it; each entry carries its own
        /// platform and grouping code.
        /// </summary>
        IEnumerable<IRegroupementProduitsTypeProtection> ListeRegroupementProduitsTypeProtection { get; set; }

        #endregion ListeRegroupementProduitsTypeProtection - List(Of IRegroupementProduitsTypeProtection)

        #endregion Properties
    } // Interface: end
} // Namespace: end
