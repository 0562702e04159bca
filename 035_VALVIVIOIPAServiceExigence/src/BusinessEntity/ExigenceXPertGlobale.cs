using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Exigence.BusinessEntity
{
    /// <summary>
    /// Classs d'exigencesXPert globales
    /// </summary>
    public class ExigenceXPertGlobale : IExigenceXPertGlobale
    {
        /// <summary>
        /// CodeExigence
        /// </summary>
        public string CodeExigence { get; set; }

        /// <summary>
        /// CodeAcord
        /// </summary>
        public string CodeAcord { get; set; }

        /// <summary>
        /// TypeExigence
        /// </summary>
        public string TypeExigence { get; set; }

        /// <summary>
        /// ExigenceInterne
        /// </summary>
        public bool ExigenceInterne { get; set; }

    }
}
