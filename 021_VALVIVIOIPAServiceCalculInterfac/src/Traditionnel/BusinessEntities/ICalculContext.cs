/*
 * Traditionnel calculation context: insureds, coverages, durations, minimum age and the result
 * Tableau. It repeats the general ICalculContext's Durees and Tableau without extending it, so
 * neither type converts to the other.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities
{
    public interface ICalculContext
    {
        #region Propriétés

        IEnumerable<IAssure> Assures { get; set; }

        IEnumerable<ICouverture> Listescouvertures { get; set; }

        IDureesProjTemp Durees { get; set; }

        int AgeMinimum { get; set; }

        Tableau Tableau { get; set; }

        #endregion Propriétés
    }
}
