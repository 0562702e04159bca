/*
 * Declares the assembler contract that turns profession data, industry data and occupational
 * records into response entities. Two overloads build the full
 * ReponseObtenirRenseignementsProfessionnels. One builds it from the record plus the profession
 * and industry lookups, and the other builds it from the record alone. A third method builds the
 * lighter ReponseObtenirInfoProfessionIndustrie, which the full response derives from.
 */
using BusinessEntity = VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Core.Models;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Assembleur
{
    public interface IReponseObtenirRenseignementsProfessionnels
    {
        /// <summary>
        /// Takes the profession and industry rows together with their name collections, so the
        /// caller looks these up before calling.
        /// </summary>
        BusinessEntity.ReponseObtenirRenseignementsProfessionnels AssemblerReponseRenseignementsProfessionnels(
            PolicyProductType famille, 
            RenseignementProfessionnel renseignementProfessionnel, 
            Profession profession, 
            IEnumerable<IEBT1021_ProfessionNom> professionNoms,
            IEBT1018_Industrie industrie,
            IEnumerable<IEBT1019_IndustrieNom> industrieNoms);

        BusinessEntity.ReponseObtenirRenseignementsProfessionnels AssemblerReponseRenseignementsProfessionnels(
            RenseignementProfessionnel renseignementProfessionnel);

        BusinessEntity.ReponseObtenirInfoProfessionIndustrie AssemblerReponseInfoProfessionIndustrie(
            PolicyProductType famille, 
            Profession profession, 
            IEnumerable<IEBT1021_ProfessionNom> professionNoms,
            IEBT1018_Industrie industrie,
            IEnumerable<IEBT1019_IndustrieNom> industrieNoms);
    }
}
