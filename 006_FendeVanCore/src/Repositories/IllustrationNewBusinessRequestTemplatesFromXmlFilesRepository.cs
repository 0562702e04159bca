/*
 * Builds one new-business illustration request template from XML files when constructed. It
 * searches the directory and all its subdirectories for *.xml files and maps them through the
 * template mapper's PopulateNewBusiness. Only the first result is kept; because Select is lazy and
 * FirstOrDefault stops early, only the first file listed is loaded. A missing directory leaves the
 * empty template set in the constructor, while a directory with no XML files sets the property to
 * null.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FendeVan.Core.Repositories.Mappers;
using FendeVan.Core.Models.ACORD2.Extensions.NewRequestTemplate;

namespace FendeVan.Core.Repositories
{
    public class IllustrationNewBusinessRequestTemplatesFromXmlFilesRepository : IIllustrationNewBusinessRequestTemplateRepository
    {
        private readonly ITemplateDocumentMapper templateDocumentMapper;
        private readonly string filePath;

        public IllustrationNewBusinessRequestTemplate IllustrationNewBusinessRequestTemplate { get; private set; }

        public IllustrationNewBusinessRequestTemplatesFromXmlFilesRepository(ITemplateDocumentMapper templateDocumentMapper, string filePath)
        {
            IllustrationNewBusinessRequestTemplate = new IllustrationNewBusinessRequestTemplate();
            this.templateDocumentMapper = templateDocumentMapper;
            this.filePath = filePath;
            InitializeFactory();
        }

        private void InitializeFactory()
        {
            if (!Directory.Exists(Path.GetFullPath(filePath)))
            {
                return;
            }

            IllustrationNewBusinessRequestTemplate = Directory.GetFiles(filePath, "*.xml", SearchOption.AllDirectories).
                Select(xmlTemplateFilePath => templateDocumentMapper.PopulateNewBusiness(XDocument.Load(xmlTemplateFilePath))).FirstOrDefault();
        }
    }
}
