/*
 * Result of creating a rider: a list of coverage ids and an untyped Valeur, neither initialized.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class CreerAvenantReponse
    {
        public List<int> CoverageIds { get; set; }
        public object Valeur { get; set; }
    }
}
