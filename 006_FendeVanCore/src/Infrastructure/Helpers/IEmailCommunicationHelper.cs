using System.Collections.Generic;
using System.Net.Mail;
using System.Threading.Tasks;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// Recipients is a list so one message can go to several addresses. Attachments are passed as
    /// System.Net.Mail objects, and the caller owns and disposes them. Without the flag the body is
    /// sent as plain text.
    /// </summary>
    public interface IEmailCommunicationHelper
    {
        /// <summary>
        /// Sends the email with attachments
        /// </summary>
        /// <param name="sender">Sender email address</param>
        /// <param name="recipients">List of email addresses to receive message</param>
        /// <param name="subject">Email subject</param>
        /// <param name="body">Email body</param>
        /// <param name="attachments">Attachments collection</param>
        /// <param name="isBodyHtml">True if it is an HTML message, otherwise plain text</param>
        void SendEmail(string sender, List<string> recipients, string subject, string body, ICollection<Attachment> attachments, bool isBodyHtml = false);

        /// <summary>
        /// Sends the email asynchronously with attachments 
        /// </summary>
        /// <param name="sender">Sender email address</param>
        /// <param name="recipients">List of email addresses to receive message</param>
        /// <param name="subject">Email subject</param>
        /// <param name="body">Email body</param>
        /// <param name="attachments">Attachments collection</param>
        /// <param name="isBodyHtml">True if it is an HTML message, otherwise plain text</param>
        Task SendEmailAsync(string sender, List<string> recipients, string subject, string body, ICollection<Attachment> attachments, bool isBodyHtml = false);
    }
}
