/*
 * Declares one step that works on the XML, a DescriptionInfo linked list and a shared context.
 */
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent
{
    public interface ITraitementListeDescription
    {
        int Sequence { get; }

        /// <summary>
        /// Returns nothing, so any result must show as changes to the given list or context.
        /// </summary>
        void Traiter(XDocument xml111, LinkedList<DescriptionInfo> listeDescriptions, ContexteTextesSensibilisation contexte);
    }
}
