/*
 * Returns two rate lists, Taux and TauxSansRabais, plus a verified flag that pairs by name with
 * IDonneesCouverture.IndicateurRMCPotentiel.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities
{
        public interface IRetourTauxRMC
        {
            List<decimal> Taux { get; set; }

            List<decimal> TauxSansRabais { get; set; }

            bool IndicateurRMCPotentielVerifie { get; set; }
        }
}
