/*
 * Input to IServiceTPP.ObtenirExigenceXPert, which the business component builds from a policy id:
 * four descriptive strings plus a list of IInfoAssureXPert entries.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity
{
    public interface IExigencesRequest
    {
        string CodeSysteme { get; set; }
        string LigneAffaire { get; set; }
        string ReseauDistribution { get; set; }
        string TypePreneur { get; set; }
        List<IInfoAssureXPert> ListeInfoAssureXPert { get; set; }
    }
}
