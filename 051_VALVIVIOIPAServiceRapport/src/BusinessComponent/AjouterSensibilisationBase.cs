/*
 * Shared logic for steps that put one awareness text into the description list. Traiter asks the
 * subclass for a name. When the name isn't null, it inserts a new DescriptionInfo holding only
 * that name at the 1-based position PositionListe, and the entry already there moves down.
 * Sequence decides when the step runs among the other list steps, so positions count against
 * whatever the list holds at that moment.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public abstract class AjouterSensibilisationBase : ITraitementListeDescription
    {

        public abstract int Sequence { get; }
        protected abstract string ObtenirNomSensibilisation(ContexteTextesSensibilisation contexte);
        public abstract int PositionListe { get; }

        public void Traiter(XDocument xml111, LinkedList<DescriptionInfo> listeDescriptions, ContexteTextesSensibilisation contexte)
        {
            var nomFichier = ObtenirNomSensibilisation(contexte);

            if (nomFichier != null)
            {
                InsererNomSensibilisation(nomFichier, listeDescriptions);
            }

        }

        /// <summary>
        /// Example: PositionListe 3 on [A, B, C, D] walks two steps to C and gives [A, B, X, C, D].
        /// PositionListe 1 skips the walk and puts X first.
        /// </summary>
        private void InsererNomSensibilisation(string nomSensibilisation, LinkedList<DescriptionInfo> listeDescriptions)
        {
            var position = listeDescriptions.First;
            for (int i = 0; i < PositionListe - 1 && position != null; i++)
            {
                // The walk stops once position is null, so a list shorter than
                // PositionListe - 1 entries gets the text appended.
                position = position.Next;
            }

            if (position != null)
            {
                listeDescriptions.AddBefore(position,
                                            new DescriptionInfo
                                            {
                                                NomFichier = nomSensibilisation
                                            });
            }
            else
            {
                listeDescriptions.AddLast(new DescriptionInfo
                {
                    NomFichier = nomSensibilisation
                });
            }
        }
    }
}
