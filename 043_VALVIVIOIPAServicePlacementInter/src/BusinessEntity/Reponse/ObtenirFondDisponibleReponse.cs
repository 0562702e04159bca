/*
 * Holds the IPAFonds list that ObtenirFondsDisponibles returns for the request's Langue.
 */
using VALVIVIO.IPA.Service.Core.Models.Models;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse
{
    public class ObtenirFondDisponibleReponse
    {
        public List<IPAFonds> ListeFondsDisponibles { get; set; }
    }
}
