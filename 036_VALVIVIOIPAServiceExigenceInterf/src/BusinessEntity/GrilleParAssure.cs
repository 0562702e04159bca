/*
 * Pairs an insured's identifier with a sequence of GrilleParType entries; IExigence returns a
 * sequence of these.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity
{
    public class GrilleParAssure
    {
        public string IdAssure { get; set; }
        public IEnumerable<GrilleParType> GrilleType { get; set; }
    }
}
