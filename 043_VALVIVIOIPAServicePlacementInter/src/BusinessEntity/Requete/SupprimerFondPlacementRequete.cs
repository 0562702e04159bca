/*
 * Input to SupprimerFondPlacement: the IdPolice, a nullable IdPlacement, and an
 * EffectuerNotification flag that defaults to false.
 */
using System;

namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete
{
    public class SupprimerFondPlacementRequete
    {
        public int IdPolice { get; set; }

        public Nullable<int> IdPlacement { get; set; }

        public bool EffectuerNotification { get; set; }
    }
}
