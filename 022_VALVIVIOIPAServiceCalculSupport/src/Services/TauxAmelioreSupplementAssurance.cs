/*
 * Serves enhanced supplement rate requests. It assembles coverage data from the request, runs the
 * workflow, and always returns a response built by the assembler. Return code 0 means success. Any
 * exception from the workflow gives code 1 and a rate of 0. When the exception is a
 * CalculException, its validation message numbers are also included. Exceptions thrown while
 * assembling the coverage data happen before the try block, so they propagate instead.
 */
using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using DonneesCouverture = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities.DonneesCouverture;
using ITauxAmelioreSupplementAssurance = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Services.ITauxAmelioreSupplementAssurance;
using TauxAmeliorerSupplementAssuranceRequete = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Requests.TauxAmeliorerSupplementAssuranceRequete;
using TauxAmeliorerSupplementAssuranceReponse = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Responses.TauxAmeliorerSupplementAssuranceReponse;
using VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows;
using VALVIVIO.IPA.Service.Calcul.Support.Assemblers;

namespace VALVIVIO.IPA.Service.Calcul.Support.Services
{
    public class TauxAmelioreSupplementAssurance : ITauxAmelioreSupplementAssurance
    {
        private readonly VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows.ITauxAmelioreSupplementAssurance _tauxAmelioreBw;
        private readonly VALVIVIO.IPA.Service.Calcul.Support.Assemblers.ITauxAmelioreSupplementAssurance _tauxAmelioreAssembler;

        public VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows.ITauxAmelioreSupplementAssurance TauxAmelioreBw => _tauxAmelioreBw;

        public VALVIVIO.IPA.Service.Calcul.Support.Assemblers.ITauxAmelioreSupplementAssurance TauxAmelioreAssembler => _tauxAmelioreAssembler;
        public TauxAmelioreSupplementAssurance(VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows.ITauxAmelioreSupplementAssurance tauxAmeliore,
            VALVIVIO.IPA.Service.Calcul.Support.Assemblers.ITauxAmelioreSupplementAssurance tauxAmelioreAssembler)
        {
            _tauxAmelioreBw = tauxAmeliore ?? throw new ArgumentNullException("tauxAmelioreBw");

            _tauxAmelioreAssembler = tauxAmelioreAssembler ?? throw new ArgumentNullException("tauxAmelioreAssembler");
        }

        /// <summary>
        /// Retourner le taux d'amélioration supplémentaire de la famille réclamée
        /// pour un assuré.
        /// </summary>
        /// <param name="requete">Paddings de la requete</param>
        /// <returns>Taux amelioré supplément assurance en aillant le code de retour
        /// 0 en cas de succès ou 1 si une erreur subsiste
        /// Publique : Oui</returns>
        public TauxAmeliorerSupplementAssuranceReponse ObtenirTauxAmelioreSupplementAssurance(TauxAmeliorerSupplementAssuranceRequete requete)
        {
            // Runs outside the try, so a failure here is not turned into a code 1 response.
            var donneesCouverture = _tauxAmelioreAssembler.AssemblerDonneesCouverture(requete);
            var codeRetour = 0;
            // Stays 0 whenever the workflow throws.
            decimal taux = 0;
            var messages = new List<IMessageCalcul>();

            try
            {
                taux = _tauxAmelioreBw.ObtenirTauxAmelioreSupplementAssurance(donneesCouverture);
            }
            catch (Exceptions.CalculException ex)
            {
                // Passes on all the validation messages the workflow collected.
                messages.AddRange(ex.MessageCalculs);
                codeRetour = 1;
            }
            catch
            {
                // Any other failure gives code 1 with an empty message list, so the response does
                // not say why it failed.
                codeRetour = 1;
            }

            return _tauxAmelioreAssembler.AssemblerReponse(codeRetour, taux, messages);       
         }
    }
}
