/*
 * Bundles what one coverage's calculation needs: insureds, coverages, projection durations,
 * minimum age, the target table and a first-coverage flag.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities
{
    public class CalculContext : ICalculContext
    {
        public IEnumerable<IAssure> Assures { get; set; }
        public IEnumerable<ICouverture> Listescouvertures { get; set; }
        public IDureesProjTemp Durees { get; set; }

        public int AgeMinimum { get; set; }

        public Tableau Tableau { get; set; }

        public bool EstPremiereCouverture { get; set; }

        /// <summary>
        /// None of the references start null; EstPremiereCouverture starts false.
        /// </summary>
        public CalculContext()
        {
            Assures = new List<IAssure>();
            Listescouvertures = new List<ICouverture>();
            Durees = new DureesProjTemp();
            Tableau = new Tableau();
        }
    }
}
