namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Names of the templates (Views/Shared/DisplayTemplates and EditorTemplates) that UIHint gives
    /// a displayed field.
    /// </summary>
    public static class DisplayType
    {
        public const string DateTime = "DateTime";
        public const string Decimal = "Decimal";
        public const string Int32 = "Int32";
        public const string ListeDeroulanteEnumInline = "ListeDeroulanteEnumInline";
        public const string ListeDeroulanteKeyValue = "ListeDeroulanteKeyValue";
        public const string RadioInline = "RadioInline";
        public const string String = "String";
    }
}
