/*
 * Declares the insured operations used around age: parameter validation, lookup of the policy
 * effective date, and adjustment of tobacco status by age.
 */
using System;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Client.BusinessComponent
{
    public interface IClientRefacto
    {
        List<Message> ValiderParametres(int? assureId, DateTime? dateNaissance);
        DateTime ObtenirDateEtablissement(int assureId);
        void AjusterStatutAssureSelonAge(int assureId, int age);
    }
}
