#region

using System;
using VALVIVIO.IPA.Service.Exigence.BusinessEntity;
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

#endregion

namespace VALVIVIO.IPA.Service.Exigence.Assembleur
{
    /// <summary>
    /// assembleur pour les exigences de souscription
    /// </summary>
    public class AssemblerObtenirExigencesReply
    {
        /// <summary>
        /// code etat financier
        /// </summary>
        private const int CodeEtatFinancier = 231;

        /// <summary>
        /// code questionnaire financier
        /// </summary>
        private const int CodeQuestionnaireFinancier = 144;


        /// <summary>
        /// asemble la reponse obtenue de TPP ou l'algo local en objet IPA
        /// </summary>
        /// <param name="retour">reponse de TPP ou l'algo local</param>
        /// <returns>reponse IPA</returns>
        public IObtenirExigencesReply AssemblerRetour(IExigencesReply retour)
        {
            // The return code and message are copied as they are, so a fault reply (code 1) still
            // yields a reply, with empty requirement lists.
            IObtenirExigencesReply result = new ObtenirExigencesReply();

            result.CodeRetour = retour.CodeRetour;
            result.Message = retour.Message;

            // IPA affiche les exigences pour l'assuré.
            foreach (var exigence in retour.ListeExigencesXPertAssure)
            {
                // CodeAcord has to be numeric text. Convert.ToInt32 gives 0 for null and throws
                // FormatException on non-numeric text, for example "12" becomes 12 and "A1"
                // throws.
                int codeAcord = Convert.ToInt32(exigence.CodeAcord);
                result.ListeExigencesDeSelection.Add(new ExigenceDeSelection()
                {
                    CodeExigence = exigence.CodeExigence,
                    CodeAcord = codeAcord,
                    IdentifiantAssure = exigence.IdentifiantAssure
                });
            }

            // IPA affiche les exigences globales.
            foreach (var exigence in retour.ListeExigencesXPertGlobale)
            {
                int codeAcord = Convert.ToInt32(exigence.CodeAcord);
                result.ListeExigencesDeSelection.Add(new ExigenceDeSelection()
                {
                    CodeExigence = exigence.CodeExigence,
                    CodeAcord = codeAcord
                });
            }

            return result;
        }
    }
}
