/*
 * Builds one default insured: the client service returns default client information for the
 * platform, effective date and client number, and the client assembler turns it into an Insured.
 */
using System;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Repositories.Services;
using System.Data.Entity;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    public partial class Illustration
    {
        /// <summary>
        /// noClientPolice counts from 1, and clientRefere is null when no ABF client is given; both
        /// go to the client service as given.
        /// </summary>
        public Insured CreerClientParDefaut(string codePlateforme, DateTime dateEffective, int noClientPolice
                                            , IInfoClient clientRefere)
        {
            IInfoClient model =
                _serviceClient.ObtenirInfoClientValeurParDefaut(codePlateforme, dateEffective, noClientPolice
                                                                       , clientRefere);
            Insured clientAAjouter = _assembleurClient.ExtraireInsured(model);

            return clientAAjouter;
        }
    }
}
