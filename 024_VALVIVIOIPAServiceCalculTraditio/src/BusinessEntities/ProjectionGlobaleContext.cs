/*
 * Groups what a global projection needs: its durations, start date, result table and current
 * scenario.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities
{
    /// <summary>
    /// Context de calcul d'une projection globale
    /// </summary>
    public class ProjectionGlobaleContext : IProjectionGlobaleContext
    {
        /// <summary>
        /// Durees and Tableau start non-null, so a new context can be filled in without creating
        /// them first.
        /// </summary>
        public ProjectionGlobaleContext()
        {
            Durees = new DureesProjGlobale();
            Tableau = new Tableau();
        }

        public IDureesProjGlobale Durees { get; set; }
        public DateTime DateDepartIllustration { get; set; }
        public Tableau Tableau { get; set; }
        public int ScenarioEnCours { get; set; }
    }
}
