/*
 * Context for the global projection: global durations, illustration start date, current scenario
 * and fund-layer indexes, the shared Tableau and the coverages being projected. Every member is
 * settable, so a caller can change the current scenario or layer without building a new context.
 */
using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities
{
    public interface IProjectionGlobaleContext
    {
        IDureesProjGlobale Durees { get; set; }
        DateTime DateDepartIllustration { get; set; }
        int ScenarioEnCours { get; set; }
        int CoucheEnCours { get; set; }
        Tableau Tableau { get; set; }
        IEnumerable<ICouverture> ListeCouvertures { get; set; }
    }
}
