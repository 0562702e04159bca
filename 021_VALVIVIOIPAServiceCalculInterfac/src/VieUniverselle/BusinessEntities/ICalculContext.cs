/*
 * Context handed between calculation steps: insureds, coverage list, IDureesProjTemp durations,
 * minimum age, the shared Tableau and a first-coverage flag. Every member has a setter, so any
 * step holding the context can replace what later steps read.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities
{
    public interface ICalculContext
    {
        IEnumerable<IAssure> Assures { get; set; }
        IEnumerable<ICouverture> Listescouvertures { get; set; }
        IDureesProjTemp Durees { get; set; }
        int AgeMinimum { get; set; }
        Tableau Tableau { get; set; }
        bool EstPremiereCouverture { get; set; }
    }
}
