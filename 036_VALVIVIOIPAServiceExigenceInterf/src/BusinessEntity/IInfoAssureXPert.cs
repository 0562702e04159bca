/*
 * One insured within an IExigencesRequest: their age, identifier and the list of ICouvertureXPert
 * coverages sent for them.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity
{
    public interface IInfoAssureXPert
    {
        int AgeAssuree { get; set; }
        string IdentifiantAssure { get; set; }
        List<ICouvertureXPert> ListeCouvertureXPert { get; set; }
    }
}
