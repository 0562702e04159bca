using System.Collections.Generic;

using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Exigence.BusinessEntity
{
    /// <summary>
    /// Objet de transport de la methode obtenir exigences
    /// </summary>
    public class ObtenirExigencesReply : IObtenirExigencesReply
    {
        /// <summary>
        /// CodeRetour
        /// </summary>
        public int CodeRetour { get; set; }
        /// <summary>
        /// Message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// ListeExigencesDeSelection
        /// </summary>
        public ICollection<IExigenceDeSelection> ListeExigencesDeSelection { get; set; }

        /// <summary>
        ///]12-080] Liste de la grille minimal du montant propre à chaque assuré au sein du produit
        /// </summary>

        public IEnumerable<GrilleParAssure> ListeGrilleParAssure { get ; set; }

        /// <summary>
        /// Instancie un objet de la classe <see cref="ObtenirExigencesReply"/>.
        /// </summary>
        public ObtenirExigencesReply()
        {
            // Only the requirement list is set up here; ListeGrilleParAssure stays null until the
            // workflow assigns it after assembling, so code reading the reply before then must
            // allow for null.
            this.ListeExigencesDeSelection = new List<IExigenceDeSelection>();
        }
    }
}
