/*
 * Builds the ordered list of text file names for a document by running every list step in turn
 * over one shared linked list. The context is assembled once per call and passed to each step
 * along with the XML. The result is the NomFichier of every entry, in final list order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Rapport.Helpers;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using VALVIVIO.IPA.Service.Rapport.Interface.Assembleur;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Rapport.BusinessWorkflow
{
    public class GenerateurListeDescription : IGenerateurListeDescription
    {
        private readonly IAssembleurContexteSensibilisation _assembleurContexteSensibilisation;
        private readonly IEnumerable<ITraitementListeDescription> _traitements;

        public GenerateurListeDescription(IEnumerable<ITraitementListeDescription> traitements,
                                          IAssembleurContexteSensibilisation assembleurContexteSensibilisation)
        {
            // Sorted once here by Sequence. OrderBy is stable, so steps with equal Sequence keep
            // their injected order, and ToList fixes that order for every later call.
            _traitements = traitements.OrderBy(x => x.Sequence).ToList();
            _assembleurContexteSensibilisation = assembleurContexteSensibilisation;
        }

        public ReponseService<IEnumerable<string>> GenererListe(XDocument xml111)
        {
            var listeDescription = new LinkedList<DescriptionInfo>();
            var contexte = _assembleurContexteSensibilisation.AssemblerContexte(xml111);

            foreach (var traitement in _traitements)
            {
                traitement.Traiter(xml111, listeDescription, contexte);
            }

            // The success flag is set to true unconditionally here.
            return new ReponseService<IEnumerable<string>>
            {
                EstSucces = true,
                Donnees = listeDescription.Select(x => x.NomFichier).ToList()
            };
        }
    }
}
