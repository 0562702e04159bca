using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Exigence.BusinessEntity
{
    /// Exigence Xpert Assure
    public class ExigenceXPertAssure : IExigenceXPertAssure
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
        /// IdentifiantAssuré
        /// </summary>
        public string IdentifiantAssure { get; set; }

        /// <summary>
        /// Si mappe sur une règle interne
        /// </summary>
        public bool ExigenceInterne { get; set; }
    }
}
