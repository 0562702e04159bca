/*
 * Request for creating an illustration from an external source. Only the pairing reference number
 * is documented as required. The ABF number, agent and transit codes, origin code and client list
 * are all optional. An absent ABF number is null, so it stays distinct from zero.
 */
using VALVIVIO.IPA.Service.Client.BusinessEntity;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public class IllustrationExtRequete
    {
        /// <summary> 
        /// Identifiant de la référence d'appariement de l'illustration à créer. 
        /// </summary>
        public string NumeroReferenceAppariement { get; set; }

        /// <summary> 
        /// Optionnel : Numéro de l'ABF. 
        /// </summary>
        public int? NumeroABF { get; set; }

        /// <summary> 
        /// Optionnel : Code de l'agent bénéficiaire. Le code "U", est considéré comme étant vide. 
        /// </summary>
        public string CodeAgent { get; set; }

        /// <summary> 
        /// Optionnel : Code du transit source. 
        /// </summary>
        public string TransitSource { get; set; }

        /// <summary> 
        /// Optionnel : Code du transit rémunéré. 
        /// </summary>
        public string TransitRemunere { get; set; }

        /// <summary> 
        /// Optionnel : Code d'origine de Capsil définissant la ou les provinces autorisées. 
        /// </summary>
        public string CodeOrigineCapsil { get; set; }

        /// <summary> 
        /// Optionnel : Liste d'InfoClient pour prêt-type. 
        /// </summary>
        public List<InfoClient> Clients { get; set; }
    }
}
