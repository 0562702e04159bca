/*
 * Result of the workflow's ObtenirExigences for a policy: return code, message, per-insured
 * selected exigences and amount grids, exposed as ICollection and IEnumerable rather than List.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity
{
    public interface IObtenirExigencesReply
    {
        int CodeRetour { get; set; }
        string Message { get; set; }
        ICollection<IExigenceDeSelection> ListeExigencesDeSelection { get; set; }
        IEnumerable<GrilleParAssure> ListeGrilleParAssure { get; set; }
    }
}
