namespace FendeVan.Engine.Library.Dcl
{
    /// <summary>
    /// One segment field, identified by its composite key.
    /// </summary>
    public class BaseSegmentFieldDcl
    {
        public SegmentFieldPk Id { get; set; }
        public string FieldTypeCode { get; set; }
        public object FieldValue { get; set; }

        public override string ToString()
        {
            // FieldValue may be null, for example when the XML carried no value element; it then prints as empty.
            return "SegmentFieldValue: " + this.FieldValue;
        }
    }
}
