/*
 * Bundles the global durations, the illustration start date, a Tableau and the current scenario
 * number into one read-write context.
 */
using System;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities
{
    public interface IProjectionGlobaleContext
    {
        IDureesProjGlobale Durees { get; set; }

        DateTime DateDepartIllustration { get; set; }

        Tableau Tableau { get; set; }

        int ScenarioEnCours { get; set; } 
        
    }
}
