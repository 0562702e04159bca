namespace FendeVan.Shared.Workflows.Common.Information
{
    /// <summary>
    /// Tells the client hub that a field's value was reset by the server: the entity and field it
    /// belongs to, and the value the field now holds.
    /// </summary>
    public class ResetFieldValueHubInformation
    {
        public int EntityId { get; set; }

        public string FieldId { get; set; }

        public string FieldName { get; set; }

        public object FieldValue { get; set; }
    }
}
