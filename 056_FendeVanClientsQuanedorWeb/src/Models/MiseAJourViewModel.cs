using System.ComponentModel.DataAnnotations;
using System.Web;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Upload form for an update. Application, creator and file are Required, so a post missing any
    /// of them fails validation before the upload is processed. Message carries an error back to
    /// the user.
    /// </summary>
    public class MiseAJourViewModel
    {
        /// <summary>
        /// Quelle application est concernée
        /// </summary>
        [Display(Name = "Application")]
        [Required(ErrorMessage = "Ce champ est requis")]
        public string ApplicationTag { get; set; }

        /// <summary>
        /// Commentaires pour informer les agents 
        /// </summary>
        [Display(Name = "Commentaire")]
        public string Comment { get; set; }

        /// <summary>
        /// Créateur de la mise à jour.
        /// Utilisé lors de la validation du fichier auprès de FTSS
        /// </summary>
        [Display(Name = "Créateur")]
        [Required(ErrorMessage = "Ce champ est requis")]
        public string Creator { get; set; }

        /// <summary>
        /// Url vers le contenu externe si on gère le contenu via un outil tel quer jfrog artifactory
        /// </summary>
        [Display(Name = "Url contenu externe")]
        public string ExternalContentUri { get; set; }

        /// <summary>
        /// Si la mise à jour est obligatoire.
        /// Utilisé pour la version autonome et en emploi.
        /// Une mise à jour obligatoire va arrêter l'application
        /// </summary>
        [Display(Name = "Est obligatoire")]
        public bool IsMandatory { get; set; }

        /// <summary>
        /// Fichier de mise à jour
        /// </summary>
        [Required(ErrorMessage = "Ce champ est requis")]
        [Display(Name = "Fichier")]
        public HttpPostedFileBase Content { get; set; }

        /// <summary>
        /// Message en retour. Aide lorsque ça ne fonctionne pas dans un service
        /// </summary>
        public string Message { get; set; }
    }
}
