using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Exigence.BusinessEntity
{
    /// <summary>
    /// Exigences de séléction
    /// </summary>
    public class ExigenceDeSelection : IExigenceDeSelection
    {
        /// <summary>
        /// CodeExigence
        /// </summary>
        public string CodeExigence { get; set; }

        /// <summary>
        /// CodeAcord
        /// </summary>
        public int CodeAcord { get; set; }

        /// <summary>
        /// IdentifiantAssure
        /// </summary>
        public string IdentifiantAssure { get; set; }
    }
}
