/*
 * Input to the workflow CreerXmlComparaison: an integer PoliceId and a System.Guid GuidCourant
 * value.
 */
using System;

namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete
{
    public class CreerXmlComparaisonRequete
    {
        public int PoliceId { get; set; }
        public Guid GuidCourant { get; set; }
    }
}
