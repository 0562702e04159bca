/*
 * Bundles the inputs that one calculation run shares: the insured, the coverages, the durations, a
 * minimum age and the output Tableau. The constructor gives each reference property a non-null
 * default.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities
{
    public class CalculContext : ICalculContext
    {
        public IEnumerable<IAssure> Assures { get; set; }
        public IEnumerable<VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow.ICouverture> Listescouvertures { get; set; }
        public IDureesProjTemp Durees { get; set; }
        public int AgeMinimum { get; set; }
        public Tableau Tableau { get; set; }

        public CalculContext()
        {
            // A List<Assure> fits IEnumerable<IAssure> through interface covariance. The
            // workflows' object initializers overwrite Assures, Tableau and Durees after this
            // constructor runs.
            Assures = new List<Assure>();
            Listescouvertures = new List<VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow.ICouverture>();
            Durees = new DureesProjTemp();
            Tableau = new Interfaces.Traditionnel.BusinessEntities.Tableau();
        }
    }
}
