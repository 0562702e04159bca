/*
 * Input for IAge's age calculation: the birth date and the reference date it is measured against.
 */
using System;

namespace VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete
{
    public class CalculerAgeRequete
    {
        public DateTime? DateNaissance { get; set; }
        public DateTime? DateReference { get; set; }
    }
}
