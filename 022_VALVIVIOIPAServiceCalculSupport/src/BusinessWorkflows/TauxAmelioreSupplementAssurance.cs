/*
 * Runs the enhanced supplement rate calculation in a fixed order. It validates the coverage data,
 * adjusts it for minors, and only then obtains the rate. Validation failures become a
 * CalculException carrying every collected message.
 */
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents;
using System;
using VALVIVIO.IPA.Service.Calcul.Exceptions;

namespace VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows
{
    public class TauxAmelioreSupplementAssurance : ITauxAmelioreSupplementAssurance
    {
        private readonly VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents.ITauxAmelioreSupplementAssurance _tauxCalcul;
        public VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents.ITauxAmelioreSupplementAssurance TauxCalcul => _tauxCalcul;

        public TauxAmelioreSupplementAssurance(VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents.ITauxAmelioreSupplementAssurance tauxCalcul)
        {
            _tauxCalcul = tauxCalcul ?? throw new ArgumentNullException("tauxCalcul");
        }

        /// <summary>
        /// Retourner le taux d'amélioration supplémentaire de la famille réclamée
        /// pour un assuré.
        /// </summary>
        /// <param name="donneesCouverture">Padding contenant les champs de l'envelope</param>
        /// <returns>Taux amelioré supplément assurance 
        /// Publique : Oui</returns>
        public decimal ObtenirTauxAmelioreSupplementAssurance(Interfaces.Support.BusinessEntities.DonneesCouverture donneesCouverture)
        {
            var messages = TauxCalcul.ValiderDonneesCouverture(donneesCouverture);

            // Any validation message stops the calculation before the data is changed or the
            // database is read.
            if (messages.Any())
            {
                throw new CalculException(messages);
            }

            // This changes the caller's coverage object in place. The rate lookup that follows
            // sees smoker status 1 for minors.
            TauxCalcul.AjusterDonneesCouverturePourMineur(donneesCouverture);

            return TauxCalcul.ObtenirTauxAmelioreSupplementAssurance(donneesCouverture);
        }
    }
}
