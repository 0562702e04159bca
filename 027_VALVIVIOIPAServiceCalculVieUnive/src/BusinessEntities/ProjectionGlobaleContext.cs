/*
 * Holds state for the global projection: durations, start date, current scenario and Couche index,
 * the target table and the coverages.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using System;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities
{
    public class ProjectionGlobaleContext : IProjectionGlobaleContext
    {
        public IDureesProjGlobale Durees { get; set; }
        public DateTime DateDepartIllustration { get; set; }

        public int ScenarioEnCours { get; set; }
        public int CoucheEnCours { get; set; }

        public Tableau Tableau { get; set; }

        public IEnumerable<ICouverture> ListeCouvertures { get; set; }

        /// <summary>
        /// Durees, Tableau and ListeCouvertures start non-null, but the DureesProjGlobale created
        /// here still has null DureeLapse and DureeDepartIemeCoucheFondsVU lists.
        /// </summary>
        public ProjectionGlobaleContext()
        {
            Durees = new DureesProjGlobale();
            Tableau = new Tableau();
            ListeCouvertures = new List<ICouverture>();
        }
    }
}
