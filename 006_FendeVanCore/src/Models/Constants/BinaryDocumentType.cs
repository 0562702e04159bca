namespace FendeVan.Core.Models.Constants
{
    public enum BinaryDocumentType
    {
        /// <summary>
        /// Codes 1 to 3 line up with datastore type codes, so they must not be renumbered.
        /// </summary>
        PaperForm = 1, // This matches the ApplicationDatastoreTypeCode::PaperForms
        Report = 2, // This matches the ApplicationDatastoreTypeCode::Reports
        ExternalDocument = 3, // This matches the ApplicationDatastoreTypeCode::ExternalDocuments
        /// <summary>
        /// Codes 4 and 5 store serialized calc responses.
        /// </summary>
        CalcResponse = 4,
        QuickCompareCalcResponse = 5,
        Pdf = 6,
        Illustration = 7,
        /// <summary>
        /// The illustration server's response, as the illustration run saves it and the response
        /// helpers read it back.
        /// </summary>
        IllustrationResponse = 8,
        OfficialIllustrationResponse = 9,
        QuickCompareReportEntity = 10,
        JsonResults = 11,
        BenchmarkJson = 12,
    }
}
