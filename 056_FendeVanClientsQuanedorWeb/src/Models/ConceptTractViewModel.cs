using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Modele d'affichage des concepts/ tracts dans le dossier concept
    /// </summary>
    public class ConceptTractViewModel
    {
        /// <summary>
        /// Liste des fichiers sous la forme 'Concept 1': fichier.doc, fichier2.doc
        /// </summary>
        public IEnumerable<IGrouping<string, IFichierConceptTract>> ListeFichierConceptEtTract { get; set; }

    }
}
