/*
 * Returns a decimal value list for the platform, current coverage and insured;
 * ITauxDePrimeUniqueNetteAssure has the same signature.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
   public interface ITauxDeValeurRachatAssure
    {
        List<decimal> ObtenirValeurTaux(int plateformeProduit,
                                        IDonneesCouverture donneesCouvCourante, IAssure assure);
    }
}
