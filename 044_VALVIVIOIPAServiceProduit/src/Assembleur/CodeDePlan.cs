using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using ACORD2 = FendeVan.Core.Models.ACORD2;
using ACORD2Ext = FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using VALVIVIO.IPA.Service.Produit.Interface.Assembleur;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Core.Models.Models;

namespace VALVIVIO.IPA.Service.Produit.Assembleur
{
    public class CodeDePlan : ICodeDePlan
    {
        #region Methodes - interface publique
        /// <summary>
        /// Assembler le élément IPAGestionCodePlan
        /// </summary>
        /// <param name="definitionsCouverture">les données spécifiques des définitions de couverture</param>
        /// <returns>GestionCodePlanInfo</returns>
        public IEnumerable<GestionCodePlanInfo> AssemblerGestionCodePlanInfo(IEnumerable<CoverageProduct> definitionsCouverture)
        {
            // ToList runs the projection at once, so a cast failure surfaces here rather than at
            // the caller's enumeration.
            return definitionsCouverture.Select(x =>
            { 
                GestionCodePlanInfo gestionCodePlanInfo = new GestionCodePlanInfo();
                // The cast throws InvalidCastException if an item's extension is not an
                // IPACoverageProductOLifEExtension, and a null extension gives a
                // NullReferenceException.
                gestionCodePlanInfo.IPAGestionCodePlan = ((ACORD2Ext.IPACoverageProductOLifEExtension)x.OLifEExtension).IPAGestionCodePlan;
                // Coverage products carry sale dates, unlike rider products, which use their
                // option effective and expiry dates.
                gestionCodePlanInfo.DateEffective = x.SaleEffectiveDate;
                gestionCodePlanInfo.DateExpiration = x.SaleExpirationDate;

                return gestionCodePlanInfo;
            }).ToList();
        }

        /// <summary>
        /// Assembler le élément IPAGestionCodePlan
        /// </summary>
        /// <param name="definitionsGarantie">les données spécifiques des définitions de garantie</param>
        /// <returns>GestionCodePlanInfo</returns>
        public IEnumerable<GestionCodePlanInfo> AssemblerGestionCodePlanInfo(IEnumerable<CovOptionProduct> definitionsGarantie)
        {
            return definitionsGarantie.Select(x =>
            {
                GestionCodePlanInfo gestionCodePlanInfo = new GestionCodePlanInfo();
                // The plan code sits one level deeper, under IPAGarantieComp; a null
                // IPAGarantieComp throws NullReferenceException.
                gestionCodePlanInfo.IPAGestionCodePlan = ((ACORD2Ext.IPACovOptionOLifEExtension)x.OLifEExtension).IPAGarantieComp.IPAGestionCodePlan;
                // Rider products take EffDate and ExpDate where coverage products take their sale
                // dates.
                gestionCodePlanInfo.DateEffective = x.EffDate;
                gestionCodePlanInfo.DateExpiration = x.ExpDate;

                return gestionCodePlanInfo;
            }).ToList();
        }
        #endregion
    }
}
