using System;
using System.Collections.Generic;


using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;



namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent
{
    /// <summary>
    /// Works out the commission rates for one insured on one coverage.
    /// </summary>
    public interface ITauxDeCommission
    {
        /// <summary>
        /// Détermine le taux de Commission en fonction des Paramètres passés en entrée
        /// </summary>
        /// <param name="plateformeProduit">Plateforme</param>
        /// <param name="donneesCouvCourante">Données de la Couverture en cours</param>
        /// <param name="assure">Assure en cours</param>
        /// <param name="typeCommission">Type de Calcul Commission</param>
        List<Decimal> ObtenirCommission(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure, int typeCommission);

    }
}
