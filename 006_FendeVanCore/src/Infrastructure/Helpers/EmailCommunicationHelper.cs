using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// Sends a message through an <see cref="SmtpClient"/> configured by the application's
    /// system.net/mailSettings (host and port, or a pickup folder where each message is written as
    /// a .eml file).
    /// </summary>
    [Bind]
    public class EmailCommunicationHelper : IEmailCommunicationHelper
    {
        public void SendEmail(string sender, List<string> recipients, string subject, string body, ICollection<Attachment> attachments, bool isBodyHtml = false)
        {
            using (var client = CreateClient())
            {
                client.Send(CreateMessage(sender, recipients, subject, body, attachments, isBodyHtml));
            }
        }

        public async Task SendEmailAsync(string sender, List<string> recipients, string subject, string body, ICollection<Attachment> attachments, bool isBodyHtml = false)
        {
            using (var client = CreateClient())
            {
                await client.SendMailAsync(CreateMessage(sender, recipients, subject, body, attachments, isBodyHtml));
            }
        }

        /// <summary>
        /// The message is not disposed here: that would dispose the caller's attachments, which
        /// the caller owns.
        /// </summary>
        private static MailMessage CreateMessage(string sender, List<string> recipients, string subject, string body, ICollection<Attachment> attachments, bool isBodyHtml)
        {
            var message = new MailMessage { From = new MailAddress(sender), Subject = subject, Body = body, IsBodyHtml = isBodyHtml };
            recipients.ForEach(message.To.Add);
            foreach (var attachment in attachments ?? new List<Attachment>())
            {
                message.Attachments.Add(attachment);
            }
            return message;
        }

        /// <summary>
        /// A pickup folder named by mailSettings is applied here too (Mono's SmtpClient reads only
        /// the network settings), and made if it does not stand yet.
        /// </summary>
        private static SmtpClient CreateClient()
        {
            var client = new SmtpClient();
            var settings = ConfigurationManager.GetSection("system.net/mailSettings/smtp") as SmtpSection;
            if (settings != null && settings.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
            {
                client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                client.PickupDirectoryLocation = settings.SpecifiedPickupDirectory.PickupDirectoryLocation;
                Directory.CreateDirectory(client.PickupDirectoryLocation);
            }
            return client;
        }
    }
}
