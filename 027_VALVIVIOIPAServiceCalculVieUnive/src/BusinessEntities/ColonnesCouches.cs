using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities
{
    /// <summary>
    /// Holds one column per fund layer, both lists in the same layer order.
    /// </summary>
    public class ColonnesCouches
    {
        //Contient une liste de colonne indiquant le taux de rendement assumé par chaque couche.
        public List<IColonne> colsTauxReservePTEVU { get; set; }

        //Contient une liste de colonne indiquant le montant de fonds en fonction du rendement assumé
        public List<IColonne> colsCoucheFondsVU { get; set; }

        /// <summary>
        /// Both lists start empty.
        /// </summary>
        public ColonnesCouches()
        {
            colsTauxReservePTEVU = new List<IColonne>();
            colsCoucheFondsVU = new List<IColonne>();
        }
    }
}
