/*
 * Carries the parts of one email message; the constructor makes Recipients an empty list, so
 * addresses can be added straight away.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Models
{
    public class Email
    {
        public Email()
        {
            Recipients = new List<string>();
        }
        public string Sender { get; set; }
        public IList<string> Recipients { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public bool IsBodyHtml { get; set; }
    }
}
