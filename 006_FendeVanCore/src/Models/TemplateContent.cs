/*
 * One language version of a template's display text, made of a name, short and long descriptions
 * and an image string, linked to its template by TemplateId.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Models
{
    public class TemplateContent : BaseEntity
    {
        public int TemplateContentId { get; set; }
        public string TemplateName { get; set; }
        public string ShortDescription { get; set; }
        public string LongDescription { get; set; }
        public string Image { get; set; }
        public string Language { get; set; }
        public int TemplateId { get; set; }
        public virtual Template Template { get; set; }
    }
}
