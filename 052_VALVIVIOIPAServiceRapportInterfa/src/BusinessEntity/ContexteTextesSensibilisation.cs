/*
 * Groups the values one XDocument yields for the sensibilisation texts, including its
 * ContexteProtection entries. It only stores values, so a builder must fill it.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity
{
    public class ContexteTextesSensibilisation
    {
        public string Plateforme { get; set; }

        public IEnumerable<string> AssureXMLIds { get; set; }

        /// <summary>
        /// Both dictionaries hold ContexteProtection values and start null; nothing here keeps them
        /// in step with each other.
        /// </summary>
        public Dictionary<string, ContexteProtection> Protections { get; set; }

        public Dictionary<string, ContexteProtection> ProtectionsParXMLId { get; set; }

        public bool EstCPP { get; set; }

        public string CodePaiementAbrege { get; set; }

        public string CodeOption { get; set; }

        public string TypeGarantieSupplement { get; set; }

        public string OccupClass { get; set; }

        public bool EstMaladie { get; set; }
    }
}
