using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System.IO;
using System.Net.Mail;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{
    public class EmailWrapper : IEmailWrapper
    {
        /// <summary>
        /// Holds a single message; InitEMail must run first, every other member dereferences it.
        /// </summary>
        private MailMessage _eMail;

        /// <summary>
        /// Initialise un courriel
        /// </summary>
        /// <param name="fromAddress">Courriel de la source</param>
        /// <param name="subject">Sujet du courriel</param>
        /// <param name="body">Corps du courriel</param>
        public void InitEMail(string fromAddress, string subject, string body)
        {
            // Each call replaces the previous message, dropping recipients and attachments already
            // added.
            _eMail = new MailMessage()
            {
                From = new MailAddress(fromAddress),
                Subject = subject,
                IsBodyHtml = false,
                Body = body,
            };
        }

        /// <summary>
        /// Ajoute le destinataire principal
        /// </summary>
        /// <param name="destinataire">Adresse courriel destinataire</param>
        public void AjouterDestinataire(string destinataire)
        {
            // Accepts one address or a comma-separated list; a malformed address throws
            // FormatException.
            _eMail.To.Add(destinataire);
        }

        /// <summary>
        /// Ajoute un destinataire copie conforme
        /// </summary>
        /// <param name="copieConforme">Adresse courriel destinataire en copie conforme</param>
        public void AjouterCopieConforme(string copieConforme)
        {
            _eMail.CC.Add(copieConforme);
        }

        /// <summary>
        /// Ajoute un destinataire copie cachée
        /// </summary>
        /// <param name="copieCachee">Adresse courriel destinataire en copie conforme cachée</param>
        public void AjouterCopieCachee(string copieCachee)
        {
            _eMail.Bcc.Add(copieCachee);
        }

        /// <summary>
        /// Ajoute une pièce jointe à partir d'un chemin sur le file system
        /// </summary>
        /// <param name="cheminFichierPieceJointe"></param>
        public void AjouterPieceJointe(string cheminFichierPieceJointe)
        {
            var pj = new Attachment(cheminFichierPieceJointe);
            _eMail.Attachments.Add(pj);
        }

        /// <summary>
        /// Ajoute une pièce jointe à partir d'un stream
        /// </summary>
        /// <param name="contenuStream">Stream d'entrée</param>
        /// <param name="nom">Nom du fichier à attacher</param>
        public void AjouterPieceJointe(Stream contenuStream, string nom)
        {
            // The stream must stay open and readable until EnvoyerCourriel; nom becomes the
            // attachment file name seen by the recipient.
            var pj = new Attachment(contenuStream, nom);
            _eMail.Attachments.Add(pj);
        }

        /// <summary>
        /// Envoi le courriel sur le Host SMTP configuré dans le App.config
        /// </summary>
        public void EnvoyerCourriel()
        {
            // The parameterless SmtpClient takes host, port and credentials from the
            // system.net/mailSettings configuration section; without them Send throws.
            using (var client = new SmtpClient())
            {
                client.Send(_eMail);
            }
        }
    }
}
