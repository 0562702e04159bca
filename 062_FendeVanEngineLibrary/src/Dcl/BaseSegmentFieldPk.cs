/*
 * Pairs a segment guid with a field name to identify one segment field.
 */
namespace FendeVan.Engine.Library.Dcl
{
    public class BaseSegmentFieldPk
    {
        public string SegmentGuid { get; set; }
        public string FieldName { get; set; }

        /// <summary>
        /// Prints only the field name; the segment guid is left out.
        /// </summary>
        public override string ToString()
        {

            return "SegmentFieldName: " + this.FieldName;
        }
    }
}
