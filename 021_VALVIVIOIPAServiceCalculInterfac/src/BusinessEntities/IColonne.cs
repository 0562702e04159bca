/*
 * One result column: a string Id, an IAss value and its decimal elements, held by
 * Tableau.ColonneElements.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities
{
    public interface IColonne
    {
        #region Propriétés

        string Id { get; set; }

        string IAss { get; set; }

        List<decimal> Elements { get; set; }

        #endregion Propriétés
    }
}
