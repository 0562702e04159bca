/*
 * Holds the result of a calculation, its columns and its messages, and is reached through
 * ICalculContext.Tableau.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using System.Collections.Generic;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities
{
    public class Tableau
    {
        #region PROPRIÉTÉS

        /// <summary>
        /// Contient les colonnes des valeurs de sommaire des illustrations pour chaque couverture.
        /// </summary>
        public List<IColonne> ColonneElements { get; set; }

        /// <summary>
        /// Empty nested class with only a parameterless constructor; it carries no data.
        /// </summary>
        public class IdColonne
        {
            #region Constructeur

            public IdColonne()
            {
            }

            #endregion Constructeur
        }

        public List<IMessageCalcul> MessagesCalcul { get; set; }

        #endregion PROPRIÉTÉS

        /// <summary>
        /// Creates both lists empty, so callers can add to them without null checks unless a setter
        /// replaces them.
        /// </summary>
        public Tableau()
        {
            ColonneElements = new List<IColonne>();
            MessagesCalcul = new List<IMessageCalcul>();
        }
    }
}
