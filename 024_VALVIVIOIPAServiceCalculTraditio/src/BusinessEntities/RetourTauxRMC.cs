/*
 * Returns rates with and without discount, together with a verified RMC potential flag; both lists
 * start empty from the constructor.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities
{
    public class RetourTauxRMC : IRetourTauxRMC
    {
        public List<decimal> Taux { get; set; }
        public List<decimal> TauxSansRabais { get; set; }
        public bool IndicateurRMCPotentielVerifie { get; set; }
        public RetourTauxRMC()
        {
            Taux = new List<decimal>();
            TauxSansRabais = new List<decimal>();
        }

    }
}
