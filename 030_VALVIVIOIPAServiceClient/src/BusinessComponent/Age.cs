using FendeVan.Clients.Quanedor.Core.Types.Services;
using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Client.Properties;

namespace VALVIVIO.IPA.Service.Client.BusinessComponent
{
    public class Age : IAge
    {
        /// <summary>
        /// Returns one critical message per missing date; an empty list means both dates are
        /// present.
        /// </summary>
        public List<Message> ValiderParametres(DateTime? dateNaissance, DateTime? dateReference)
        {
            List<Message> listeMessages = new List<Message>();

            if (!dateNaissance.HasValue)
                listeMessages.Add(new Message
                {
                    Description = Resources.journal_0018,
                    Severite = Message.SeveriteEnum.Critique
                });

            if (!dateReference.HasValue)
                listeMessages.Add(new Message
                {
                    Description = Resources.journal_0017,
                    Severite = Message.SeveriteEnum.Critique
                });

            return listeMessages;
        }

        /// <summary>
        /// Permet de calculer X à la date de validité du taux,
        /// sachant que l'âge est une valeur qui tronque son résultat 
        /// en nombre entier, sans aucune considération pour les décimales,
        /// sauf si ces derniers atteignent une certaine valeur. 
        /// A partir de ce moment, l'âge est calculé selon l'un ou l'autre des 
        /// cas suivants : 
        /// Si ce sont plus de 6 mois, il augmente de 1 an sans attendre à la 
        /// date d’anniversaire;
        /// Si ce sont 6 mois exactement, il faut que la JOUR soit commencé;
        /// Si ce sont 6 mois exactement et que la JOUR correspond au jour courant,
        /// il ne change pas à ce moment.Il changera à la date d’anniversaire.
        /// </summary>
        /// <param name="dateNaissance">La date de naissance du client.</param>
        /// <param name="dateReference">La date de référence, soit la date du jour (la date effective).</param>
        /// <returns>L'âge le plus proche d'anniversaire.</returns>
        public int CalculerAgePlusProcheAnniversaire(DateTime dateNaissance, DateTime dateReference)
        {
            // Starts from the calendar-year difference and then adjusts by the remaining months
            // and days.
            int X = dateReference.Year - dateNaissance.Year;

            int mois = dateReference.Month - dateNaissance.Month;
            int jour = dateReference.Day - dateNaissance.Day;

            // Birthday month not reached yet this year, so one year is borrowed as 12 months, e.g.
            // March versus May gives -2, which becomes 10 months and one year less.
            if (mois < 0)
            {
                mois = mois + 12;
                X--;
            }
            // Every month is counted as 30 days whatever its real length, so results near month
            // ends can differ from a calendar count by a day.
            if (jour < 0)
            {
                jour = jour + 30;
                mois--;
            }

            // Over six months past the last birthday rounds up, e.g. born 10 January, reference 20
            // August gives 7 months and one more year.
            if (mois > 6)
            { X++; }
            else if (mois == 6 && jour > 0)
            { X++; }
            else if (mois == 6 && jour == 0)
            {
                //Rien si le mois est égal à 6 et que le jour est égal à 0
                /*
                L’âge à la date de validité du taux est toujours arrondi au plus bas sauf dans les cas suivants :
                    Si le reste de la date de validité du taux et de la date d’anniversaire est plus grand que 0 mois et 0 jours jusqu’à 6 mois,
                    le résultat est arrondi au plus haut. Exemple : soit la date de validité du taux le 15 juillet 2007, âge 40 ans et la 
                    date d’anniversaire le 15 janvier 2007, on obtiendra un âge de 41 ans. 
                    Si le reste de la date de validité du taux et de la date d’anniversaire est 
                    égale à 6 mois exactement et que le jour est plus grand que 0, le résultat est 
                    arrondi au plus haut. Exemple : Soit la date de validité du taux le 16 juillet 
                    2007 , âge 40 ans et la date d’anniversaire le 16 janvier 2007, on obtiendra un âge de 41 ans.
                    L’âge à la date de validité du taux est toujours arrondi au plus bas dans les cas suivants :
                    Si le reste de la date de validité du taux et de la date d’anniversaire est 
                    égale à 6 mois exactement et que le jour est égal à 0, le résultat est arrondi 
                    au plus bas. Exemple 1 : Soit la date de validité du taux le 15 juillet 2007, 
                    âge 40 ans et la date d’anniversaire le 15 janvier 2007, on obtiendra un âge de 40 ans.
                 */
            }

            return X;
        }
    }
}
