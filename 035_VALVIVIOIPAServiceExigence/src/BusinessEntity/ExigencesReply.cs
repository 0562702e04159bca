using System.Collections.Generic;

using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Exigence.BusinessEntity
{
    /// <summary>
    /// Repond sur les exigences obtenus de web XPert
    /// </summary>
    public class ExigencesReply : IExigencesReply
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
        /// ListeExigencesXPertAssure
        /// </summary>
        public List<IExigenceXPertAssure> ListeExigencesXPertAssure { get; set; }

        /// <summary>
        /// ListeExigencesXPertGlobale
        /// </summary>
        public List<IExigenceXPertGlobale> ListeExigencesXPertGlobale { get; set; }

        /// <summary>
        /// ExigencesReply
        /// </summary>
        public ExigencesReply()
        {
            // Both lists start empty rather than null, so filtering and adding code can iterate or
            // append without null checks when the rules service returns no requirements.
            this.ListeExigencesXPertAssure = new List<IExigenceXPertAssure>();
            this.ListeExigencesXPertGlobale = new List<IExigenceXPertGlobale>();
        }
    }
}
