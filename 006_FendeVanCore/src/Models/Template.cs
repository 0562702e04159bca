/*
 * A template tied to a policy and owned by an agent with a visibility setting, holding its
 * per-language contents. TemplateContents starts empty in the constructor.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    public class Template
    {
        public int TemplateId { get; set; }
        public CaseTemplateVisibility Visibility { get; set; }
        public int PolicyId { get; set; }
        public int AgentId { get; set; }
        public virtual Agent Agent { get; set; }
        public virtual ICollection<TemplateContent> TemplateContents { get; set; }
        public Template()
        {
            TemplateContents = new List<TemplateContent>();
        }
    }
}
