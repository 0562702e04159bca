using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Classe représentant la structure de donnée pour l'appariement de référence
    /// </summary>
    public class ApparierReferenceViewModel
    {
        /// <summary>
        /// Numéro de référence saisi par l'utilisateur
        /// </summary>
        [UIHint("String")]
        [MaxLength(15)]
        [AdditionalMetadata("MaxLength", 15)]
        [Display(Name = "apparierreference_no_reference", ResourceType = typeof(Labels))]
        public string NoReference { get; set; }

        /// <summary>
        /// Valeur indiquant si le numéro de référence saisi est valide
        /// </summary>
        public bool NoReferenceEstValide { get; set; }

        /// <summary>
        /// Client référé relié au numéro de référence saisi
        /// </summary>
        public string ClientRefere { get; set; }

        /// <summary>
        /// Valeur du numéro transit de remuneration de l'apparié
        /// </summary>
        public string TransitRemunere { get; set; }

        /// <summary>
        /// Valeur du numéro transit source de l'apparié
        /// </summary>
        public string TransitSource { get; set; }

        /// <summary>
        /// Valeur formatée du numéro transit source de l'apparié
        /// </summary>
        public string TransitReference { get
            {
                // Only a 10-character source transit is formatted; null or any other length is
                // returned as is.
                if (this.TransitSource != null && this.TransitSource.Length == 10)
                {
                    // The second Insert runs on the 11-character result, so "ABCDEFGHIJ" becomes
                    // "ABCDE FGH IJ".
                    return this.TransitSource.Insert(5, " ").Insert(9, " ");
                }

                return this.TransitSource;
            }
        }

        /// <summary>
        /// Code Origine de la référence dans Capsil
        /// </summary>
        public string CodeOrigineCapsil { get; set; }

        /// <summary>
        /// List. Messages de validation du Web service for ceux qui ne provienneront pas du ValvivioMessages
        /// </summary>
        public List<MessageValidation> Messages { get; set; } = new List<MessageValidation>();

        /// <summary>
        /// Inner class pour les messages de validation
        /// </summary>
        public class MessageValidation
        {
            /// <summary>
            /// No du message
            /// </summary>
            public string NoMessage { get; set; }

            /// <summary>
            /// Message de  validation
            /// </summary>
            public string Message { get; set; }

            /// <summary>
            /// Sévérite du message
            /// </summary>
            public MessageSeverity Severite { get; set; }
        }
    }
}
