namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Names of the editor templates (Views/Shared/EditorTemplates) that UIHint gives a field.
    /// </summary>
    public static class TemplateType
    {
        public const string BoolCheckBox = "BoolCheckBox";
        public const string Boolean = "Boolean";
        public const string DateTime = "DateTime";
        public const string Decimal = "Decimal";
        public const string ListeDeroulanteKeyValue = "ListeDeroulanteKeyValue";
        public const string Monetaire = "Monetaire";
        public const string RadioInline = "RadioInline";
    }
}
