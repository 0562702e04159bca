/*
 * Holds the last modification date and strategy count for one category.
 */
using System;

namespace VALVIVIO.IPA.UpdateConcept.BusinessEntity.Reponse
{
    public class ObtenirStrategieDerniereMAJReponse
    {
        public DateTime DateDerniereModification { get; set; }
        public int NombreStrategie { get; set; }
    }
}
