/*
 * Gives a section a label text for one culture, and ties the label to the section by id and by
 * reference.
 */
namespace FendeVan.Core.Models
{
    public class SectionLabel
    {
        public int SectionLabelId { get; set; }

        public int SectionId { get; set; }

        public string Label { get; set; }

        public string Culture { get; set; }

        public virtual Section Section { get; set; }
    }
}
