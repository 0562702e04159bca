/*
 * Declares the age component, which validates parameters into messages and computes age to the
 * nearest birthday relative to a reference date.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Client.BusinessComponent
{
    public interface IAge
    {
        List<Message> ValiderParametres(DateTime? dateNaissance, DateTime? dateReference);
        int CalculerAgePlusProcheAnniversaire(DateTime dateNaissance, DateTime dateReference);
    }
}
