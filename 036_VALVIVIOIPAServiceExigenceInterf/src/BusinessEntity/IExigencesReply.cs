/*
 * Returned by IServiceTPP.ObtenirExigenceXPert and by the filter step: a return code, a message,
 * and separate lists of per-insured and global exigences.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity
{
    public interface IExigencesReply
    {
        int CodeRetour { get; set; }
        string Message { get; set; }
        List<IExigenceXPertAssure> ListeExigencesXPertAssure { get; set; }
        List<IExigenceXPertGlobale> ListeExigencesXPertGlobale { get; set; }
    }
}
