/*
 * Declares the service contract for reading a policy's occupational record and the profession list
 * for a family and language, with results wrapped in ReponseService rather than returned as raw
 * entities. Each operation has two overloads: one takes an IIPAFendeVanDbContext and the other
 * omits it.
 */
using RequeteGeneriqueVM = VALVIVIO.IPA.Service.Core.Models;
using System;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Net.Http;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service
{
    public interface IObtenirRenseignementsProfessionnels
    {
        ReponseService<ReponseObtenirRenseignementsProfessionnels> Obtenir(Int32 policeId, PolicyProductType? famille, IIPAFendeVanDbContext contexteBD);
        /// <summary>
        /// With no context argument, the caller supplies no database context and leaves that choice
        /// to the implementation.
        /// </summary>
        ReponseService<ReponseObtenirRenseignementsProfessionnels> Obtenir(Int32 policeId, PolicyProductType? famille);

        ReponseService<IEnumerable<ReponseObtenirInfoProfessionIndustrie>> ObtenirProfessions(Int32 policeId, PolicyProductType famille, string codeLangue, IIPAFendeVanDbContext contexteBD);
        ReponseService<IEnumerable<ReponseObtenirInfoProfessionIndustrie>> ObtenirProfessions(Int32 policeId, PolicyProductType famille, string codeLangue);
    }
}
