/*
 * Declares the contract that builds a ShortNameInfo response from a plan code definition together
 * with an effective date and an expiration date.
 */
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using System;
using BusinessEntity = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Protection.Interface.Assembleur
{
    public interface IListeShortNames
    {
        BusinessEntity.Reponse.ShortNameInfo Assembler(IPACodePlanDef codePlanDef, DateTime dateEffective, DateTime dateExpiration);
        
    }
}
