/*
 * Loads every illustration request template found as an XML file in a directory tree when
 * constructed. Each *.xml file, including those in subdirectories, is parsed and mapped by the
 * template mapper's Populate, and the results are appended in the order Directory.GetFiles returns
 * the paths.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FendeVan.Core.Repositories.Mappers;
using FendeVan.Core.Models.ACORD2.Extensions.RequestTemplate;

namespace FendeVan.Core.Repositories
{
    public class IllustrationRequestTemplatesFromXmlFilesRepository : IIllustrationRequestTemplatesRepository
    {
        private readonly string _filesPath;
        private readonly ITemplateDocumentMapper _templateDocumentMapper;

        public List<IllustrationRequestTemplate> IllustrationRequestTemplates { get; private set; }

        public IllustrationRequestTemplatesFromXmlFilesRepository(ITemplateDocumentMapper templateDocumentMapper, string filesPath)
        {
            // The list is created before loading, so it stays empty rather than null when the
            // directory does not exist.
            IllustrationRequestTemplates = new List<IllustrationRequestTemplate>();
            _templateDocumentMapper = templateDocumentMapper;
            _filesPath = filesPath;
            InitializeFactory();
        }

        private void InitializeFactory()
        {
            if (!Directory.Exists(Path.GetFullPath(_filesPath)))
            {
                return;
            }

            foreach (var illustrationRequestTemplate in Directory.GetFiles(_filesPath, "*.xml", SearchOption.AllDirectories).
                Select(xmlTemplateFilePath => _templateDocumentMapper.Populate(XDocument.Load(xmlTemplateFilePath))))
            {
                IllustrationRequestTemplates.Add(illustrationRequestTemplate);
            }
        }
    }
}
