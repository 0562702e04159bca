using System;
using System.Collections.Generic;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess
{
    /// <summary>
    /// Source of the fund surrender-fee percentages.
    /// </summary>
    public interface IPourcentageFraisRachatFondsBd
    {
        /// <summary>
        /// Méthode qui retourne les pourcentages obtenu dans la base de données en se basant sur la date de tarification 
        /// </summary>
        /// <param name="dateTarification">Date de tarification</param>
        /// <returns>Les pourcentages ce trouvant dans la base de données </returns>
        List<decimal> ObtenirPourcentageFraisRachatFonds(DateTime dateTarification);
    }
}
