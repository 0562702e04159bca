/*
 * Input to AjouterFondPlacement: the target IdPolice, plus an IdFonds and a PourcentageRepartition
 * that a caller may leave null.
 */
using System;

namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete
{
    public class AjouterFondPlacementRequete
    {
        public int IdPolice { get; set; }

        public Nullable<int> IdFonds { get; set; }

        public Nullable<decimal> PourcentageRepartition { get; set; }
    }
}
