/*
 * Brings the Relation elements of a new business submission into line with those of an
 * illustration request, matching them by id. Update reads the id lists of both documents and
 * splits them into ids to delete, to add and to refresh. It then runs the three private steps in
 * that order, and each step looks relations up by id under OLifE. Only the submission document is
 * changed.
 */
namespace FendeVan.Core.Engines.Illustration.NewBusiness.Services.Relation
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.XPath;

    using FendeVan.Core.Engines.Illustration.NewBusiness.Helpers;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

    /// <summary>
    /// The update new business relation service.
    /// </summary>
    [Bind]
    public class UpdateNewBusinessRelationService : IUpdateNewBusinessRelationService
    {
        #region Constants

        private const string RelationXPath = "/TXLife/TXLifeRequest/OLifE/Relation";
        
        private const string RelationByIdXPath = "/TXLife/TXLifeRequest/OLifE/Relation[@id='{0}']";

        private const string OlifeXPath = "/TXLife/TXLifeRequest/OLifE";

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The update.
        /// </summary>
        /// <param name="newBusinessSubmission">
        /// The new business submission xml.
        /// </param>
        /// <param name="illustrationRequest">
        /// The illustration request xml.
        /// </param>
        public void Update(XDocument newBusinessSubmission, XDocument illustrationRequest)
        {
            // The ids are materialized with ToList, so the Contains checks below scan fixed lists
            // instead of rerunning the XPath query.
            var illustrationRequestRelationIds = illustrationRequest
                .XPathSelectElements(RelationXPath).Select(x => UpdateNewBusinessHelper.GetAttributeValue(x.Attribute("id"))).ToList();

            var newBusinessSubmissionRelationIds = newBusinessSubmission
                .XPathSelectElements(RelationXPath).Select(x => UpdateNewBusinessHelper.GetAttributeValue(x.Attribute("id"))).ToList();

            // Example: illustration ids R1, R2 and submission ids R2, R3 give R3 to delete, R1 to
            // add and R2 to update; an id repeated in a source list is repeated in its result list
            // too.
            var relationsToDelete = newBusinessSubmissionRelationIds.Where(x => !illustrationRequestRelationIds.Contains(x)).ToList();
            var relationsToAdd = illustrationRequestRelationIds.Where(x => !newBusinessSubmissionRelationIds.Contains(x)).ToList();
            var existingRelations = illustrationRequestRelationIds.Where(x => !relationsToDelete.Contains(x) && !relationsToAdd.Contains(x)).ToList();

            DeleteRelations(newBusinessSubmission, relationsToDelete);
            AddRelations(newBusinessSubmission, illustrationRequest, relationsToAdd);
            UpdateExistingRelations(newBusinessSubmission, illustrationRequest, existingRelations);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each shared id is located in both documents, and the helper refreshes the submission's
        /// element from the illustration's; for a repeated id only the first match in each document
        /// is used.
        /// </summary>
        private static void UpdateExistingRelations(
            XDocument newBusinessSubmission, XDocument illustrationRequest, IEnumerable<string> illustrationRequestRelations)
        {
            foreach (var relationId in illustrationRequestRelations)
            {
                var relationElement = illustrationRequest.XPathSelectElement(string.Format(RelationByIdXPath, relationId));

                var relationToUpdateElement = newBusinessSubmission.XPathSelectElement(string.Format(RelationByIdXPath, relationId));
                UpdateNewBusinessHelper.UpdateDocument(relationElement, relationToUpdateElement);
            }
        }

        private static void DeleteRelations(XDocument newBusinessSubmission, IEnumerable<string> relationIds)
        {
            foreach (var relationId in relationIds)
            {
                var relationElement = newBusinessSubmission.XPathSelectElement(string.Format(RelationByIdXPath, relationId));
                // An id with no matching element is skipped rather than failing.
                if (relationElement != null)
                {
                    relationElement.Remove();
                }
            }
        }

        private static void AddRelations(XDocument newBusinessSubmission, XDocument illustrationRequest, IEnumerable<string> relationIds)
        {
            // The OLifE element must exist whenever at least one id is to be added, since Add is
            // called on it directly.
            var olifeElement = newBusinessSubmission.XPathSelectElement(OlifeXPath);
            foreach (var relationId in relationIds)
            {
                var relationElement = illustrationRequest.XPathSelectElement(string.Format(RelationByIdXPath, relationId));
                // The element still belongs to the illustration document, so LINQ to XML adds a
                // copy and the illustration request is left unchanged.
                olifeElement.Add(relationElement);
            }
        }
        #endregion
    }
}
