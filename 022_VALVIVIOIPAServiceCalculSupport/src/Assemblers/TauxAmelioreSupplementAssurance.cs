/*
 * Converts the enhanced supplement rate request into coverage data for the calculation, and
 * converts the calculation's outcome back into a response. The insured person's age, sex and
 * smoker status are copied into an Assure. The product code is split into a base code and a scale
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities;
using TauxAmeliorerSupplementAssuranceReponse = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Responses.TauxAmeliorerSupplementAssuranceReponse;
using TauxAmeliorerSupplementAssuranceRequete = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Requests.TauxAmeliorerSupplementAssuranceRequete;

namespace VALVIVIO.IPA.Service.Calcul.Support.Assemblers
{
    public class TauxAmelioreSupplementAssurance : ITauxAmelioreSupplementAssurance
    {
        public VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities.DonneesCouverture AssemblerDonneesCouverture(TauxAmeliorerSupplementAssuranceRequete requete)
        {
            var assure = new Assure()
            {
                Age = requete.Age,
                Sexe = requete.Sexe,
                StatutFumeur = requete.StatutFumeur
            };

            // The product code has the form base_scale. For example, "ABC_X" gives base "ABC" and
            // scale "X". For "A_B_C", only the first and last parts are kept, so "B" is dropped.
            var codeProduit = requete.CodeProduit.Split('_');

            var codeBareme = string.Empty;
            var codeProduitBase = string.Empty;

            // A code with no underscore leaves both the scale and the base empty. Validation then
            // reports the empty product code as journal.0027.
            if (codeProduit.Count() > 1)
            {
                codeBareme = codeProduit.LastOrDefault();
                codeProduitBase = codeProduit.FirstOrDefault();
            }

            var donneesCouverture = new DonneesCouverture()
            {
                Assure = assure,
                Bareme = codeBareme,
                CodeProduit = codeProduitBase,
                DateEffectiveCouverture = requete.DateEffectiveCouverture,
                DateTarificationCouverture = requete.DateTarificationCouverture
            };

            return donneesCouverture;
        }

        public Interfaces.Support.Responses.TauxAmeliorerSupplementAssuranceReponse AssemblerReponse(int codeRetour, decimal taux, List<IMessageCalcul> messages)
        {
            // The response keeps only the message numbers, not the message objects.
            var messagesRetour = messages.Select(message => message.NoMessage).ToList();

            var messageReponse = new TauxAmeliorerSupplementAssuranceReponse()
            {
                Taux = taux,
                Messages = messagesRetour,
                CodeRetour = codeRetour
            };
            return messageReponse;
        }
    }
}
