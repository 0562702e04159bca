/*
 * Working state handed to contact field updaters and returned by them, holding contact data plus
 * notification lists.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.Contacts.Common
{
    public class ContactUpdaterInformation : ContactInformation
    {
        /// <summary>
        /// Both lists start empty, so updaters can add items without null checks.
        /// </summary>
        public ContactUpdaterInformation()
        {
            NotificationTasks = new List<Task>();
            NotificationMessages = new List<ValidationMessage>();
        }

        public List<Task> NotificationTasks { get; set; } 

        public bool PreviousCalcResultsAreUpToDateValue { get; set; } 

        public List<ValidationMessage> NotificationMessages { get; set; }
    }
}
