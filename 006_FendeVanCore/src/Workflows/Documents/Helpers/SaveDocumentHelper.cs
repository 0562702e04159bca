/*
 * Stores generated XML and binary documents as an upsert. Each method looks up an existing
 * definition by policy, document key and illustration level, and the binary one also matches on
 * document type. A match with data gets its content replaced and ModifiedDate refreshed. A match
 * without data gets new data attached. No match creates a new definition with its data. Callers
 * may pass their own context to batch several documents and save it themselves; SaveToDatabase
 * decides whether the helper saves.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Documents.Common;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Documents.Helpers
{
    [Bind]
    public class SaveDocumentHelper : ISaveDocumentHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDateTimeHelper _dateTimeHelper;

        public SaveDocumentHelper(IFendeVanDbContextFactory dbContextFactory, IDateTimeHelper dateTimeHelper)
        {
            _dbContextFactory = dbContextFactory;
            _dateTimeHelper = dateTimeHelper;
        }

        public async Task SaveXmlDocument(XmlDocumentInformation xmlDocumentInformation, IFendeVanDbContext inputDbContext = null)
        {
            // With a caller's context, changes join that context's pending work. Otherwise a
            // Common-schema context comes from the factory.
            var dbContext = inputDbContext ?? _dbContextFactory.Get(SchemaName.Common);
            // FirstOrDefaultAsync means only the first matching definition is updated if several
            // share the same policy, key and level.
            var xmlDocumentDef = await dbContext.XmlDocumentDefs.FirstOrDefaultAsync(xdd =>
                    xdd.PolicyId == xmlDocumentInformation.PolicyId &&
                    xdd.DocumentKey == xmlDocumentInformation.DocumentKey &&
                    xdd.IllustrationLevel == xmlDocumentInformation.IllustrationLevel);

            // Existing definition with data: only the XML text and ModifiedDate change.
            // CreatedDate and the identifying fields stay as they were.
            if (xmlDocumentDef?.XmlDocumentData != null)
            {
                xmlDocumentDef.ModifiedDate = _dateTimeHelper.GetUtcNow();
                xmlDocumentDef.XmlDocumentData.DocumentXml = xmlDocumentInformation.Content;
            }
            else if(xmlDocumentDef != null && xmlDocumentDef.XmlDocumentData == null)
            {
                // A definition without data gets a new data row. ModifiedDate is not refreshed in
                // this case.
                xmlDocumentDef.XmlDocumentData = new XmlDocumentData
                {
                    DocumentXml = xmlDocumentInformation.Content
                };
            }
            else
            {
                // CreatedDate and ModifiedDate come from two separate clock reads, so they can
                // differ slightly.
                var newXmlDocumentDef = new XmlDocumentDef
                {
                    PolicyId = xmlDocumentInformation.PolicyId,
                    CreatedDate = _dateTimeHelper.GetUtcNow(),
                    ModifiedDate = _dateTimeHelper.GetUtcNow(),
                    DocumentKey = xmlDocumentInformation.DocumentKey,
                    IllustrationLevel = xmlDocumentInformation.IllustrationLevel,
                    XmlDocumentData = new XmlDocumentData
                    {
                        DocumentXml = xmlDocumentInformation.Content
                    }
                };
                dbContext.XmlDocumentDefs.Add(newXmlDocumentDef);
            }

            // When false, the changes stay pending in the context until whoever owns it saves.
            // Nothing reaches the database from this call.
            if (xmlDocumentInformation.SaveToDatabase)
            {
                await dbContext.SaveChangesAsync(true);
            }
        }
        
        public async Task SaveBinaryDocument(BinaryDocumentInformation binaryDocumentInformation, IFendeVanDbContext inputDbContext = null)
        {
            var dbContext = inputDbContext ?? _dbContextFactory.Get(SchemaName.Common);
            // Unlike the XML lookup, DocumentType is part of the match, so the same key and level
            // can hold one document per type.
            var binaryDocumentDef = await dbContext.BinaryDocumentDefs
                .FirstOrDefaultAsync(bdd =>
                    bdd.PolicyId == binaryDocumentInformation.PolicyId &&
                    bdd.DocumentKey == binaryDocumentInformation.DocumentKey &&
                    bdd.DocumentType == binaryDocumentInformation.DocumentType &&
                    bdd.IllustrationLevel == binaryDocumentInformation.IllustrationLevel);

            // Only content and ModifiedDate are updated. DocumentName is set only when a
            // definition is created, so a new name passed for an existing document is not stored.
            if (binaryDocumentDef?.BinaryDocumentData != null)
            {
                binaryDocumentDef.ModifiedDate = _dateTimeHelper.GetUtcNow();
                binaryDocumentDef.BinaryDocumentData.DocumentData = binaryDocumentInformation.Content;
            }
            else if (binaryDocumentDef != null && binaryDocumentDef.BinaryDocumentData == null)
            {
                // Existing definition without data: the bytes are attached as new data, and
                // ModifiedDate keeps its old value.
                binaryDocumentDef.BinaryDocumentData = new BinaryDocumentData
                {
                    DocumentData = binaryDocumentInformation.Content
                };
            }
            else
            {
                var newBinaryDocumentDef = new BinaryDocumentDef()
                {
                    PolicyId = binaryDocumentInformation.PolicyId,
                    CreatedDate = _dateTimeHelper.GetUtcNow(),
                    ModifiedDate = _dateTimeHelper.GetUtcNow(),
                    DocumentKey = binaryDocumentInformation.DocumentKey,
                    DocumentType = binaryDocumentInformation.DocumentType,
                    DocumentName = binaryDocumentInformation.DocumentName,
                    IllustrationLevel = binaryDocumentInformation.IllustrationLevel,
                    BinaryDocumentData = new BinaryDocumentData
                    {
                        DocumentData = binaryDocumentInformation.Content
                    }
                };
                // The new definition and its data are added together as one graph, so a single
                // save writes both rows.
                dbContext.BinaryDocumentDefs.Add(newBinaryDocumentDef);
            }

            if (binaryDocumentInformation.SaveToDatabase)
            {
                // The binary save passes false where the XML save passes true. Callers batching
                // both kinds through one context get whichever flag the saving call uses.
                await dbContext.SaveChangesAsync(false);
            }
        }
    }
}
