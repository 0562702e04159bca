/*
 * Carries the profession and industry details returned for one profession: codes, class, Rente,
 * dates, indemnity rule, applicable list and name dictionaries. It holds no logic.
 * ReponseObtenirRenseignementsProfessionnels extends it with answers specific to a policy.
 */
using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity
{
    public class ReponseObtenirInfoProfessionIndustrie
    {
        public string CodeProfession { get; set; }
        public string ClasseProfession { get; set; }
        public bool EstRelevable { get; set; }
        public decimal? Rente { get; set; }
        public DateTime DateEffective { get; set; }
        /// <summary>
        /// DateExpiration may be null, unlike DateEffective, which always holds a value.
        /// </summary>
        public DateTime? DateExpiration { get; set; }
        public Int32? RegleIndemnisation { get; set; }
        public Int32 ProfessionId { get; set; }
        public Dictionary<string, string> ProfessionNoms { get; set; }
        public string CodeIndustrie { get; set; }
        public Dictionary<string, string> IndustrieNoms { get; set; }
        public int ListeApplicable { get; set; }
        public Dictionary<string, string> MotsCles { get; set; }
    }
}
