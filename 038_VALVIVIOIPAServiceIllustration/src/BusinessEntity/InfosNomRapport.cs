/*
 * Internal carrier of the values used to build a report name: the holder's first and last name or
 * company name, a natural-person flag, a category and the main protections.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity
{
    internal class InfosNomRapport : IInfosNomRapport
    {
        public int CategorieProtectionFamille { get; set; }
        public string NomPreneur { get; set; }
        public string PrenomPreneur { get; set; }
        public string RaisonSociale { get; set; }
        public bool EstPersonnePhysique { get; set; }
        /// <summary>
        /// Qualified from global:: because a bare Protection resolves to the enclosing
        /// VALVIVIO.IPA.Service.Protection namespace before the imported type.
        /// </summary>
        public IEnumerable<global::VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection> ListeProtectionsPrincipales { get; set; }
    }
}
