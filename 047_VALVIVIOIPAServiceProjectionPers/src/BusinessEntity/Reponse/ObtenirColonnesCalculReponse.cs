/*
 * Holds a list of column name-and-values pairs that the constructor creates empty, so callers can
 * add entries without a null check.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse
{
    public class ObtenirColonnesCalculReponse
    {
        public List<ColonneValeur> ColonnesValeurs { get; set; }

        public ObtenirColonnesCalculReponse()
        {
            ColonnesValeurs = new List<ColonneValeur>();
        }
    }
}
