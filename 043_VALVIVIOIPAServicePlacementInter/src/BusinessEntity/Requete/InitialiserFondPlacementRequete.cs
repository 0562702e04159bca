/*
 * Input to InitialiserFondPlacement: a required IdPolice and an optional CodePortefeuille that may
 * be null.
 */
using System;

namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete
{
    public class InitialiserFondPlacementRequete
    {
        public int IdPolice { get; set; }
        public Nullable<int> CodePortefeuille { get; set; }
    }
}
