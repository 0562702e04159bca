/*
 * Bundles the holder's first and last names, a RaisonSociale string, an EstPersonnePhysique flag
 * and an integer category code.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity
{
    public interface IInfosNomRapport
    {
        int CategorieProtectionFamille { get; set; }
        string NomPreneur { get; set; }
        string PrenomPreneur { get; set; }
        string RaisonSociale { get; set; }
        bool EstPersonnePhysique { get; set; }
        /// <summary>
        /// The global:: prefix makes name lookup start at the root namespace, so Protection
        /// resolves to the Protection service's entity and not to any nearer name.
        /// </summary>
        IEnumerable<global::VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection> ListeProtectionsPrincipales { get; set; }
    }
}
