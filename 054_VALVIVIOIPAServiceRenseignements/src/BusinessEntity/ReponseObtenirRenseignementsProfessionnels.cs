/*
 * Extends the profession and industry response with the policy's own occupational answers and two
 * computed class properties. ClasseFinale prefers the reported class over the profession class,
 * and ClasseFinaleCalculs remaps that result for calculations.
 */
using System;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity
{
    public class ReponseObtenirRenseignementsProfessionnels : ReponseObtenirInfoProfessionIndustrie
    {
        public string ClasseRelevee { get; set; }
        /// <summary>
        /// A null or empty ClasseRelevee falls back to ClasseProfession.
        /// </summary>
        public string ClasseFinale
        {
            get
            {
                return !string.IsNullOrEmpty(ClasseRelevee) ? ClasseRelevee : ClasseProfession;
            }
        }
        /// <summary>
        /// Only the exact value "5B" is replaced, by "J". For example, ClasseRelevee null and
        /// ClasseProfession "5B" give ClasseFinale "5B", and this property returns "J". Any other
        /// class passes through unchanged.
        /// </summary>
        public string ClasseFinaleCalculs
        {
            get
            {
                return ClasseFinale == "5B" ? "J" : ClasseFinale;
            }
        }
        public decimal? Revenu { get; set; }
        public bool? EstParental { get; set; }
        public Int32? ChoixHeureSemaine { get; set; }
        public List<Int32> SituationEmploi { get; set; }
        public bool? MajorationRevenu { get; set; }
        public Int32? ChoixTravailDomicile { get; set; }
        public bool? RecoitClientele { get; set; }
        public bool? CouvertAssuranceEmploi { get; set; }
        public bool? CouvertRegimeIndemnisation { get; set; }
        public bool? RegroupeContrat { get; set; }
        public List<Int32?> AdmissibiliteEssentiel { get; set; }
    }
}
