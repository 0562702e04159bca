/*
 * Carries the values a caller submits to modify a policy's occupational record, identified by
 * PoliceId. Most fields are nullable and can be left unset, whereas PoliceId, MiseAJourRentes and
 * CodeFamille always carry a value.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity.Requete
{
    public class RenseignementsProfessionnelsRequete
    {
        public Int32 PoliceId { get; set; }
        public Int32? IdProfession { get; set; }
        public string Classe { get; set; }
        public string ClasseRelevee { get; set; }
        public decimal? Revenu { get; set; }
        public bool? EstParental { get; set; }
        public Int32? ChoixHeureSemaine { get; set; }
        public List<Int32> SituationEmploi { get; set; }
        public bool? MajorationRevenu { get; set; }
        public Int32? ChoixTravailDomicile { get; set; }
        public bool? RecoitClientele { get; set; }
        /// <summary>
        /// This is named RegroupementContrat here but RegroupeContrat in the response entity, so
        /// any mapping between them has to pair the two by hand.
        /// </summary>
        public bool? RegroupementContrat { get; set; }
        public bool? CouvertAssuranceEmploi { get; set; }
        public bool? CouvertRegimeIndemnisation { get; set; }
        public bool MiseAJourRentes { get; set; }
        public PolicyProductType CodeFamille { get; set; }
        public List<Int32?> AdmissibiliteEssentiel { get; set; }
    }
}
