/*
 * Binds the external-criteria entry form for one policy: the policy id, two enabled/disabled image
 * URL pairs, and seven questions, each typed as ReponsesQuestionCritereExterne and drawn by the
 * RadioInline editor template.
 */
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class SaisirCriteresExternesModel
    {
        #region Proprietes 
        public int PolicyId { get; set; }

        /// <summary>
        /// The image URLs come in enabled/disabled pairs, so a view can show either state without
        /// building the path itself.
        /// </summary>
        public string DsignIImgEnabledUrl { get; set; }
        public string DsignIImgDisabledUrl { get; set; }
        public string EAppImgEnabledUrl { get; set; }
        public string EAppImgDisabledUrl { get; set; }

        /// <summary>
        /// Every question below has the same RadioInline hint and a Display attribute that sets
        /// ResourceType to Labels but no Name, so a new question needs both attributes repeated.
        /// </summary>
        [UIHint(TemplateType.RadioInline)]
        [Display(ResourceType = typeof(Labels))]
        public ReponsesQuestionCritereExterne QuestionUneIllustration { get; set; }

        [UIHint(TemplateType.RadioInline)]
        [Display(ResourceType = typeof(Labels))]
        public ReponsesQuestionCritereExterne QuestionUnRepRemun { get; set; }

        [UIHint(TemplateType.RadioInline)]
        [Display(ResourceType = typeof(Labels))]
        public ReponsesQuestionCritereExterne QuestionTousAptes { get; set; }

        [UIHint(TemplateType.RadioInline)]
        [Display(ResourceType = typeof(Labels))]
        public ReponsesQuestionCritereExterne QuestionTousBenMajeurs { get; set; }

        [UIHint(TemplateType.RadioInline)]
        [Display(ResourceType = typeof(Labels))]
        public ReponsesQuestionCritereExterne QuestionPasPreneurSub { get; set; }

        [UIHint(TemplateType.RadioInline)]
        [Display(ResourceType = typeof(Labels))]
        public ReponsesQuestionCritereExterne QuestionPasCarteCredit { get; set; }

        [UIHint(TemplateType.RadioInline)]
        [Display(ResourceType = typeof(Labels))]
        public ReponsesQuestionCritereExterne QuestionSignaturePapier { get; set; }
        #endregion

    }
}
