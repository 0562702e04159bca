/*
 * Builds a ShortNameInfo from a plan-code definition and a validity window.
 */
using System;
using DI = VALVIVIO.IPA.Service.Protection.Interface;
using EntityExt = FendeVan.Clients.Quanedor.Core.Models;
using BE = VALVIVIO.IPA.Service.Protection.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;

namespace VALVIVIO.IPA.Service.Protection.Assembleur
{
    public class ListeShortNames : DI.Assembleur.IListeShortNames
    {
        /// <summary>
        /// The plan code and Bareme come from the definition. The two dates come from the caller
        /// and are not checked against each other.
        /// </summary>
        public DI.BusinessEntity.Reponse.ShortNameInfo Assembler(IPACodePlanDef codePlanDef, DateTime dateEffective, DateTime dateExpiration)
        {
            return new DI.BusinessEntity.Reponse.ShortNameInfo
            {
                CodeDePlan = codePlanDef.IPACodePlan,
                Bareme = codePlanDef.IPABareme,
                DateEffective = dateEffective,
                DateExpiration = dateExpiration
            };
        }
    }
}
