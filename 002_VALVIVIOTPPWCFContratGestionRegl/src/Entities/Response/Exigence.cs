/*
 * One result item, used both in ExigencesAssure.Exigences and in Police.Exigences. It holds a type
 * string, two code strings and a boolean flag, all as plain get/set properties.
 */
namespace VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response
{
    public class Exigence
    {
        private string _TypeExigence;
        /// <summary>
        /// The two code strings are stored independently; nothing here keeps them in step.
        /// </summary>
        private string _CodeExigenceVALVIVIO;
        private string _CodeExigenceAcord;
        /// <summary>
        /// Defaults to false when never set, so an unset flag and an explicit false look the same
        /// to a consumer.
        /// </summary>
        private bool _ExigenceInterne;

        public string TypeExigence
        {
            get
            {
                return _TypeExigence;
            }
            set
            {
                _TypeExigence = value;
            }
        }

        public string CodeExigenceVALVIVIO
        {
            get
            {
                return _CodeExigenceVALVIVIO;
            }
            set
            {
                _CodeExigenceVALVIVIO = value;
            }
        }

        public string CodeExigenceAcord
        {
            get
            {
                return _CodeExigenceAcord;
            }
            set
            {
                _CodeExigenceAcord = value;
            }
        }

        public bool ExigenceInterne
        {
            get
            {
                return _ExigenceInterne;
            }
            set
            {
                _ExigenceInterne = value;
            }
        }
    }
}
