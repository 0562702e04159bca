/*
 * Result of setting accident and illness protections: the modified accident protection id,
 * validation messages and a nested illness result.
 */
using FendeVan.Core.Workflows.Validation.Common;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class DefinirProtectionsAccidentMaladieReponse
    {
        public int IdProtectionAccidentModifie { get; set; }

        /// <summary>
        /// Starts as an empty list, so callers can add or read messages without a null check.
        /// </summary>
        public List<ValidationMessage> ValidationMessages { get; set; } = new List<ValidationMessage>();

        public DefinirProtectionsMaladieReponse ProtectionMaladieReponse { get; set; }
    }
}
